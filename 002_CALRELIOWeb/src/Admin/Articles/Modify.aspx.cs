/*
 * Admin page that edits an existing article. On the first request BindData loads the article named
 * by the id query value, fills the form, and enables or disables controls according to its types:
 * types 4 and 3 get a single placeholder menu item, and other types get the menus of the same
 * types. BindData also writes the menu id, types and article id into labels. BtnSave_Click
 * rebuilds the whole record from those labels and the form, calls BLL.Articles.Update, and
 * redirects to the list page for that types.
 */
using System;
using System.Configuration;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;

namespace CALRELIO.Web.Admin.Articles
{
    public partial class Modify : Page
    {
        /// <summary>
        /// Both fields are created again on every request. BindData replaces model with the loaded
        /// article, while BtnSave_Click works on its own local model.
        /// </summary>
        CALRELIO.BLL.Articles bll = new CALRELIO.BLL.Articles();
        CALRELIO.Model.Articles model = new CALRELIO.Model.Articles();
        protected void Page_Load(object sender, EventArgs e)
        {
            if (Session["id"] == null)
            {
                Response.Write("<script>alert('您似乎没有登录，或登录已超时，请重新登录。');window.location.href ='../Login.aspx'</script>");
                Response.End();
            }
            if (!Page.IsPostBack)
            {
                // Without an id value nothing is bound and lblId stays empty, so int.Parse of
                // lblId throws on save.
                if (Request.Params["id"] != null && Request.Params["id"].Trim() != "")
                {
                    int id = System.Convert.ToInt32(Request.Params["id"]);
                    BindData(id);
                }
            }
        }
        private void BindData(int id)
        {
            CALRELIO.BLL.Menu bllMenu = new CALRELIO.BLL.Menu();
            model = bll.GetModel(id);
            // Types 4 loads only title and content. The placeholder item gives menuid 0 on save.
            if (model.types == "4")
            {
                //片段类型增加一个冒撇 然后绑定数据
                DDLMenuID.Items.Add(new ListItem("片段类型，不可以修改栏目", "0"));
                TxtContent.Text = model.content;
                TxtTitle.Text = model.title;
                CBTui.Enabled = false;
                TxtKeyWords.Enabled = false;
                TxtDes.Enabled = false;
                TxtSource.Enabled = false;
                FUHandPic.Enabled = false;
            }
            else if (model.types == "3")
            {
                // Types 3 locks the title and lists only a placeholder menu. BtnSave_Click
                // restores the real menu id from lblMenuId.
                TxtContent.Text = model.content;
                TxtTitle.Text = model.title;
                TxtTitle.Enabled = false;
                TxtDes.Text = model.description;
                TxtKeyWords.Text = model.keywords;
                TxtSource.Text = model.source;
                FUHandPic.Enabled = false;
                DDLMenuID.Items.Add(new ListItem("单页类型不可以修改栏目", "0"));

            }
            else
            {
                // Only menus of the article's own types are listed, so the article can move only
                // between menus of one kind; SelectedValue then preselects its current menu.
                DDLMenuID.DataSource = bllMenu.GetList("   id!=1 and id!=2  and types=" + model.types + " order by orders asc");
                DDLMenuID.DataTextField = "Name";
                DDLMenuID.DataValueField = "Id";
                DDLMenuID.DataBind();
                DDLMenuID.SelectedValue = model.menuid.ToString();
                TxtContent.Text = model.content;
                TxtTitle.Text = model.title;
                TxtDes.Text = model.description;
                TxtKeyWords.Text = model.keywords;
                TxtSource.Text = model.source;
                CBTui.Checked = model.tui == 1;
                // Only types 2 shows its current picture. ImgHandPic.ImageUrl persists across the
                // postback and becomes handpic on save unless a new file is uploaded.
                if (model.types == "2")
                {
                    ImgHandPic.ImageUrl = model.handpic;
                }
                else
                {
                    FUHandPic.Enabled = false;
                }
            }

            // These labels carry the loaded values across the postback, because the model field is
            // rebuilt on every request.
            lblMenuId.Text = model.menuid.ToString();
            LblType.Text = model.types;
            lblId.Text = id.ToString();

        }
        protected void BtnSave_Click(object sender, EventArgs e)
        {
            if (TxtTitle.Text.Trim().Length == 0)
            {
                Common.MessageBox.Show(this, "标题不可以为空。");
                return;
            }
            CALRELIO.Model.Articles model = new CALRELIO.Model.Articles();
            // lblId is the only link back to the record being updated.
            model.id = int.Parse(lblId.Text);
            model.title = TxtTitle.Text;
            model.keywords = TxtKeyWords.Text;
            model.description = TxtDes.Text;
            model.author = "超级管理员";
            model.authorid = 1;
            model.content = TxtContent.Text;
            model.menuid = int.Parse(DDLMenuID.SelectedValue);
            // For types 3 the drop-down holds the placeholder value 0, so the stored menu id from
            // lblMenuId replaces it.
            if (LblType.Text == "3")
            {
                model.menuid = int.Parse(lblMenuId.Text);
            }
            // addtime and addtimeunix are set to the current time on every edit.
            model.addtime = PublicMethod.GetSystemTime();
            model.addtimeunix = PublicMethod.GetUnixTime();
            model.source = TxtSource.Text;
            model.handpic = ImgHandPic.ImageUrl;
            // A new upload replaces handpic only for types 2, built the same way as in Add: the
            // UpLoadShow setting plus element 1 of the upload result.
            if (LblType.Text == "2" && FUHandPic.PostedFile.FileName != "")
            {
                CALRELIO.Common.PicPro picpro = new CALRELIO.Common.PicPro();
                model.handpic = ConfigurationManager.AppSettings["UpLoadShow"] + picpro.UpLoadImageAndThumb(FUHandPic, PublicMethod.OutTimeTicks())[1];
            }
            model.tui = 0;
            model.types = LblType.Text;
            if (CBTui.Checked)
            {
                model.tui = 1;
            }
            // These five fields are written as empty strings on every save, whatever the record
            // held before.
            model.productUrl = "";
            model.productprice = "";
            model.productpic = "";
            model.downurl = "";
            model.discuss = "";
            model.states = 1;
            bll.Update(model);
            // Types 4 and 3 each return to their own list page; all other types return to
            // list.aspx.
            if (LblType.Text == "4")
            {
                Common.MessageBox.ShowAndRedirect(this, "修改成功！", "List_Duan.aspx");
            }
            else if (LblType.Text == "3")
            {
                Common.MessageBox.ShowAndRedirect(this, "修改成功！", "List_Dan.aspx");
            }
            else
            {
                Common.MessageBox.ShowAndRedirect(this, "修改成功！", "list.aspx");
            }
        }
    }
}
