using System.Net;
using System.Security;

namespace PrineMex.Utilities.Strings
{
    public static partial class MyStrings
    {
        /// <summary>
        /// The plain text of a secure string; null stays null.
        /// </summary>
        public static string SecureStringToString(this SecureString value)
        {
            return value == null ? null : new NetworkCredential(string.Empty, value).Password;
        }
    }
}
