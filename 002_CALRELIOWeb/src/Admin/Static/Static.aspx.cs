/*
 * Gives a logged-in admin buttons that regenerate static pages through one StaticGenerated
 * instance: the home page, menu pages, article pages, the message board, product order and search.
 * The menu dropdown is filled once, on the first request, and chooses the menu for the per-menu
 * buttons. Handlers that get a bool back show success or failure. Handlers that get text back from
 * the generator show that text as it is.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace CALRELIO.Web.Admin.Static
{
    public partial class Static : System.Web.UI.Page
    {
        /// <summary>
        /// One generator per page instance, shared by all the handlers.
        /// </summary>
        CALRELIO.Factory.StaticGenerated Statics = new CALRELIO.Factory.StaticGenerated();
        protected void Page_Load(object sender, EventArgs e)
        {
            if (Session["id"] == null)
            {
                Response.Write("<script>alert('您似乎没有登录，或登录已超时，请重新登录。');window.location.href ='../Login.aspx'</script>");
                Response.End();
            }
            if (!IsPostBack)
            {
                BindData();
            }
        }

        private void BindData()
        {
            CALRELIO.BLL.Menu MenuBll = new CALRELIO.BLL.Menu();
            // Only menus of types 1 or 2 are offered, and ids 1 and 2 are left out; Name is
            // displayed and id is posted as the value.
            DDLMenu.DataSource = MenuBll.GetList("types in (1,2) and id not in (1,2)");
            DDLMenu.DataTextField = "Name";
            DDLMenu.DataValueField = "id";
            DDLMenu.DataBind();
        }
        protected void BtnStaticIndex_Click(object sender, EventArgs e)
        {
            if (Statics.StaticIndex())
            {
                CALRELIO.Common.MessageBox.ShowSuccess(this, "首页生成成功");
            }
            else
            {
                CALRELIO.Common.MessageBox.ShowFail(this, "首页生成失败");
            }
        }
        protected void BtnStaticMenu_Click(object sender, EventArgs e)
        {
            // SelectedValue is empty when the list has no items, and then nothing is generated and
            // a failure message is shown.
            if (DDLMenu.SelectedValue != "")
            {
                CALRELIO.Common.MessageBox.Show(this, Statics.StaticMenu_ArtList(this.DDLMenu.SelectedValue));
            }
            else
            {
                CALRELIO.Common.MessageBox.ShowFail(this, "似乎没有选定菜单");
            }
        }
        protected void BtnMenuAll_Click(object sender, EventArgs e)
        {
            CALRELIO.Common.MessageBox.Show(this, Statics.StaticMenu_All());
        }
        protected void BtnStaticArtList_Click(object sender, EventArgs e)
        {
            if (DDLMenu.SelectedValue != "")
            {
                CALRELIO.Common.MessageBox.Show(this, Statics.StaticArtForMenu(this.DDLMenu.SelectedValue));
            }
            else
            {
                CALRELIO.Common.MessageBox.ShowFail(this, "似乎没有选定菜单");
            }

        }
        protected void BtnArtAll_Click(object sender, EventArgs e)
        {
            CALRELIO.Common.MessageBox.Show(this, Statics.StaticArtAll());
        }

        /// <summary>
        /// Runs all five generators in order and ignores their results, so this button shows no
        /// message.
        /// </summary>
        protected void btn_staticAll_Click(object sender, EventArgs e)
        {
            Statics.StaticIndex();
            Statics.StaticMenu_All();
            Statics.StaticArtAll();
            Statics.StaticMessageBoard();
            Statics.StaticProductOrder();
        }
        protected void BtnStaMessageBoard_Click(object sender, EventArgs e)
        {
            if (Statics.StaticMessageBoard())
            {
                CALRELIO.Common.MessageBox.ShowSuccess(this, "首页生成成功");
            }
            else
            {
                CALRELIO.Common.MessageBox.ShowFail(this, "首页生成失败");
            }
        }
        protected void BtnProductOrder_Click(object sender, EventArgs e)
        {
            if (Statics.StaticProductOrder())
            {
                CALRELIO.Common.MessageBox.ShowSuccess(this, "首页生成成功");
            }
            else
            {
                CALRELIO.Common.MessageBox.ShowFail(this, "首页生成失败");
            }
        }
        protected void btnSearch_Click(object sender, EventArgs e)
        {
            // No result is read or shown.
            Statics.StaticSearch();
        }
    }
}
