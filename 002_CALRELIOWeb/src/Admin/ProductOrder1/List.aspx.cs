/*
 * Admin page that lists product orders newest first and deletes them singly or in a batch. After
 * each bind, column 3 of each visible row, which holds a product id, is replaced by that product's
 * name, or by 产品已被删除 if the product no longer exists.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

namespace CALRELIO.Web.Admin.ProductOrder
{
    public partial class List : System.Web.UI.Page
    {

        CALRELIO.BLL.ProductOrder bll = new CALRELIO.BLL.ProductOrder();
        protected void Page_Load(object sender, EventArgs e)
        {

            // Visitors who are not logged in are alerted and the response ends here.
            if (Session["id"] == null)
            {
                Response.Write("<script>alert('您似乎没有登录，或登录已超时，请重新登录。');window.location.href ='../Login.aspx'</script>");
                Response.End();
            }

            // First load only; later binds come from the handlers.
            if (!Page.IsPostBack)
            {
                BindData();
            }
        }

        protected void btnSearch_Click(object sender, EventArgs e)
        {
            // Rebinds the same unfiltered list.
            BindData();
        }

        protected void btnDelete_Click(object sender, EventArgs e)
        {

            string str = GetSelIDlist();
            // An empty selection does nothing.
            if (str.Trim().Length == 0)
                return;

            bll.DeleteList(str);
            BindData();


        }


        public void BindData()
        {

            // Every order, newest id first.
            DataSet ds = bll.GetList("1=1 order by id desc");
            gridView.DataSource = ds;
            gridView.DataBind();

            for (int i = 0; i < gridView.Rows.Count; i++)
            {
                // A new ProductList business object is made for each visible row.
                CALRELIO.BLL.ProductList pbll = new CALRELIO.BLL.ProductList();
                // Convert.ToInt32 throws FormatException if the cell is empty ("&nbsp;") or not a
                // number.
                CALRELIO.Model.ProductList pmodel = pbll.GetModel(Convert.ToInt32(gridView.Rows[i].Cells[3].Text));
                if (pmodel != null)
                {
                    gridView.Rows[i].Cells[3].Text = pmodel.name;
                }
                else
                {
                    gridView.Rows[i].Cells[3].Text = "产品已被删除";
                }
            }
        }
        protected void gridView_PageIndexChanging(object sender, GridViewPageEventArgs e)
        {
            // Page index first, then rebind, so the name lookup runs on the new page's rows.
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
            // Every row gets a white background.
            e.Row.Attributes.Add("style", "background:#FFF");


            if (e.Row.RowType == DataControlRowType.DataRow)
            {
                LinkButton deleteLB = (LinkButton)e.Row.FindControl("LinkButton1");
                // Confirm before delete; false cancels the postback.
                deleteLB.Attributes.Add("onclick", "return confirm(\"你确认要删除吗\")");
            }
        }
        protected void gridView_RowDeleting(object sender, GridViewDeleteEventArgs e)
        {
            // Deletes the order keyed by the clicked row's position on this page.
            bll.DeleteList(gridView.DataKeys[e.RowIndex].Value.ToString());
            BindData();
        }


        private string GetSelIDlist()
        {

            // Builds "id,id" from the checked rows. The final comma is removed when any row was
            // checked.
            string list = "";
            bool flag = false;

            for (int i = 0; i < gridView.Rows.Count; i++)
            {
                CheckBox DeleteThis = (CheckBox)gridView.Rows[i].FindControl("DeleteThis");
                if ((DeleteThis != null) && (DeleteThis.Checked))
                {

                    flag = true;
                    if (gridView.DataKeys[i].Value != null)
                    {
                        list += gridView.DataKeys[i].Value.ToString() + ",";
                    }
                }
            }

            if (flag)
                list = list.Substring(0, list.LastIndexOf(","));
            return list;

        }
    }
}
