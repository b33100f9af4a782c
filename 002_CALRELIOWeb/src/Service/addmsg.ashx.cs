/*
 * HTTP handler that saves a message board entry from request parameters and answers in plain text.
 * ProcessRequest copies the name, email, qq, phone, title and content values, using an empty
 * string for any that are absent. It fills a MessageBoard model with them, the current server time
 * and status 1, and writes a fixed success or failure message according to what MessageBoard.Add
 * returns.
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
    /// Summary description for addmsg
    /// </summary>

    [System.Web.Services.WebServiceBinding(ConformsTo = System.Web.Services.WsiProfiles.BasicProfile1_1)]
    [System.Web.Services.WebService(Namespace = "http://tempuri.org/")]
    public class AddMsg : IHttpHandler
    {
        public void ProcessRequest(HttpContext context)
        {
            // Request.Params merges query string, form, cookies and server variables, so the final
            // branch runs only when that whole collection is empty.
            if (context.Request.Params.Count > 0)
            {
                context.Response.ContentType = "text/plain";

                string name = "";
                string email = "";
                string qq = "";
                string phone = "";
                string title = "";
                string content = "";
                if (context.Request.Params["name"] != null)
                {
                    name = context.Request.Params["name"];
                }
                if (context.Request.Params["email"] != null)
                {
                    email = context.Request.Params["email"];
                }
                if (context.Request.Params["qq"] != null)
                {
                    qq = context.Request.Params["qq"];
                }
                if (context.Request.Params["phone"] != null)
                {
                    phone = context.Request.Params["phone"];
                }
                if (context.Request.Params["title"] != null)
                {
                    title = context.Request.Params["title"];
                }
                if (context.Request.Params["content"] != null)
                {
                    content = context.Request.Params["content"];
                }

                CALRELIO.Model.MessageBoard model = new Model.MessageBoard();
                CALRELIO.BLL.MessageBoard bll = new BLL.MessageBoard();
                // addtime is the culture-formatted local time from GetSystemTime, stored as a
                // string.
                model.addtime = PublicMethod.GetSystemTime();
                model.content = content;
                model.email = email;
                model.name = name;
                model.phone = phone;
                model.qq = qq;
                model.states = 1;
                model.title = title;
                if (bll.Add(model))
                {
                    context.Response.Write("添加成功");
                }
                else
                {
                    context.Response.Write("添加失败");
                }
            }
            else
            {
                // No content type is set on this branch, so the reply keeps the response default.
                context.Response.Write("no values");
            }
        }

        public bool IsReusable
        {
            get
            {
                // False makes ASP.NET create a new handler instance for every request.
                return false;
            }
        }

    }
}
