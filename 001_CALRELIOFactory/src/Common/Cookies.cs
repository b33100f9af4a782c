/*
 * Writes and expires cookies on the current HTTP response, so it works only while a request is
 * being handled.
 */
using System;
using System.Web;

namespace CALRELIO.Common
{
    /// <summary>
    /// Cookie 读写
    /// </summary>
    public class Cookies
    {
        public static void SetCookies(string name, string value, int days)
        {
            // The value is URL-encoded, so whoever reads the cookie must URL-decode it.
            HttpCookie cookie = new HttpCookie(name, HttpUtility.UrlEncode(value));
            cookie.Expires = DateTime.Now.AddDays(days);
            HttpContext.Current.Response.Cookies.Add(cookie);
        }

        public static void DeleteCookie(string name)
        {
            HttpCookie cookie = new HttpCookie(name);
            // An expiry date in the past makes the browser drop the cookie.
            cookie.Expires = DateTime.Now.AddDays(-1);
            HttpContext.Current.Response.Cookies.Add(cookie);
        }
    }
}
