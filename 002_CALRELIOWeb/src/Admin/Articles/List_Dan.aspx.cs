/*
 * Lists articles of type 3 in a paged grid for signed-in administrators, and deletes them either
 * one row at a time or by checked boxes. Every request first checks the session for an admin id.
 * The grid is bound on the first load and rebound after each page change or deletion, and each
 * bind queries the business layer again through the shared bll instance. Deleting by checkbox
 * builds a comma-separated id list from the grid's data keys, while the per-row delete link asks
 * the browser for confirmation before posting back.
 */
using System;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace CALRELIO.Web.Admin.Articles
{
    public partial class List_Dan : System.Web.UI.Page
    {
        protected void Page_Load(object sender, System.EventArgs e)
        {
            // The check runs on postbacks too, so every button handler also requires a login.
            // Response.End stops the request here, so nothing below is bound for a visitor who is
            // not logged in.
            if (Session["id"] == null)
            {
                Response.Write("<script>alert('您似乎没有登录，或登录已超时，请重新登录。');window.location.href ='../Login.aspx'</script>");
                Response.End();
            }
            if (!Page.IsPostBack)
            {
                BindData();
            }
        }

        #region 数据绑定
        /// <summary>
        /// One business-layer object serves both binding and deleting for the request; each request
        /// creates a new page instance and so a new object.
        /// </summary>
        CALRELIO.BLL.Articles bll = new CALRELIO.BLL.Articles();

        protected void BindData()
        {
            // The string is passed as a where clause: only rows with types equal to 3, newest id
            // first.
            gridView.DataSource = bll.GetList("1=1 and types=3  order by id desc");
            gridView.DataBind();
        }
        #endregion

        #region 删除指定行
        protected void btnDelete_Click(object sender, EventArgs e)
        {
            string id = GetSelIDlist();
            // When nothing is checked the list is empty, so the delete is skipped and the grid is
            // left as it is.
            if (id.Trim().Length == 0)
                return;
            bll.DeleteList(id);
            BindData();
        }
        #endregion

        #region 公共方法
        protected void gridView_PageIndexChanging(object sender, System.Web.UI.WebControls.GridViewPageEventArgs e)
        {
            // Setting PageIndex alone does not change the rows shown; BindData must run again to
            // fill the new page.
            gridView.PageIndex = e.NewPageIndex;
            BindData();
        }
        protected void gridView_OnRowCreated(object sender, GridViewRowEventArgs e)
        {
            if (e.Row.RowType == DataControlRowType.Header)
            {
            }
        }
        protected void gridView_RowDataBound(object sender, GridViewRowEventArgs e)
        {
            e.Row.Attributes.Add("style", "background:#FFF");
            if (e.Row.RowType == DataControlRowType.DataRow)
            {
                System.Web.UI.WebControls.LinkButton LinkButton1 = (System.Web.UI.WebControls.LinkButton)e.Row.FindControl("LinkButton1");
                // Returning the confirm result lets a Cancel click stop the postback, so
                // RowDeleting runs only after the user agrees.
                LinkButton1.Attributes.Add("onclick", "return confirm(\"你确认要删除吗\")");
            }
        }
        protected void gridView_RowDeleting(object sender, GridViewDeleteEventArgs e)
        {
            // The row index maps to that row's key on the current page, and DeleteList receives a
            // single id, the same call the checkbox path uses for a list.
            bll.DeleteList(gridView.DataKeys[e.RowIndex].Value.ToString());
            BindData();
        }
        /// <summary>
        /// 选定需要删除的项
        /// </summary>
        /// <returns></returns>
        private string GetSelIDlist()
        {
            string id = "";
            bool result = false;
            // Only rows on the page currently shown are scanned, so checks made on other pages are
            // not included. Example: keys 5 and 9 checked give "5,9," before trimming.
            for (int i = 0; i < gridView.Rows.Count; i++)
            {
                CheckBox chkSel = (CheckBox)gridView.Rows[i].FindControl("DeleteThis");
                if (chkSel != null)
                {
                    if (chkSel.Checked)
                    {
                        result = true;
                        if (gridView.DataKeys[i].Value != null)
                        {
                            id = id + gridView.DataKeys[i].Value.ToString() + ",";
                        }
                    }
                }
            } if (result == true)
            {
                // Drops the trailing comma, turning "5,9," into "5,9".
                id = id.Substring(0, id.LastIndexOf(","));
            }
            return id;
        }
        #endregion
    }
}
