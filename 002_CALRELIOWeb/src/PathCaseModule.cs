/*
 * Acts only on requests whose path maps to no existing file. It rebuilds the path from the real
 * names on disk, matching each segment without regard to case from the application root down. It
 * then rewrites the request to that path and keeps the query string. Any segment with no match
 * leaves the request untouched.
 */
using System;
using System.IO;
using System.Web;

namespace CALRELIO.Web
{
    /// <summary>
    /// 文件系统区分大小写时，把大小写与文件不同的请求（list.aspx、login.aspx、/admin/Login.aspx）指向实际的文件
    /// </summary>
    public class PathCaseModule : IHttpModule
    {
        public void Init(HttpApplication application)
        {
            application.BeginRequest += BeginRequest;
        }

        public void Dispose()
        {
        }

        private static void BeginRequest(object sender, EventArgs e)
        {
            HttpContext context = ((HttpApplication)sender).Context;
            string path = context.Request.FilePath;
            if (File.Exists(context.Server.MapPath(path)))
            {
                return;
            }
            string dir = HttpRuntime.AppDomainAppPath;
            string url = "";
            foreach (string part in path.Split(new char[] { '/' }, StringSplitOptions.RemoveEmptyEntries))
            {
                string found = null;
                foreach (string entry in Directory.GetFileSystemEntries(dir))
                {
                    // The loop has no break, so if two entries differ only by case, the last one
                    // listed wins.
                    if (string.Equals(Path.GetFileName(entry), part, StringComparison.OrdinalIgnoreCase))
                    {
                        found = entry;
                    }
                }
                if (found == null)
                {
                    return;
                }
                dir = found;
                // For /admin/login.aspx with a folder Admin holding Login.aspx, url grows to
                // /Admin and then to /Admin/Login.aspx.
                url += "/" + Path.GetFileName(found);
            }
            context.RewritePath(url, "", context.Request.QueryString.ToString());
        }
    }
}
