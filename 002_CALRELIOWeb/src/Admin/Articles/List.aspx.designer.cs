namespace CALRELIO.Web.Admin.Articles
{
    public partial class List
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;

        protected global::System.Web.UI.WebControls.DropDownList DDLSearch;

        protected global::System.Web.UI.WebControls.Button BtnSearchID;

        protected global::System.Web.UI.WebControls.TextBox txtSKeyword;

        protected global::System.Web.UI.WebControls.Button BtnSearchKey;

        protected global::System.Web.UI.WebControls.LinkButton LinkButton2;

        protected global::System.Web.UI.WebControls.GridView gridView;

        protected global::System.Web.UI.WebControls.Button btnDelete;
    }
}
