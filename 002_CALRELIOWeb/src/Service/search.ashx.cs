/*
 * HTTP handler for title search. It takes the q parameter, finds articles whose title contains it,
 * and skips articles of type 4. The result is written as HTML list items, each linking to a page
 * named from the article's menu id and article id. When nothing matches, a plain message is sent
 * instead, and a missing or blank q produces an empty text/plain response.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Configuration;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

namespace CALRELIO.Web.Service
{
    /// <summary>
    /// Summary description for search
    /// </summary>
    [System.Web.Services.WebServiceBinding(ConformsTo = System.Web.Services.WsiProfiles.BasicProfile1_1)]
    [System.Web.Services.WebService(Namespace = "http://tempuri.org/")]
    public class Search : IHttpHandler
    {
        public void ProcessRequest(HttpContext context)
        {
            if (context.Request.Params.Count > 0)
            {
                context.Response.ContentType = "text/plain";
                if ((context.Request.Params["q"] != null) && (context.Request.Params["q"].Trim() != ""))
                {
                    CALRELIO.BLL.Articles bll = new CALRELIO.BLL.Articles();
                    string q = context.Request.Params["q"];
                    string str = "";
                    // Single quotes in q are doubled so it stays inside the SQL literal of the
                    // LIKE pattern.
                    List<CALRELIO.Model.Articles> listModel = bll.GetModelList("title like '%" + q.Replace("'", "''") + "%'  and types!=4");
                    if (listModel.Count < 1)
                    {
                        str = "没有找到要搜索的内容。";
                    }
                    else
                    {
                        for (int i = 0; i < listModel.Count; i++)
                        {
                            // The link is the OutputDirectoryShow setting followed by
                            // menuid_id.html, so menu 3 and article 15 give the setting plus
                            // "3_15.html"; the title is used as both tooltip and link text.
                            str += "<li><a href='" + ConfigurationManager.AppSettings["OutputDirectoryShow"] + listModel[i].menuid + "_" + listModel[i].id + ".html' title='" + listModel[i].title + "'>" + listModel[i].title + "</a></li> ";
                        }
                    }
                    // This replaces the earlier text/plain, so both the list and the no-match
                    // message go out as HTML.
                    context.Response.ContentType = "text/html";
                    context.Response.Write(str);
                }
                else
                {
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
                // Returning false makes ASP.NET create a new handler instance for each request.
                return false;
            }
        }


    }
}
