/*
 * Edits one message-board record. Page_Load first sends visitors without a session id to the login
 * page. On first load with an id, ShowInfo fills the text boxes and stores the id in lblid.
 * BtnSave_Click builds a new model from the boxes and that label, with states set to 1. It then
 * redirects to list.aspx or shows a failure, according to bll.Update's result.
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

namespace CALRELIO.Web.Admin.MessageBoard1
{
    public partial class Modify : System.Web.UI.Page
    {
        CALRELIO.BLL.MessageBoard bll = new CALRELIO.BLL.MessageBoard();
        protected void Page_Load(object sender, EventArgs e)
        {
            if (Session["id"] == null)
            {
                Response.Write("<script>alert('您似乎没有登录，或登录已超时，请重新登录。');window.location.href ='../Login.aspx'</script>");
                // Ends the response so no record is loaded for a visitor without a session.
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
            CALRELIO.Model.MessageBoard model = bll.GetModel(id);
            this.TxtContent.Text = model.content;
            this.TxtEmail.Text = model.email;
            this.TxtPhone.Text = model.phone;
            this.TxtQQ.Text = model.qq;
            this.TxtName.Text = model.name;
            this.TxtTitle.Text = model.title;
            // The id is kept in a label so the save postback knows which record to update.
            this.lblid.Text = id.ToString();
        }
        protected void BtnSave_Click(object sender, EventArgs e)
        {
            CALRELIO.Model.MessageBoard model = new CALRELIO.Model.MessageBoard();
            model.content = TxtContent.Text;
            model.email = TxtEmail.Text;
            model.id = int.Parse(lblid.Text);
            model.name = TxtName.Text;
            model.phone = TxtPhone.Text;
            model.qq = TxtQQ.Text;
            model.states = 1;
            model.title = TxtTitle.Text;
            if (bll.Update(model))
            {
                MessageBox.ShowAndRedirect(this, "修改成功！", "list.aspx");
            }
            else
            {
                MessageBox.ShowFail(this, "修改失败");
            }
        }
    }
}
