/*
 * Admin page that lists the menus of one group and deletes them. BindData shows the group's active
 * menus except ids 1 and 2, replaces each parent id and type code with text, and keeps the group
 * id in lblid so that paging and deleting rebind the same group. Both delete paths, the checkbox
 * batch and the row delete, first ask BLL.Articles whether any article points at a menu, and leave
 * such a menu in place with a message.
 */
using System;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;

namespace CALRELIO.Web.Admin.Menu
{
    public partial class List : Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            if (Session["id"] == null)
            {
                Response.Write("<script>alert('您似乎没有登录，或登录已超时，请重新登录。');window.location.href ='../Login.aspx'</script>");
                Response.End();
            }
            if (!Page.IsPostBack)
            {
                // Without an id value the page shows group 1.
                if (Request.Params["id"] != null && Request.Params["id"].Trim() != "")
                {
                    int id = System.Convert.ToInt32(Request.Params["id"]);

                    BindData(id);
                }
                else
                {
                    BindData(1);
                }
            }
        }

        /// <summary>
        /// model is only scratch space for the parent lookups in BindData.
        /// </summary>
        CALRELIO.BLL.Menu bll = new CALRELIO.BLL.Menu();
        CALRELIO.Model.Menu model = new CALRELIO.Model.Menu();
        /// <summary>
        /// 直接删除
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void btnDelete_Click(object sender, EventArgs e)
        {
            CALRELIO.BLL.Articles bllArt = new CALRELIO.BLL.Articles();
            string strId = GetSelIDlist();
            // With nothing checked the id list is empty and the click does nothing.
            if (strId.Trim().Length == 0) return;

            string tip = "";
            // A single id is handled directly, and a comma list is split and checked id by id in
            // the same way.
            if (strId.IndexOf(',') == -1)
            {
                if (bllArt.GetList("menuid=" + strId).Tables[0].Rows.Count > 0)
                {
                    tip += "菜单" + bll.GetModel(int.Parse(strId)).Name + ",";
                }
                else
                {
                    bll.Delete(int.Parse(strId));
                }
            }
            else
            {
                string[] strIds = strId.Split(',');
                for (int i = 0; i < strIds.Length; i++)
                {
                    // A menu with any article whose menuid matches is skipped and its name added
                    // to tip; for ids 5,7 where only 7 has articles, 5 is deleted and 7 is
                    // reported.
                    if (bllArt.GetList("menuid=" + strIds[i]).Tables[0].Rows.Count > 0)
                    {
                        tip += "菜单" + bll.GetModel(int.Parse(strIds[i])).Name + ",";
                    }
                    else
                    {
                        bll.Delete(int.Parse(strIds[i]));
                    }
                }
            }
            // One message lists every skipped menu. The grid is rebound in both cases, so deleted
            // rows disappear.
            if (tip != "")
            {
                CALRELIO.Common.MessageBox.ShowFail(this, tip + "不可删除，因为有文章，请先删除文章。");
            }
            BindData(int.Parse(lblid.Text));
        }
        /// <summary>
        /// 绑定数据
        /// </summary>
        public void BindData(int id)
        {
            // states=1 keeps only active menus, and ids 1 and 2 are never listed.
            System.Data.DataSet ds = bll.GetList("groups=" + id + " and states=1 and id!=1 and id!=2 ");
            gridView.DataSource = ds;
            gridView.DataBind();
            // After binding, column 3 holds the parent id and column 4 the type code. Both are
            // replaced with text, so they must stay in those column positions.
            for (int i = 0; i < gridView.Rows.Count; i++)
            {
                // int.Parse throws if the cell is not numeric; a null model from GetModel shows a
                // missing-parent text instead of a name.
                model = bll.GetModel(int.Parse(gridView.Rows[i].Cells[3].Text));
                if (model != null)
                {
                    gridView.Rows[i].Cells[3].Text = model.Name;
                }
                else
                {
                    gridView.Rows[i].Cells[3].Text = "父类不存在";
                }
                gridView.Rows[i].Cells[4].Text = PublicMethod.MenuType(gridView.Rows[i].Cells[4].Text);               
            }
            lblid.Text = id.ToString();
            // Any group other than 1 gets an add link with id=2, so group 5, for example, also
            // opens Add.aspx?id=2.
            lbladd.Text = " <a href='Add.aspx" + (id == 1 ? "" : "?id=2") + "'>                        添加</a>";
        }
        protected void gridView_PageIndexChanging(object sender, GridViewPageEventArgs e)
        {
            gridView.PageIndex = e.NewPageIndex;
            // The grid is rebound for the group in lblid after the page index changes.
            BindData(int.Parse(lblid.Text));

        }
        protected void gridView_OnRowCreated(object sender, GridViewRowEventArgs e)
        {
            switch (e.Row.RowType)
            {
                case DataControlRowType.Header:
                    break;
            }
        }
        protected void gridView_RowDataBound(object sender, GridViewRowEventArgs e)
        {
            // Every row, header included, gets the white background.
            e.Row.Attributes.Add("style", "background:#FFF");

            if (e.Row.RowType == DataControlRowType.DataRow)
            {
                LinkButton linkbutton;
                // Data rows get a browser confirm on LinkButton1; cancelling it stops the delete
                // postback.
                linkbutton = (LinkButton)e.Row.FindControl("LinkButton1");
                linkbutton.Attributes.Add("onclick", "return confirm(\"你确认要删除吗\")");
            }
        }
        protected void gridView_RowDeleting(object sender, GridViewDeleteEventArgs e)
        {

            // DataKeys gives the clicked row's menu id, which gets the same article check as the
            // batch delete.
            string strId = gridView.DataKeys[e.RowIndex].Value.ToString();
            if (new CALRELIO.BLL.Articles().GetList("menuid=" + strId).Tables[0].Rows.Count > 0)
            {
                CALRELIO.Common.MessageBox.ShowFail(this, "菜单" + bll.GetModel(int.Parse(strId)).Name + ",不可删除，因为有文章，请先删除文章。");
            }
            else
            {
                bll.Delete(int.Parse(strId));
            }
            BindData(int.Parse(lblid.Text));
        }
        /// <summary>
        /// 获取DataGrid中选中的记录ID
        /// </summary>
        private string GetSelIDlist()
        {
            // Builds a comma list of the keys of checked rows; keys 3 and 8 give "3,8" once the
            // trailing comma is cut.
            string strId = "";
            bool check = false;
            for (int i = 0; i < gridView.Rows.Count; i++)
            {
                CheckBox cb = (CheckBox)gridView.Rows[i].FindControl("DeleteThis");
                if (cb != null && cb.Checked)
                {
                    check = true;
                    if (gridView.DataKeys[i].Value != null)
                    {
                        strId += gridView.DataKeys[i].Value.ToString() + ",";
                    }
                }
            }
            if (check)
            {
                strId = strId.Substring(0, strId.LastIndexOf(","));
            }
            return strId;
        }
    }
}
