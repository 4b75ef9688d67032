using System.Security;

namespace PrineMex.Utilities.Strings
{
    public static partial class MyStrings
    {
        /// <summary>
        /// A read-only SecureString holding the text; the caller disposes it.
        /// </summary>
        public static SecureString StringToSecureString(string text)
        {
            var secure = new SecureString();
            foreach (var c in text)
                secure.AppendChar(c);
            secure.MakeReadOnly();
            return secure;
        }
    }
}
