/*
 * Stores and reads string values in the current request's session.
 */
using System.Web;

namespace CALRELIO.Common
{
    /// <summary>
    /// Session 读写
    /// </summary>
    public class SessionHelper
    {
        public static void Add(string name, string value)
        {
            HttpContext.Current.Session[name] = value;
        }

        public static void Del(string name)
        {
            HttpContext.Current.Session.Remove(name);
        }

        /// <summary>
        /// 取值，没有时为 ""
        /// </summary>
        public static string Get(string name)
        {
            object value = HttpContext.Current.Session[name];
            // Non-string values come back as their ToString text, and an absent key cannot be told
            // apart from a stored empty string.
            return value == null ? "" : value.ToString();
        }
    }
}
