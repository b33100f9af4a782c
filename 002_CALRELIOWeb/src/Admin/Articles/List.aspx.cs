/*
 * Admin page that lists articles of types 1 and 2 in a grid and lets the user filter them by menu
 * or title keyword and delete them singly or in bulk. Every load first checks the session, and the
 * first request binds the grid and the menu dropdown through BindData. The paging, delete and
 * search handlers rebind the grid themselves. After each bind, DataCtrl rewrites the menu-id
 * column into menu names, so any new binding path must call it too.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

using CALRELIO.Common;
namespace CALRELIO.Web.Admin.Articles
{
    public partial class List : System.Web.UI.Page
    {
        CALRELIO.BLL.Articles bll = new BLL.Articles();
        CALRELIO.BLL.Menu menuBll = new BLL.Menu();


        protected void Page_Load(object sender, EventArgs e)
        {
            // Response.End stops the request here, so neither the first-load bind nor any postback
            // handler runs without a session id.
            if (Session["id"] == null)
            {
                Response.Write("<script>alert('您似乎没有登录，或登录已超时，请重新登录。');window.location.href ='../Login.aspx'</script>");
                Response.End();
            }

            // Postbacks keep the grid from view state, and each handler rebinds it after changing
            // data, paging or searching.
            if (!Page.IsPostBack)
            {
                BindData();
            }
        }


        protected void BindData()
        {

            if (Request.Params["type"] != null && Request.Params["type"].Trim() != "")
            {
                // Convert.ToInt32 throws on a non-numeric type, so only an integer reaches the
                // filter; type=1 yields "types=1 and types in (1,2) order by id desc", while
                // type=3 matches no rows.
                int tid = Convert.ToInt32(Request.Params["type"]);

                gridView.DataSource = bll.GetList("types=" + tid + " and types in (1,2) order by id desc");
                gridView.DataBind();

                // Menu ids 1 and 2 are kept out of the dropdown in both branches.
                DDLSearch.DataSource = menuBll.GetList("  types= " + tid + " and types in (1,2)   and id!=1 and id!=2 order by orders asc");
            }
            else
            {
                DDLSearch.DataSource = menuBll.GetList("   id!=1 and id!=2 and types in (1,2)  order by orders asc");
                gridView.DataSource = bll.GetList("1=1 and types in (1,2)  order by id desc");
                gridView.DataBind();
            }

            DDLSearch.DataTextField = "Name";
            DDLSearch.DataValueField = "Id";
            DDLSearch.DataBind();


            DataCtrl();
        }

        protected void DataCtrl()
        {
            for (int i = 0; i < gridView.Rows.Count; i++)
            {


                // Column 3 holds the menu id as rendered text, and a bound field renders an empty
                // value as "&nbsp;", which is treated as top level; any other text must parse as
                // an integer.
                string mid = gridView.Rows[i].Cells[3].Text;
                if (mid != "&nbsp;")
                {
                    CALRELIO.Model.Menu model = menuBll.GetModel(int.Parse(mid));
                    if (model != null)
                    {
                        gridView.Rows[i].Cells[3].Text = model.Name;
                    }
                    else
                    {
                        // A menu id with no matching menu record gets a placeholder label instead
                        // of a number.
                        gridView.Rows[i].Cells[3].Text = "菜单丢失";
                    }
                }
                else
                {
                    gridView.Rows[i].Cells[3].Text = "顶级目录";
                }
            }
        }


        protected void btnDelete_Click(object sender, EventArgs e)
        {

            // An empty list means no box was checked, so nothing is deleted.
            string str = GetSelIDlist();
            if (str.Trim().Length == 0)
                return;

            // The ids arrive comma-separated, for example "3,7".
            bll.DeleteList(str);
            BindData();


        }

        protected void gridView_PageIndexChanging(object sender, GridViewPageEventArgs e)
        {
            // The new index must be set before rebinding, because BindData replaces the data
            // source and shows the current PageIndex.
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
            // Applied to every row, header included.
            e.Row.Attributes.Add("style", "background:#FFF");


            if (e.Row.RowType == DataControlRowType.DataRow)
            {
                LinkButton deleteLB = (LinkButton)e.Row.FindControl("LinkButton1");
                // A false return from confirm cancels the postback, so RowDeleting only fires
                // after the user agrees.
                deleteLB.Attributes.Add("onclick", "return confirm(\"你确认要删除吗\")");
            }
        }
        protected void gridView_RowDeleting(object sender, GridViewDeleteEventArgs e)
        {
            // DataKeys is indexed by the row's position on the current page, which is why the grid
            // must still hold the page that was clicked.
            bll.DeleteList(gridView.DataKeys[e.RowIndex].Value.ToString());
            BindData();
        }


        private string GetSelIDlist()
        {

            string list = "";
            bool flag = false;

            // Checked rows with keys 3 and 7 build "3,7,", and the trailing comma is then cut to
            // give "3,7".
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
        protected void BtnSearchID_Click(object sender, EventArgs e)
        {
            int menuId;
            // If the selected value is not numeric, TryParse leaves menuId at 0 and the query runs
            // with menuid=0.
            int.TryParse(DDLSearch.SelectedValue, out menuId);
            gridView.DataSource = bll.GetList("menuid=" + menuId + " and types in (1,2) order by id desc");
            gridView.DataBind();
            DataCtrl();
        }
        protected void BtnSearchKey_Click(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(txtSKeyword.Text))
            {
                // The check uses the untrimmed text, so a keyword of only spaces passes, trims to
                // an empty pattern and matches every title.
                MessageBox.Show(this, "请输入要搜索的字段");
            }
            else
            {
                // Single quotes are doubled so the keyword stays inside the SQL literal, turning
                // it's into it''s.
                gridView.DataSource = bll.GetList("title like '%" + txtSKeyword.Text.Trim().Replace("'", "''") + "%' and types in (1,2) order by id desc");
                gridView.DataBind();
                DataCtrl();
            }
        }
    }
}
