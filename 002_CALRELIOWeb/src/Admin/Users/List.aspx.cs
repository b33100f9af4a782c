/*
 * Admin page that lists every user, highest id first, and deletes them. The checkbox batch and the
 * row delete both pass ids to BLL.Users.DeleteList, and BindData then reloads the grid. A request
 * without Session["id"] is sent to the login page first.
 */
using System;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;

namespace CALRELIO.Web.Admin.Users
{
    public partial class List : Page
    {
        CALRELIO.BLL.Users bll = new CALRELIO.BLL.Users();
        protected void Page_Load(object sender, EventArgs e)
        {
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
        private void BindData()
        {
            // The condition 1=1 matches every row, so the call only adds the descending sort by
            // id.
            gridView.DataSource = bll.GetList("1=1   order by id desc");
            gridView.DataBind();
        }
        protected void btnDelete_Click(object sender, EventArgs e)
        {
            string strId = GetSelIDlist();
            // With nothing checked the id list is empty and no delete runs.
            if (strId.Trim().Length == 0) return;
            // The whole comma list from GetSelIDlist goes to DeleteList in one call.
            bll.DeleteList(strId);
            BindData();
        }

        protected void gridView_PageIndexChanging(object sender, GridViewPageEventArgs e)
        {
            // The grid is rebound after the page index changes so the new page shows data.
            gridView.PageIndex = e.NewPageIndex;
            BindData();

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
            e.Row.Attributes.Add("style", "background:#FFF");
        }
        protected void gridView_RowDeleting(object sender, GridViewDeleteEventArgs e)
        {

            // A single row's key is passed as a one-item list to the same DeleteList.
            bll.DeleteList(gridView.DataKeys[e.RowIndex].Value.ToString());
            BindData();
        }
        /// <summary>
        /// 获取DataGrid中选中的记录ID
        /// </summary>
        private string GetSelIDlist()
        {
            // Same scan as in the menu list: checked rows' keys are joined with commas; keys 4 and
            // 9 give "4,9".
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
            // The trailing comma is cut only when some box was checked.
            if (check)
            {
                strId = strId.Substring(0, strId.LastIndexOf(","));
            }
            return strId;
        }
    }
}
