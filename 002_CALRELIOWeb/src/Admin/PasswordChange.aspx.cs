/*
 * Changes the admin password for a logged-in session. The typed old password must match exactly
 * one record in a login lookup for the account named admin. The new password is then
 * DES-encrypted, stored on the admin record with id 1, and the user is sent back to the login
 * page.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

using CALRELIO.Common;

namespace CALRELIO.Web.Admin
{
    public partial class PasswordChange : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            if (Session["id"] == null)
            {
                Response.Write("<script>alert('您似乎没有登录，或登录已超时，请重新登录。');window.location.href ='Login.aspx'</script>");
                Response.End();
            }

        }

        protected void BtnSave_Click(object sender, EventArgs e)
        {
            CALRELIO.BLL.Admin adminBLL = new CALRELIO.BLL.Admin();

            // A count other than one, zero or several, is treated as a wrong old password.
            if (adminBLL.GetModelListForLogin("admin", TxtPWY.Text.Trim()).Count != 1)
            {
                MessageBox.ShowFail(this, "原密码错误，请重新输入。");
                return;
            }
            else
            {
                // Record 1 is updated directly, whatever record the check above matched.
                CALRELIO.Model.Admin model = adminBLL.GetModel(1);
                model.password = DEncrypt.DESEncrypt.Encrypt(TxtPW1.Text.Trim());
                adminBLL.Update(model);
                MessageBox.ShowAndRedirects(this, "密码修改成功", "Login.aspx");


            }

        }
    }
}
