/*
 * HTTP handler that returns product-list entries as HTML option tags, sorted by orders. A numeric
 * id lists the children of that fatherid, and no id lists the children of fatherid 1. A
 * non-numeric id returns an empty body.
 */
using System.Web;
using System.Web.Services;
using CALRELIO.BLL;
using System.Text;
using System.Collections.Generic;
using CALRELIO.Model;
namespace CALRELIO.Web.Service
{
    [WebService(Namespace = "http://tempuri.org/")]
    [WebServiceBinding(ConformsTo = WsiProfiles.BasicProfile1_1)]
    public class ProductListFather : IHttpHandler
    {

        public void ProcessRequest(HttpContext context)
        {
            CALRELIO.BLL.ProductList bll = new CALRELIO.BLL.ProductList();
            List<CALRELIO.Model.ProductList> list = new List<CALRELIO.Model.ProductList>();
            StringBuilder sb = new StringBuilder();
            if (context.Request.Params["id"] != null && context.Request.Params["id"] != "")
            {
                int fatherid;
                // TryParse keeps non-numeric text out of the filter; on failure list stays the
                // empty list made above.
                if (int.TryParse(context.Request.Params["id"], out fatherid))
                {
                    list = bll.GetModelList("fatherid=" + fatherid + " order by orders");
                }
                for (int i = 0; i < list.Count; i++)
                {
                    // E.g. an entry with id 5 and name Pumps becomes <option
                    // value='5'>Pumps</option>.
                    sb.AppendFormat("<option value='{0}'>{1}</option>",list[i].id,  list[i].name);
                }

            }
            else
            {
                list = bll.GetModelList("fatherid=1 order by orders");
                for (int i = 0; i < list.Count; i++)
                {
                    sb.AppendFormat("<option value='{0}'>{1}</option>",list[i].id,  list[i].name);
                }
            }
            context.Response.ContentType = "text/html";
            context.Response.Write(sb.ToString());
        }
 
        /// <summary>
        /// false makes ASP.NET create a new handler instance for each request.
        /// </summary>
        public bool IsReusable {
            get {
                return false;
            }
        }
    }
}
