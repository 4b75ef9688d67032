using System;
using System.Linq;
using System.Security.Cryptography;
using System.Text;

namespace PrineMex.Utilities.Hashing
{
    public static class Hash
    {
        /// <summary>
        /// Whether the whitelist (one hash a line) holds the SHA-256 hash of the order reference;
        /// false when either is missing.
        /// </summary>
        public static bool LicenseHashMatch(string whitelist, string orderReference)
        {
            if (string.IsNullOrEmpty(whitelist) || string.IsNullOrEmpty(orderReference))
            {
                return false;
            }

            using (SHA256 sha = SHA256.Create())
            {
                string hash = string.Concat(sha.ComputeHash(Encoding.UTF8.GetBytes(orderReference)).Select(b => b.ToString("x2")));
                return whitelist.Split(new[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries).Any(line => string.Equals(line.Trim(), hash, StringComparison.OrdinalIgnoreCase));
            }
        }
    }
}
