/*
 * Shows one message board entry read-only. After the login check, the first load reads the id
 * query value, fetches that entry through the business layer and copies its fields into the form's
 * text boxes. Postbacks fill nothing again, and without an id the boxes stay empty.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using CALRELIO.BLL;

namespace CALRELIO.Web.Admin.MessageBoard1
{
    public partial class Show : System.Web.UI.Page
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

        /// <summary>
        /// A new business-layer object is made on each call, and the model's text fields, addtime
        /// included, go into the boxes unchanged.
        /// </summary>
        private void ShowInfo(int id)
        {
            CALRELIO.BLL.MessageBoard bll = new CALRELIO.BLL.MessageBoard();
            CALRELIO.Model.MessageBoard model = bll.GetModel(id);
            this.TxtContent.Text = model.content;
            this.TxtEmail.Text = model.email;
            this.TxtName.Text = model.name;
            this.TxtPhone.Text = model.phone;
            this.TxtQQ.Text = model.qq;
            this.Txttime.Text = model.addtime;
            this.TxtTitle.Text = model.title;
        }
    }
}
