/*
 * Blocks access when the session has no "id" value: a script shows an alert and sends the browser
 * to ../Login.aspx.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

namespace CALRELIO.Web.Admin.Articles
{
    public partial class Delete_Dan : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            if (Session["id"] == null)
            {
                Response.Write("<script>alert('您似乎没有登录，或登录已超时，请重新登录。');window.location.href ='../Login.aspx'</script>");
                // Ends the response so nothing else of the page renders after the script.
                Response.End();
            }
        }
    }
}
