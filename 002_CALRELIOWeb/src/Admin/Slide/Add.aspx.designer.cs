namespace CALRELIO.Web
{
    public partial class Slide_Add
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.WebControls.TextBox txtname;
        protected global::System.Web.UI.WebControls.FileUpload FUSlide;
        protected global::System.Web.UI.WebControls.TextBox TxtUrl;
        protected global::System.Web.UI.WebControls.TextBox TxtOrders;
        protected global::System.Web.UI.WebControls.DropDownList DDLSlideType;
        protected global::System.Web.UI.WebControls.Button BtnSave;
    }
}
