/*
 * Turns a text into DES ciphertext written as uppercase hex. The admin login compares this string
 * with the stored password column, so any change to the key, the cipher settings or the text
 * encoding makes existing stored passwords stop matching.
 */
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace CALRELIO.Common
{
    /// <summary>
    /// 加密；页面以 DEncrypt.DESEncrypt 调用（using CALRELIO.Common 之下）
    /// </summary>
    public static class DEncrypt
    {
        /// <summary>
        /// DES 加密（管理员密码），结果为十六进制文本
        /// </summary>
        public static class DESEncrypt
        {
            /// <summary>
            /// 加密用的密钥，8 个字符
            /// </summary>
            private const string Key = "CALRELIO";

            public static string Encrypt(string text)
            {
                // The 8-character constant yields the 8 bytes DES needs, and it is used as both
                // key and IV.
                byte[] key = Encoding.ASCII.GetBytes(Key);
                byte[] input = Encoding.UTF8.GetBytes(text);
                using (DESCryptoServiceProvider des = new DESCryptoServiceProvider())
                using (MemoryStream ms = new MemoryStream())
                {
                    using (CryptoStream cs = new CryptoStream(ms, des.CreateEncryptor(key, key), CryptoStreamMode.Write))
                    {
                        // Disposing the CryptoStream flushes the final padded block, so ms is read
                        // only after this using block ends.
                        cs.Write(input, 0, input.Length);
                    }
                    StringBuilder hex = new StringBuilder();
                    foreach (byte b in ms.ToArray())
                    {
                        // Each byte becomes two uppercase hex digits (0x0A gives "0A"), so the
                        // output is twice the ciphertext length, and the ciphertext length is a
                        // multiple of 8 bytes.
                        hex.Append(b.ToString("X2"));
                    }
                    return hex.ToString();
                }
            }
        }
    }
}
