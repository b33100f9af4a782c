/*
 * Admin page that creates an article record. On the first request it fills the menu drop-down from
 * BLL.Menu, filtered by the optional type query value, and stores that type in LblType so the
 * postback can read it back. On save, BtnSave_Click builds a Model.Articles from the form and
 * LblType, uploads a picture for type 2, passes the record to BLL.Articles.Add and redirects to a
 * list page chosen by the type value. A request without Session["id"] is sent to the login page
 * before anything else runs.
 */
using System;
using System.Configuration;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;

namespace CALRELIO.Web.Admin.Articles
{
    public partial class Add : Page
    {
        /// <summary>
        /// Response.End stops the request right after the redirect script is written, so neither
        /// BindData nor a click handler runs without a session.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            if (Session["id"] == null)
            {
                Response.Write("<script>alert('您似乎没有登录，或登录已超时，请重新登录。');window.location.href ='../Login.aspx'</script>");
                Response.End();
            }
            // Binding only on the first request keeps the chosen menu across the postback;
            // rebinding here would reset SelectedValue before BtnSave_Click reads it.
            if (!Page.IsPostBack)
            {
                BindData();
            }
        }
        private void BindData()
        {
            CALRELIO.BLL.Menu bll = new CALRELIO.BLL.Menu();
            // type stays 0 when the query has no type value. Any type other than 4 binds the menu
            // list below, so 0 binds the unfiltered list.
            int type = 0;
            if (Request.Params["type"] != null && Request.Params["type"].Trim() != "")
            {
                // Convert.ToInt32 throws on a non-numeric type value; type=2, for example, limits
                // the list to menus whose types is 2.
                type = System.Convert.ToInt32(Request.Params["type"]);
                DDLMenuID.DataSource = bll.GetList("  types= " + type + " and id!=1 and id!=2 and types in (1,2) order by orders asc");
            }
            else
            {
                DDLMenuID.DataSource = bll.GetList("   id!=1 and id!=2 and types in (1,2) order by orders asc");
            }
            // Type 4 gets one placeholder item with value 0 instead of menus, so the saved
            // article's menuid is 0.
            if (type != 4)
            {
                DDLMenuID.DataTextField = "Name";
                DDLMenuID.DataValueField = "Id";
                DDLMenuID.DataBind();
            }
            else
            {
                DDLMenuID.Items.Add(new ListItem("片段类型，不需要栏目", "0"));
            }
            // LblType carries the type into the postback, where BtnSave_Click reads it instead of
            // the query string.
            LblType.Text = type.ToString();
        }
        protected void BtnSave_Click(object sender, EventArgs e)
        {
            if (TxtTitle.Text.Trim().Length == 0)
            {
                Common.MessageBox.Show(this, "标题不可以为空。");
                return;
            }
            CALRELIO.Model.Articles model = new CALRELIO.Model.Articles();
            model.title = TxtTitle.Text;
            model.keywords = TxtKeyWords.Text;
            model.description = TxtDes.Text;
            model.author = "超级管理员";
            model.authorid = 1;
            model.content = TxtContent.Text;
            model.menuid = int.Parse(DDLMenuID.SelectedValue);
            model.addtime = PublicMethod.GetSystemTime();
            model.addtimeunix = PublicMethod.GetUnixTime();
            model.source = TxtSource.Text;
            model.handpic = "";
            // Only type 2 takes a picture. Element 1 of the UpLoadImageAndThumb result is appended
            // to the UpLoadShow app setting to form handpic.
            if (LblType.Text == "2" && FUHandPic.PostedFile.FileName != "")
            {
                CALRELIO.Common.PicPro picpro = new CALRELIO.Common.PicPro();
                model.handpic = ConfigurationManager.AppSettings["UpLoadShow"] + picpro.UpLoadImageAndThumb(FUHandPic, PublicMethod.OutTimeTicks())[1];
            }
            model.hot = 0;
            model.types = LblType.Text;
            // With no type given, LblType is "0" and the article takes the Types of the chosen
            // menu; a menu with Types 1 gives types "1".
            if (LblType.Text == "0")
            {
                CALRELIO.BLL.Menu bllmenu = new CALRELIO.BLL.Menu();
                model.types = bllmenu.GetModel(int.Parse(DDLMenuID.SelectedValue)).Types.ToString();
            }
            model.tui = 0;
            if (CBTui.Checked)
            {
                model.tui = 1;
            }
            model.productUrl = TxtProUrl.Text;
            model.productprice = "";
            model.productpic = "";
            model.downurl = TxtDownUrl.Text;
            model.discuss = "";
            model.states = 1;
            CALRELIO.BLL.Articles bll = new CALRELIO.BLL.Articles();
            bll.Add(model);
            // Type 4 returns to List_Duan.aspx; any other type, or none, returns to list.aspx.
            if (Request.Params["type"] != null && Request.Params["type"].Trim() != "")
            {
                if (Request.Params["type"] == "4")
                {
                    Common.MessageBox.ShowAndRedirect(this, "保存成功！", "List_Duan.aspx");
                }
                else
                {
                    Common.MessageBox.ShowAndRedirect(this, "保存成功！", "list.aspx");
                }
            }
            else
            {
                Common.MessageBox.ShowAndRedirect(this, "保存成功！", "list.aspx");
            }
        }
    }
}
