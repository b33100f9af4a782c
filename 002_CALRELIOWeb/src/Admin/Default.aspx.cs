/*
 * Admin start page that only checks the login: when the session "id" is missing or equals "0", a
 * script alerts the visitor and redirects to Login.aspx.
 */
using System;

using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

using CALRELIO.Common;

namespace CALRELIO.Web.Admin
{
    public partial class _default : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            if (Session["id"] != null && Session["id"].ToString() != "0")
            {
            }
            else
            {
                Response.Write("<script>alert('您似乎没有登录，或登录已超时，请重新登录。');window.location.href ='Login.aspx'</script>");
            }
        }
    }
}
