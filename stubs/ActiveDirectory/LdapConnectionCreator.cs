/*
 * Stand-in: no directory server (domain controller) can be had on this machine, so every
 * attempt to open the directory fails the way an unreachable server does, and the scanners'
 * own error paths answer.
 */
using System.DirectoryServices;
using System.DirectoryServices.AccountManagement;
using System.DirectoryServices.Protocols;
using System.Net;
using System.Runtime.InteropServices;
using PrineMex.IBL.ActiveDirectory;
using PrineMex.Logging;

namespace PrineMex.BL.ActiveDirectory
{
    public class LdapConnectionCreator : ILdapConnectionCreator
    {
        public DirectoryEntry GetDirectoryEntry(LogSection logSection, string server, string domain, string username, string password, string path = null)
        {
            throw new COMException("The server is not operational.", unchecked((int)0x8007203A));
        }

        public PrincipalContext GetPrincipalContext(LogSection logSection, string domain, string username, string password, string container)
        {
            throw new PrincipalServerDownException("The server could not be contacted.");
        }

        public LdapConnection GetLdapConnection(LogSection logSection, string server, NetworkCredential credential, AuthType authType)
        {
            throw new LdapException(81, "The LDAP server is unavailable.");
        }
    }
}
