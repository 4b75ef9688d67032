/*
 * Checks a Windows user name and password by binding with them to the directory.
 * ValidateCredentials splits the name into user and domain, and Validate rejects an empty user or
 * domain. Validate then connects on the default LDAP port and reports the outcome as a
 * CredentialStatus, with an error text for the page.
 */
using LS.Enums;
using Novell.Directory.Ldap;

namespace LS
{
    /// <summary>Checks a Windows credential (domain\user or user@domain) by binding with it to its domain's directory.</summary>
    public static class UserValidator
    {
        public static CredentialStatus ValidateCredentials(string username, string password, out string error)
        {
            string user = (username ?? "").Trim(), domain = "";
            // A backslash takes precedence, so corp\a@b gives domain corp and user a@b.
            int at = user.IndexOf('\\');
            if (at >= 0)
            {
                domain = user.Substring(0, at);
                user = user.Substring(at + 1);
            }
            else if (user.Contains("@"))
            {
                domain = user.Substring(user.LastIndexOf('@') + 1);
                user = user.Substring(0, user.LastIndexOf('@'));
            }
            // The domain name also serves as the server to connect to, so it must resolve to a
            // directory server.
            return Validate(user, password, domain, domain, out error);
        }

        /// <summary>Binds as <paramref name="domain"/>\<paramref name="user"/> to the directory server <paramref name="server"/>.</summary>
        internal static CredentialStatus Validate(string user, string password, string domain, string server, out string error)
        {
            error = "";
            if (string.IsNullOrEmpty(user))
            {
                error = "Please enter a username.";
                return CredentialStatus.EmptyUsername;
            }
            // A name with neither a backslash nor an @ leaves the domain empty and ends here
            // without any connection.
            if (string.IsNullOrEmpty(domain) || string.IsNullOrEmpty(server))
            {
                error = "Please enter the username as domain\\user or user@domain.";
                return CredentialStatus.DomainNotFound;
            }
            var connection = new LdapConnection();
            try
            {
                connection.Connect(server, LdapConnection.DEFAULT_PORT);
                connection.Bind(domain + "\\" + user, password ?? "");
                return CredentialStatus.Valid;
            }
            catch (LdapException ex)
            {
                error = ex.Message;
                // Only a rejected password or user gives InvalidCredentials; any other LDAP
                // failure, such as an unreachable server, is reported as DomainNotFound.
                return ex.ResultCode == LdapException.INVALID_CREDENTIALS ? CredentialStatus.InvalidCredentials : CredentialStatus.DomainNotFound;
            }
            finally
            {
                // Disconnect runs only after a successful connect, so a failed Connect does not
                // raise a second exception from here.
                if (connection.Connected) connection.Disconnect();
            }
        }
    }
}
