/*
 * Edits one product-list entry. On first load with an id, ShowInfo binds DDLPro to the active
 * entries whose fatherid is 1. It then loads the record, selects its parent and fills order and
 * name, keeping the id in lblid. BtnSave_Click rebuilds the model from the form with states 1,
 * updates it through a fresh BLL object and redirects to list.aspx.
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
    public partial class Modify : System.Web.UI.Page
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
                if (Request.Params["id"] != null && Request.Params["id"].Trim() != "")
                {
                    int id = Convert.ToInt32(Request.Params["id"]);
                    ShowInfo(id);
                }
            }
        }

        private void ShowInfo(int id)
        {
            CALRELIO.BLL.ProductList bll = new CALRELIO.BLL.ProductList();
            // The list must be bound before SelectedValue is set, or the parent value has no item
            // to select.
            this.DDLPro.DataSource = bll.GetList("fatherid=1 and states=1 order by orders desc");
            this.DDLPro.DataTextField = "name";
            this.DDLPro.DataValueField = "id";
            this.DDLPro.DataBind();

            CALRELIO.Model.ProductList model = bll.GetModel(id);
            this.DDLPro.SelectedValue = model.fatherid.ToString();
            this.TxtOrders.Text = model.orders.ToString();
            this.TxtProName.Text = model.name;
            this.lblid.Text = id.ToString();
            this.DDLPro.SelectedValue = model.fatherid.ToString();
        }
        protected void BtnSave_Click(object sender, EventArgs e)
        {
            CALRELIO.Model.ProductList model = new CALRELIO.Model.ProductList();
            // lblid holds the id written by ShowInfo and carries it across the postback.
            model.id = int.Parse(lblid.Text);
            model.name = TxtProName.Text;

            model.fatherid = int.Parse(DDLPro.SelectedValue);
            // int.Parse throws if the order box is empty or non-numeric.
            model.orders = int.Parse(TxtOrders.Text);
            model.states = 1;
            CALRELIO.BLL.ProductList bll = new CALRELIO.BLL.ProductList();
            bll.Update(model);
            MessageBox.ShowAndRedirect(this, "修改成功！", "list.aspx");
        }
    }
}
