/*
 * HTTP handler that records a product order from request parameters and answers in plain text.
 * ProcessRequest reads nine values, using an empty string for any that are absent, and fills a
 * ProductOrder model with them, the current server time and status 1. It writes a fixed success or
 * failure message depending on what ProductOrder.Add returns, and writes nothing when Params is
 * empty.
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
    /// Summary description for order
    /// </summary>
    [System.Web.Services.WebServiceBinding(ConformsTo = System.Web.Services.WsiProfiles.BasicProfile1_1)]
    [System.Web.Services.WebService(Namespace = "http://tempuri.org/")]
    public class Order : IHttpHandler
    {
        public void ProcessRequest(HttpContext context)
        {
            if (context.Request.Params.Count > 0)
            {
                context.Response.ContentType = "text/plain";

                string name = "";
                string email = "";
                string qq = "";
                string phone = "";
                string title = "";
                string content = "";
                string productid = "";
                string address = "";
                // types and productid stay strings here and are parsed only when the model is
                // filled.
                string types = "";
                if (context.Request.Params["types"] != null)
                {
                    types = context.Request.Params["types"];
                }
                if (context.Request.Params["productid"] != null)
                {
                    productid = context.Request.Params["productid"];
                }
                if (context.Request.Params["address"] != null)
                {
                    address = context.Request.Params["address"];
                }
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

                CALRELIO.Model.ProductOrder model = new Model.ProductOrder();
                CALRELIO.BLL.ProductOrder bll = new BLL.ProductOrder();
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
                // int.Parse throws a FormatException when types or productid is missing, empty or
                // not numeric, so such a request fails before Add runs and nothing is saved; e.g.
                // productid=12 with types=1 parses cleanly, while leaving productid out does not.
                model.types = int.Parse(types);
                model.productid = int.Parse(productid);
                model.address = address;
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
