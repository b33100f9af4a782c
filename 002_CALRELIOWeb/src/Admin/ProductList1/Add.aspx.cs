/*
 * Adds a product-list entry under a chosen parent. On first load BindData fills DDLPro with rows
 * whose fatherid and states are both 1, highest orders first. BtnSave_Click reads the parent, name
 * and order into a new model with states 1 and reports the outcome of bll.Add.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using CALRELIO.BLL;
using CALRELIO.Common;

namespace CALRELIO.Web.Admin.ProductList1
{
    public partial class Add : System.Web.UI.Page
    {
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
            this.DDLPro.DataSource = bll.GetList("fatherid=1 and states=1 order by orders desc");
            this.DDLPro.DataTextField = "name";
            this.DDLPro.DataValueField = "id";
            this.DDLPro.DataBind();
        }
        /// <summary>
        /// Field initializers run when the page object is built, so bll exists before BindData and
        /// BtnSave_Click use it.
        /// </summary>
        CALRELIO.BLL.ProductList bll = new CALRELIO.BLL.ProductList();
        protected void BtnSave_Click(object sender, EventArgs e)
        {
            CALRELIO.Model.ProductList model = new CALRELIO.Model.ProductList();
            model.fatherid = int.Parse(DDLPro.SelectedValue);
            model.name = TxtProName.Text.Trim();
            // int.Parse throws if the order box is empty or not a whole number.
            model.orders = int.Parse(TxtOrders.Text.Trim());
            model.states = 1;
            if (bll.Add(model))
            {
                MessageBox.ShowAndRedirects(this, "添加成功！", "list.aspx");
            }
            else
            {
                MessageBox.ShowFail(this, "添加失败，请重试。");
            }
        }
    }
}
