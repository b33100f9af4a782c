/*
 * Lists all links in a paged grid sorted by their orders value, turns each stored image name into
 * an img tag, and lets a logged-in admin delete links one at a time or by checkbox. Page_Load
 * checks Session["id"] and binds on the first request. After a page change or delete, BindData
 * runs again, which rebinds the grid and rewrites the image cells. Selection, confirmation and
 * deletion work as in the article list, through DeleteList.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace CALRELIO.Web.Admin.Links
{
    public partial class List : System.Web.UI.Page
    {
        private CALRELIO.BLL.Links bll = new CALRELIO.BLL.Links();
       
        protected void Page_Load(object sender, EventArgs e)
        {
            #region 判断是否登录
            // Response.End stops the request after the redirect script, so a request without a
            // session never reaches the binding below.
            if (Session["id"] == null)
            {
                Response.Write("<script>alert('您似乎没有登录，或登录已超时，请重新登录。');window.location.href ='../Login.aspx'</script>");
                Response.End();
            }
            #endregion
            if (!this.IsPostBack)
            {
                BindData();
            }
        }

     

        /// <summary>
        /// 批量删除事件
        /// </summary>
        protected void btnDelete_Click(object sender, EventArgs e)
        {
            string strIDList = GetSelIDlist();
            if (strIDList.Trim().Length == 0) return;
            bll.DeleteList(strIDList);
            BindData();
        }

        public void BindData()
        {
            // Ascending orders puts the smallest sort number first.
            DataSet ds = bll.GetList("1=1 order by orders asc");
           

            this.gridView.DataSource = ds;
            this.gridView.DataBind();
            // This runs after DataBind because the cells only hold text once the rows exist, and
            // it is repeated on every rebind.
            for (int i = 0; i < gridView.Rows.Count; i++)
            {
                string pic = gridView.Rows[i].Cells[4].Text;
                // An empty value renders as &nbsp; in the cell, so that row gets no image.
                // Otherwise the configured uploadshow prefix is joined to the name; for example,
                // prefix /up/ and a.jpg give <img src='/up/a.jpg'/>.
                if (pic!="&nbsp;")
                gridView.Rows[i].Cells[4].Text="<img src='"+ConfigurationManager.AppSettings["uploadshow"]+ pic +"'/>";
            }
        }

        #region 页码定制
        /// <summary>
        /// 分页控制
        /// </summary>
        protected void gridView_PageIndexChanging(object sender, GridViewPageEventArgs e)
        {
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
               
                LinkButton lb = (LinkButton)e.Row.FindControl("LinkButton1");
                lb.Attributes.Add("onclick", "return confirm(\"你确认要删除吗\")");
            }
        }

        protected void gridView_RowDeleting(object sender, GridViewDeleteEventArgs e)
        {
            // DataKeys is indexed by the row's position on the current page, which gives the key
            // of the clicked row.
            bll.DeleteList(gridView.DataKeys[e.RowIndex].Value.ToString());
            BindData();
        }
        #endregion

        /// <summary>
        /// 获得选中字符串
        /// </summary>
        private string GetSelIDlist()
        {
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
