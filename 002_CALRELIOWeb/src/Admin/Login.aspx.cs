/*
 * Handles the admin sign-in form. It refuses further attempts once the session holds three failed
 * tries, then checks the typed verification code against the one kept in the session. Next it asks
 * the admin business layer for accounts matching the trimmed, length-limited user name and
 * password. A single match stores the admin id and nickname and sends the user to the default
 * page; any other result raises the per-session failure count.
 */
using System;
using System.Collections.Generic;

using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

using CALRELIO.Common;
using CALRELIO.BLL;
using CALRELIO.Model;

namespace CALRELIO.Web.Admin
{
    public partial class Login : System.Web.UI.Page
    {

        protected void Page_Load(object sender, EventArgs e)
        {

        }
        protected void btnLogin_Click(object sender, System.Web.UI.ImageClickEventArgs e)
        {

        }

        protected void btnLogin_Click1(object sender, ImageClickEventArgs e)
        {
            //限制不能超过3次
            if (Session["PassErrorCountAdmin"] != null && Session["PassErrorCountAdmin"].ToString() != "")
            {
                int PassErrorCount = Convert.ToInt32(Session["PassErrorCountAdmin"]);
                // The counter lives in the session, so the lock lasts only for this browser
                // session. Once the count reaches 3, the button is disabled and the handler stops
                // before any lookup.
                if (PassErrorCount >= 3)
                {
                    txtUsername.Enabled = true;
                    txtPass.Enabled = true;
                    btnLogin.Enabled = false;
                    lblMsg.Text = "对不起，你错误登录了三次，系统登录锁定！";
                    return;
                }
            }
            //设置筛选验证码
            if (Session["CheckCode"] != null && Session["CheckCode"].ToString() != "")
            {
                // The comparison ignores case, so "aB3d" matches "AB3D". The stored code is
                // cleared after every try, right or wrong, so one code serves one attempt.
                if (Session["CheckCode"].ToString().ToLower() != CheckCode.Text.ToLower())
                {
                    lblMsg.Text = "您填写的验证码不正确 !";
                    Session["CheckCode"] = null;
                    return;
                }
                Session["CheckCode"] = null;
            }
            else
            {
                // Without a stored code the page is reloaded; Response.Redirect ends the response,
                // so the lookup below is not reached.
                Response.Redirect("login.aspx");
            }
            string username = PageValidate.InputText(txtUsername.Text.Trim(), 30);
            string pass = PageValidate.InputText(txtPass.Text.Trim(), 30);
            CALRELIO.BLL.Admin bllLogin = new CALRELIO.BLL.Admin();
            List<CALRELIO.Model.Admin> adminList = bllLogin.GetModelListForLogin(username, pass);
            // Zero matches and more than one match both count as a failed login.
            if (adminList.Count != 1)
            {
                lblMsg.Text = "登陆失败：用户名或密码错误。 ";
                if (Session["PassErrorCountAdmin"] != null && Session["PassErrorCountAdmin"].ToString() != "")
                {
                    int PassErrorCount = Convert.ToInt32(Session["PassErrorCountAdmin"]);
                    Session["PassErrorCountAdmin"] = PassErrorCount + 1;
                }
                else
                {
                    Session["PassErrorCountAdmin"] = 1;
                }

            }
            else
            {
                // Passes the id under the key "id", the name the other admin pages look for in
                // Session.
                SessionHelper.Add("id", adminList[0].id.ToString());
                Cookies.SetCookies("nikename", adminList[0].nikename, 30);
                Response.Redirect("default.aspx");
            }
        }
    }
}
