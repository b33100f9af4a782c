/*
 * Removes the id session value and the nikename cookie on any request, then redirects to the
 * site's index.html.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace CALRELIO.Web.Admin
{
    public partial class Logout : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            CALRELIO.Common.SessionHelper.Del("id");
            Common.Cookies.DeleteCookie("nikename");
            CALRELIO.Common.MessageBox.ShowSuccess(this, CALRELIO.Common.SessionHelper.Get("id"));
            Response.Redirect("~/index.html");
            Response.End();
        }
    }
}
