using LS.Enums;
using LS.WS.Exclude;

namespace LS
{
    /// <summary>CredentialCheck.aspx's check of a user of a domain (or "." for this machine): its
    /// <see cref="CredentialStatus"/> as the number in Emsg, the error's text as the first added row.</summary>
    public static class CheckNTUser
    {
        /// <param name="server">The directory server to ask; the domain itself where none is given.</param>
        public static JsReturnObject Check(string user, string password, string domain, string server)
        {
            string error;
            CredentialStatus status = UserValidator.Validate(user, password, domain, string.IsNullOrEmpty(server) ? domain : server, out error);
            var result = new JsReturnObject { Error = status != CredentialStatus.Valid, Emsg = ((int)status).ToString() };
            result.AddedRows.Add(new object[] { error });
            return result;
        }
    }
}
