namespace CALRELIO.Web.Admin.MessageBoard1
{
    public partial class Modify
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.WebControls.TextBox TxtName;
        protected global::System.Web.UI.WebControls.Label lblid;
        protected global::System.Web.UI.WebControls.TextBox TxtTitle;
        protected global::System.Web.UI.WebControls.TextBox TxtEmail;
        protected global::System.Web.UI.WebControls.TextBox TxtQQ;
        protected global::System.Web.UI.WebControls.TextBox TxtPhone;
        protected global::System.Web.UI.WebControls.TextBox TxtContent;
        protected global::System.Web.UI.WebControls.Button BtnSave;
    }
}
