/*
 * Serves a 70×24 PNG showing a random four-character code and stores the same code in
 * Session["CheckCode"] for the login check. Each request makes a new code, so the session holds
 * only the code from the latest image.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Web;
using System.Web.SessionState;

namespace CALRELIO.Web.Admin
{
    /// <summary>
    /// 登录验证码：画出 4 位随机字符，并存入 Session["CheckCode"]（Login.aspx 核对）
    /// </summary>
    public class CheckCode : IHttpHandler, IRequiresSessionState
    {
        /// <summary>
        /// Thirty characters: I, O, Z and the digits 0–2 are not included.
        /// </summary>
        private const string Chars = "ABCDEFGHJKLMNPQRSTUVWXY3456789";

        public void ProcessRequest(HttpContext context)
        {
            // One Random drives both the code and the noise lines.
            Random random = new Random();
            string code = "";
            for (int i = 0; i < 4; i++)
            {
                code += Chars[random.Next(Chars.Length)];
            }
            // The session is written before drawing. IRequiresSessionState is what gives this
            // handler a writable session.
            context.Session["CheckCode"] = code;

            using (Bitmap image = new Bitmap(70, 24))
            using (Graphics g = Graphics.FromImage(image))
            using (Font font = new Font(FontFamily.GenericSansSerif, 13, FontStyle.Bold))
            using (MemoryStream ms = new MemoryStream())
            {
                g.Clear(Color.White);
                // Six silver lines with random endpoints are drawn under the text.
                for (int i = 0; i < 6; i++)
                {
                    g.DrawLine(Pens.Silver, random.Next(image.Width), random.Next(image.Height), random.Next(image.Width), random.Next(image.Height));
                }
                g.DrawString(code, font, Brushes.DarkBlue, 4, 2);
                image.Save(ms, ImageFormat.Png);
                context.Response.ContentType = "image/png";
                // No caching, so every request fetches a fresh image and code.
                context.Response.Cache.SetCacheability(HttpCacheability.NoCache);
                context.Response.BinaryWrite(ms.ToArray());
            }
        }

        public bool IsReusable
        {
            get
            {
                // False means ASP.NET will not reuse this instance for another request.
                return false;
            }
        }
    }
}
