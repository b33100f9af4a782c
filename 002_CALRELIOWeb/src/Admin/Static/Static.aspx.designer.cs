namespace CALRELIO.Web.Admin.Static
{
    public partial class Static
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.WebControls.Button btn_staticAll;
        protected global::System.Web.UI.WebControls.Button BtnStaticIndex;
        protected global::System.Web.UI.WebControls.DropDownList DDLMenu;
        protected global::System.Web.UI.WebControls.Button BtnStaticMenu;
        protected global::System.Web.UI.WebControls.Button BtnMenuAll;
        protected global::System.Web.UI.WebControls.Button BtnStaticArtList;
        protected global::System.Web.UI.WebControls.Button BtnArtAll;
        protected global::System.Web.UI.WebControls.Button BtnStaMessageBoard;
        protected global::System.Web.UI.WebControls.Button BtnProductOrder;
        protected global::System.Web.UI.WebControls.Button btnSearch;
    }
}
