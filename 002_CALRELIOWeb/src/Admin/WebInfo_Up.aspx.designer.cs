namespace CALRELIO.Web.Admin
{
    public partial class WebInfo_Up
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.WebControls.Image ImgLogo;
        protected global::System.Web.UI.WebControls.FileUpload FULogo;
        protected global::System.Web.UI.WebControls.Button BtnUpLogo;
        protected global::System.Web.UI.WebControls.FileUpload FUIco;
        protected global::System.Web.UI.WebControls.Button BtnIco;
        protected global::System.Web.UI.WebControls.TextBox txtWebName;
        protected global::System.Web.UI.WebControls.TextBox TxtSiteName;
        protected global::System.Web.UI.WebControls.TextBox TxtCompanyName;
        protected global::System.Web.UI.WebControls.TextBox TxtEmail;
        protected global::System.Web.UI.WebControls.TextBox TxtPhone;
        protected global::System.Web.UI.WebControls.TextBox TxtAllPhone;
        protected global::System.Web.UI.WebControls.TextBox TxtPost;
        protected global::System.Web.UI.WebControls.TextBox TxtAddress;
        protected global::System.Web.UI.WebControls.TextBox TxtQQ;
        protected global::System.Web.UI.WebControls.TextBox TxtDes;
        protected global::System.Web.UI.WebControls.TextBox TxtKeywords;
        protected global::System.Web.UI.WebControls.TextBox TxtRecord;
        protected global::System.Web.UI.WebControls.TextBox TxtCopyright;
        protected global::System.Web.UI.WebControls.TextBox TxtTemplate;
        protected global::System.Web.UI.WebControls.TextBox TxtFootWords;
        protected global::System.Web.UI.WebControls.TextBox TxtYingXiao;
        protected global::System.Web.UI.WebControls.TextBox TxtHotSearch;
        protected global::System.Web.UI.WebControls.Button BtnSave;
    }
}
