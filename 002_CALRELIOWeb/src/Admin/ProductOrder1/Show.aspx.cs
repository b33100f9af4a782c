/*
 * Shows one product order read-only for a logged-in admin. On the first load the order id comes
 * from the request and the order's fields are copied into text boxes. The ordered product's name
 * is looked up separately.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace CALRELIO.Web.Admin.ProductOrder1
{
    public partial class Show : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            #region 判断是否登录
            if (Session["id"] == null)
            {
                Response.Write("<script>alert('您似乎没有登录，或登录已超时，请重新登录。');window.location.href ='../Login.aspx'</script>");
                Response.End();
            }
            #endregion

            if (!Page.IsPostBack)
            {
                // With no id, or a blank one, the fields stay empty.
                if ((Request.Params["id"] != null) && (Request.Params["id"].Trim() != ""))
                {
                    int id = Convert.ToInt32(Request.Params["id"]);
                    ShowInfo(id);
                }
            }
        }
        private void ShowInfo(int id)
        {
            CALRELIO.BLL.ProductOrder bll = new CALRELIO.BLL.ProductOrder();
            CALRELIO.Model.ProductOrder model = bll.GetModel(id);
            CALRELIO.BLL.ProductList pbll = new CALRELIO.BLL.ProductList();
            TxtAddress.Text = model.address;
            TxtContent.Text = model.content;
            TxtEmail.Text = model.email;
            CALRELIO.Model.ProductList pmodel = pbll.GetModel(Convert.ToInt32(model.productid));
            // When no product matches the stored productid, a placeholder saying the product was
            // deleted is shown instead of its name.
            TxtKeMu.Text = pmodel != null ? pmodel.name : "产品已被删除";
            TxtPhone.Text = model.phone;
            TxtQQ.Text = model.qq;
            TxtName.Text = model.name;
        }
    }

}
