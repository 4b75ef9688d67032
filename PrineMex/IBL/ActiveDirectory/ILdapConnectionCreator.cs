using System.DirectoryServices;
using System.DirectoryServices.AccountManagement;
using System.DirectoryServices.Protocols;
using System.Net;
using PrineMex.Logging;

namespace PrineMex.IBL.ActiveDirectory
{
    /// <summary>
    /// Opens the directory for the scanners: a DirectoryEntry on a server (and path), a
    /// PrincipalContext on a domain, or an LDAP connection, each with the credential given.
    /// </summary>
    public interface ILdapConnectionCreator
    {
        DirectoryEntry GetDirectoryEntry(LogSection logSection, string server, string domain, string username, string password, string path = null);
        PrincipalContext GetPrincipalContext(LogSection logSection, string domain, string username, string password, string container);
        LdapConnection GetLdapConnection(LogSection logSection, string server, NetworkCredential credential, AuthType authType);
    }
}
