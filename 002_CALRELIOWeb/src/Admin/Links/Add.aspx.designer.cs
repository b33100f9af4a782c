namespace CALRELIO.Web.Admin.Links
{
    public partial class Add
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.WebControls.TextBox TxtLinkName;
        protected global::System.Web.UI.WebControls.TextBox TxtLinkUrl;
        protected global::System.Web.UI.WebControls.TextBox TxtOrders;
        protected global::System.Web.UI.WebControls.FileUpload FUpic;
        protected global::System.Web.UI.WebControls.Button BtnSave;
    }
}
