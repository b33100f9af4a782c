/*
 * Shows a browser alert by registering a startup script on the page, optionally followed by a
 * redirect. Every public method funnels into Alert with the same script key, so only the first
 * message registered during one page request takes effect.
 */
using System.Web.UI;

namespace CALRELIO.Common
{
    /// <summary>
    /// 页面提示框：在页面中注册一段弹出提示的脚本，页面照常输出
    /// </summary>
    public class MessageBox
    {
        public static void Show(Page page, string msg)
        {
            Alert(page, msg, "");
        }

        public static void ShowFail(Page page, string msg)
        {
            Alert(page, msg, "");
        }

        public static void ShowSuccess(Page page, string msg)
        {
            Alert(page, msg, "");
        }

        /// <summary>
        /// 提示后转到 url
        /// </summary>
        public static void ShowAndRedirect(Page page, string msg, string url)
        {
            // url is placed inside single quotes in the script exactly as given.
            Alert(page, msg, "window.location.href='" + url + "';");
        }

        public static void ShowAndRedirects(Page page, string msg, string url)
        {
            Alert(page, msg, "window.location.href='" + url + "';");
        }

        private static void Alert(Page page, string msg, string then)
        {
            // Single quotes in msg are backslash-escaped so the alert string literal stays closed;
            // the then script runs after the user dismisses the alert.
            page.ClientScript.RegisterStartupScript(page.GetType(), "message", "<script type=\"text/javascript\">alert('" + msg.Replace("'", "\\'") + "');" + then + "</script>");
        }
    }
}
