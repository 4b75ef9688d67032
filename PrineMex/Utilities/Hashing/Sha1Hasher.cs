using System.Security.Cryptography;
using System.Text;

namespace PrineMex.Utilities.Hashing
{
    public static class Sha1Hasher
    {
        /// <summary>
        /// The SHA-1 hash of the text's UTF-8 bytes as 40 upper-case hex digits.
        /// </summary>
        public static string GetSHA1(string text)
        {
            using (SHA1 sha = SHA1.Create())
            {
                var builder = new StringBuilder(40);
                foreach (byte b in sha.ComputeHash(Encoding.UTF8.GetBytes(text ?? string.Empty)))
                {
                    builder.Append(b.ToString("X2"));
                }
                return builder.ToString();
            }
        }
    }
}
