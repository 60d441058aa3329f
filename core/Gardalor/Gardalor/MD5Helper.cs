using System.Security.Cryptography;
using System.Text;

namespace Gardalor
{
    /// <summary>
    /// Password hashes as the program stores and sends them: the MD5 of the UTF-8 text, as upper-case hex.
    /// </summary>
    public static class MD5Helper
    {
        public static string MD5Hash(string text)
        {
            using (MD5 md5 = MD5.Create())
            {
                byte[] hash = md5.ComputeHash(Encoding.UTF8.GetBytes(text ?? string.Empty));
                var result = new StringBuilder(hash.Length * 2);
                foreach (byte b in hash)
                {
                    result.Append(b.ToString("X2"));
                }

                return result.ToString();
            }
        }

        /// <summary>
        /// An empty or missing password stays empty instead of being hashed.
        /// </summary>
        public static string MD5HashWithCheckEmpty(string text)
        {
            return string.IsNullOrEmpty(text) ? string.Empty : MD5Hash(text);
        }
    }
}
