/*
 * Admin page that adds a menu to a group. The id query value, 1 by default, selects the group:
 * dataBind lists the menus whose FatherMenuId and groups both equal it as parent choices and
 * stores it in lblid. On save, a menu of type 3 also gets its own article. The menu and the
 * article are linked to each other through GetMaxId values read around the two inserts, so the
 * order of the steps in BtnSave_Click matters.
 */
using System;
using System.Data;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;

namespace CALRELIO.Web.Admin.Menu
{
    public partial class Add : Page
    {
        CALRELIO.BLL.Menu bll = new CALRELIO.BLL.Menu();
        protected void Page_Load(object sender, EventArgs e)
        {
            if (Session["id"] == null)
            {
                Response.Write("<script>alert('您似乎没有登录，或登录已超时，请重新登录。');window.location.href ='../Login.aspx'</script>");
                Response.End();
            }
            if (!IsPostBack)
            {
                if (Request.Params["id"] != null && Request.Params["id"].Trim() != "")
                {
                    int id = System.Convert.ToInt32(Request.Params["id"]);
                    dataBind(id);
                }
                else
                {
                    dataBind(1);
                }
            }
        }
        private void dataBind(int id)
        {
            // Parent choices must match the group id in both fields; id 2 lists menus with
            // FatherMenuId=2 and groups=2.
            DataSet ds = bll.GetList("FatherMenuId=" + id + "  and groups=" + id + " order by orders asc");
            DDLFatherID.DataSource = ds;
            DDLFatherID.DataTextField = "Name";
            DDLFatherID.DataValueField = "id";
            DDLFatherID.DataBind();
            lblid.Text = id.ToString();
        }
        protected void BtnSave_Click(object sender, EventArgs e)
        {
            if (TxtMenuName.Text.Trim().Length == 0)
            {
                Common.MessageBox.ShowSuccess(this, "菜单名称不能为空！");
                return;
            }
            // An empty or non-numeric order becomes 1 instead of blocking the save.
            string strorders = TxtOrders.Text.Trim();
            if (!string.IsNullOrEmpty(strorders))
            {
                if (!Common.PageValidate.IsNumber(strorders))
                {
                    strorders = "1";
                }
            }
            else
            {
                strorders = "1";
            }
            CALRELIO.Model.Menu model = new CALRELIO.Model.Menu();
            model.FatherMenuId = int.Parse(DDLFatherID.SelectedValue);
            model.Name = TxtMenuName.Text.Trim();
            model.Orders = int.Parse(strorders);
            model.keywords = TxtKeywords.Text.Trim();
            model.descript = TxtDes.Text.Trim();
            int type = int.Parse(DDLMenuType.SelectedValue);
            model.Types = type;
            model.url = TxtUrl.Text;
            int id = 1;
            CALRELIO.BLL.Articles bllArt = new CALRELIO.BLL.Articles();
            // The type 3 article is inserted before the menu so that its id is known when the menu
            // url is built.
            if (type == 3)
            {
                //插入一篇文章
                CALRELIO.Model.Articles modelArt = new CALRELIO.Model.Articles();
                modelArt.addtime = PublicMethod.GetSystemTime();
                modelArt.keywords = TxtKeywords.Text.Trim();
                modelArt.title = TxtMenuName.Text.Trim();
                modelArt.description = TxtDes.Text;
                modelArt.types = "3";
                modelArt.menuid = 0;
                modelArt.addtimeunix = PublicMethod.GetUnixTime();
                modelArt.author = "超级管理员";
                modelArt.authorid = 1;
                modelArt.states = 1;
                bllArt.Add(modelArt);

                // With GetMaxId results of 10 for menus and 25 for articles, url becomes
                // 10_24.html and id becomes 24.
                model.url = bll.GetMaxId() + "_" + (bllArt.GetMaxId() - 1).ToString() + ".html";
                id = bllArt.GetMaxId() - 1;
            }
            // Groups comes from lblid, the group chosen on first load, not from the selected
            // parent.
            model.Groups = int.Parse(lblid.Text);
            model.states = 1;
            model.templateart = templateart.Text;
            model.templatelist = templatelist.Text;
            bll.Add(model);

            // After the menu insert, the article is reloaded by id and its menuid is set to the
            // menu GetMaxId minus 1, which completes the link in both directions.
            if (type == 3)
            {
                CALRELIO.Model.Articles modelArt = bllArt.GetModel(id);
                modelArt.menuid = bll.GetMaxId() - 1;
                bllArt.Update(modelArt);
            }
            // The redirect reopens the list for the same group.
            Common.MessageBox.ShowAndRedirect(this, "保存成功", "List.aspx?id=" + lblid.Text);
        }
    }
}
