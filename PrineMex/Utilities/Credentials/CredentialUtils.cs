using System.Net;

namespace PrineMex.Utilities.Credentials
{
    public static class CredentialUtils
    {
        /// <summary>
        /// DOMAIN\user when the credential names a domain, else the user name as given.
        /// </summary>
        public static string GetUsernameWithDomain(this NetworkCredential credential)
        {
            return string.IsNullOrEmpty(credential?.Domain) ? credential?.UserName : credential.Domain + "\\" + credential.UserName;
        }
    }
}
