/*
 * Cleans up form input text and checks for digit-only strings.
 */
using System.Text.RegularExpressions;

namespace CALRELIO.Common
{
    /// <summary>
    /// 输入验证
    /// </summary>
    public class PageValidate
    {
        /// <summary>
        /// 去掉 HTML 标签和可用于注入的字符（&lt; &gt; ' " ; --），再截到 maxLength
        /// </summary>
        public static string InputText(string text, int maxLength)
        {
            if (string.IsNullOrEmpty(text))
            {
                return string.Empty;
            }
            // Tags are stripped first, so "<b>hi</b>" becomes "hi"; the second pass removes stray
            // characters, so "a'--b" becomes "ab".
            text = Regex.Replace(text.Trim(), "<[^>]*>", "");
            text = Regex.Replace(text, "[<>'\";]|--", "");
            // The cut happens after cleanup, so maxLength counts the cleaned text.
            return text.Length > maxLength ? text.Substring(0, maxLength) : text;
        }

        /// <summary>
        /// 是否全是数字（空为否）
        /// </summary>
        public static bool IsNumber(string text)
        {
            // Only ASCII digits pass; "" and "-1" return false.
            return text != null && Regex.IsMatch(text, "^[0-9]+$");
        }
    }
}
