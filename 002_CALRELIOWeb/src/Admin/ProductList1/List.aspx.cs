/*
 * Admin page that lists products with states=1, excluding product 1, and deletes them one at a
 * time or in a batch. After each bind, DataCtrl replaces the number in column 3 of each visible
 * row with that product's name. Only logged-in sessions, those holding Session["id"], get past
 * Page_Load.
 */
using System;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using CALRELIO.BLL;

namespace CALRELIO.Web.Admin.ProductList
{
    public partial class List : System.Web.UI.Page
    {
        private CALRELIO.BLL.ProductList bll = new CALRELIO.BLL.ProductList();
        protected void Page_Load(object sender, EventArgs e)
        {
            #region 判断是否登录
            // Response.End halts the page for visitors who are not logged in, so nothing below
            // runs.
            if (Session["id"] == null)
            {
                Response.Write("<script>alert('您似乎没有登录，或登录已超时，请重新登录。');window.location.href ='../Login.aspx'</script>");
                Response.End();
            }
            #endregion
            // Binds only on first load; handlers rebind after their changes.
            if (!Page.IsPostBack)
            {
                BindData();
            }
        }

        protected void btnSearch_Click(object sender, EventArgs e)
        {
            // Only rebinds; no search filter is applied.
            BindData();
        }

        /// <summary>
        /// 批量删除事件
        /// </summary>
        protected void btnDelete_Click(object sender, EventArgs e)
        {
            string strIDList = GetSelIDlist();
            // Nothing checked means nothing is deleted.
            if (strIDList.Trim().Length == 0) return;
            bll.DeleteList(strIDList);
            BindData();
        }

        public void BindData()
        {
            // Product 1 is never listed, and neither is any product whose states is not 1.
            DataSet ds = bll.GetList("states=1  and id!=1");
            this.gridView.DataSource = ds;
            this.gridView.DataBind();
            // Must run after DataBind, because it rewrites the cell text the bind produced.
            DataCtrl();
        }


        /// <summary>
        /// 数据处理
        /// </summary>
        private void DataCtrl()
        {
            // Only rows on the current grid page exist, so one GetModel lookup runs per visible
            // row.
            for (int i = 0; i < gridView.Rows.Count; i++)
            {


                // Column 3 must hold a numeric id. Blank (rendered as "&nbsp;") or non-numeric
                // text makes int.Parse throw.
                CALRELIO.Model.ProductList model = bll.GetModel(int.Parse(gridView.Rows[i].Cells[3].Text));
                if (model == null)
                {
                    // An id with no matching product is shown as deleted instead of failing.
                    gridView.Rows[i].Cells[3].Text = "已删除";
                }
                else
                {
                    gridView.Rows[i].Cells[3].Text = model.name;
                }
            }
        }

        #region 页码定制
        /// <summary>
        /// 分页控制
        /// </summary>
        protected void gridView_PageIndexChanging(object sender, GridViewPageEventArgs e)
        {
            // Set the new page index, then rebind; DataCtrl runs again for the new rows.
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
            // White background on every row.
            e.Row.Attributes.Add("style", "background:#FFF");
            if (e.Row.RowType == DataControlRowType.DataRow)
            {
                LinkButton lb = (LinkButton)e.Row.FindControl("LinkButton1");
                // The delete link asks for confirmation; cancelling stops the postback.
                lb.Attributes.Add("onclick", "return confirm(\"你确认要删除吗\")");
            }
        }

        protected void gridView_RowDeleting(object sender, GridViewDeleteEventArgs e)
        {
            // Deletes the product whose data key belongs to the clicked row.
            bll.DeleteList(gridView.DataKeys[e.RowIndex].Value.ToString());
            BindData();
        }
        #endregion

        /// <summary>
        /// 获得选中字符串
        /// </summary>
        private string GetSelIDlist()
        {
            // Collects the checked rows' keys as "a,b,c" and removes the last comma.
            string strIDlist = "";
            bool HaveSelected = false;
            for (int i = 0; i < gridView.Rows.Count; i++)
            {
                CheckBox cb = (CheckBox)gridView.Rows[i].FindControl("DeleteThis");
                if (cb != null)
                {
                    if (cb.Checked)
                    {
                        HaveSelected = true;
                        if (gridView.DataKeys[i].Value != null)
                        {
                            strIDlist += gridView.DataKeys[i].Value.ToString() + ",";
                        }
                    }
                }
            }
            if (HaveSelected)
            {
                strIDlist = strIDlist.Substring(0, strIDlist.LastIndexOf(","));
            }

            return strIDlist;
        }
    }
}
