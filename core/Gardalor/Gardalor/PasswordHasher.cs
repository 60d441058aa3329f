using System.Security.Cryptography;
using System.Text;

namespace Gardalor
{
    public static class PasswordHasher
    {
        /// <summary>The SHA-256 of the password as upper-case hex (the empty password hashes too).</summary>
        public static string CalcHexNormalizedPasswordHash(AuthInfo authInfo)
        {
            using (var sha = SHA256.Create())
            {
                byte[] hash = sha.ComputeHash(Encoding.UTF8.GetBytes(authInfo.Password ?? string.Empty));
                var hex = new StringBuilder(hash.Length * 2);
                foreach (byte b in hash)
                {
                    hex.Append(b.ToString("X2"));
                }
                return hex.ToString();
            }
        }
    }
}
