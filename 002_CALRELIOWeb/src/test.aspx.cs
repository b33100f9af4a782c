/*
 * Page with a button whose handler maps the upload/ folder, relative to this page, to a physical
 * path held in a local variable. Loading the page does nothing.
 */
using System;

using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using CALRELIO.Common;
namespace CALRELIO.Web
{
    public partial class test : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {

        }

        protected void Button1_Click(object sender, EventArgs e)
        {
            string path = Server.MapPath("upload/");
        }
    }
}
