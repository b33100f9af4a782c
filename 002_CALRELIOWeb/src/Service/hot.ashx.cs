/*
 * HTTP handler that runs only when the request carries parameters. It reads the id parameter and
 * passes it as an integer to Articles.Hot. The handler writes no body, and a request without
 * parameters gets an empty response.
 */
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

namespace CALRELIO.Web.Service
{
    /// <summary>
    /// Summary description for hot
    /// </summary>
    [System.Web.Services.WebServiceBinding(ConformsTo = System.Web.Services.WsiProfiles.BasicProfile1_1)]
    [System.Web.Services.WebService(Namespace = "http://tempuri.org/")]
    public class Hot : IHttpHandler
    {
        public void ProcessRequest(HttpContext context)
        {
            if (context.Request.Params.Count > 0)
            {
                context.Response.ContentType = "text/plain";
                string id = "";
                if (context.Request.Params["id"] != null)
                {
                    id = context.Request.Params["id"];
                }
                CALRELIO.BLL.Articles bll = new CALRELIO.BLL.Articles();

                // The id stays "" when absent, so int.Parse throws on a missing or non-numeric id.
                bll.Hot(int.Parse(id));
            }
            else
            {
            }
        }

        public bool IsReusable
        {
            get
            {
                // Returning false makes ASP.NET create a new handler instance for each request.
                return false;
            }
        }
    }
}
