using System;
using System.Collections.Generic;
using System.DirectoryServices.Protocols;
using System.Net;
using PrineMex.Domain;
using PrineMex.IBL.ActiveDirectory;
using PrineMex.Logging;
using PrineMex.Utilities.BaseClasses;
using PrineMex.Utilities.Credentials;
using PrineMex.Utilities.Strings;

namespace PrineMex.BL.ActiveDirectory
{
    /// <summary>
    /// An LDAP connection to a domain, bound with the first of the domain's credentials that
    /// works, or without one (the service's own account) when none is stored. Connection stays
    /// null when nothing binds; credentials that could not be tried because the server did not
    /// answer are added to the caller's untestable list.
    /// </summary>
    public sealed class LsLdapConnection : IDisposable
    {
        public LdapConnection Connection { get; private set; }

        private readonly AuthType bindType = AuthType.Negotiate;

        public LsLdapConnection(ILdapConnectionCreator ldapConnectionCreator, Utilities.BaseClasses.Domain domain, string netbiosName, string server, List<ICredential> credentials, List<ICredential> untestableCredentials, IScanConfig scanConfig, LogSection logSection, ScanningErrorType errorType, ref string error, ref NetworkCredential credential, ref string credentialDisplayName)
            : this(ldapConnectionCreator, domain, netbiosName, server, credentials, untestableCredentials, scanConfig, logSection, errorType, ref error, ref credential, ref credentialDisplayName, true, AuthType.Negotiate)
        {
        }

        /// <summary>
        /// logFailure false leaves the report of a failed bind to the caller; authType is the
        /// binding to use, Anonymous meaning the default (Negotiate), since the credentials are
        /// to be sent.
        /// </summary>
        public LsLdapConnection(ILdapConnectionCreator ldapConnectionCreator, Utilities.BaseClasses.Domain domain, string netbiosName, string server, List<ICredential> credentials, List<ICredential> untestableCredentials, IScanConfig scanConfig, LogSection logSection, ScanningErrorType errorType, ref string error, ref NetworkCredential credential, ref string credentialDisplayName, bool logFailure, AuthType authType)
        {
            bindType = authType == AuthType.Anonymous ? AuthType.Negotiate : authType;
            string host = string.IsNullOrEmpty(server) ? domain.DnsName : server;
            if (credentials == null || credentials.Count == 0)
            {
                TryBind(ldapConnectionCreator, host, null, logSection, ref error);
                return;
            }

            foreach (ICredential candidate in credentials)
            {
                var networkCredential = ToNetworkCredential(candidate, netbiosName);
                if (TryBind(ldapConnectionCreator, host, networkCredential, logSection, ref error))
                {
                    credential = networkCredential;
                    credentialDisplayName = candidate.DisplayName;
                    return;
                }

                if (!error.StartsWith("Invalid credentials", StringComparison.Ordinal))
                {
                    untestableCredentials.Add(candidate);
                }
            }

            if (logFailure)
                DbLogging.LogToDB(errorType, $"Unable to connect to LDAP server {host} of domain {netbiosName}: {error}", scanConfig.ThisServer);
        }

        private bool TryBind(ILdapConnectionCreator ldapConnectionCreator, string host, NetworkCredential networkCredential, LogSection logSection, ref string error)
        {
            LdapConnection connection = null;
            try
            {
                connection = ldapConnectionCreator.GetLdapConnection(logSection, host, networkCredential, bindType);
                connection.Bind();
                Connection = connection;
                return true;
            }
            catch (LdapException ex) when (ex.ErrorCode == 49)
            {
                error = "Invalid credentials for " + host + ": " + ex.Message;
            }
            catch (Exception ex)
            {
                error = ex.Message;
            }

            connection?.Dispose();
            Logger.LogSection(logSection, LogLevel.Info, "LDAP bind to " + host + " failed: " + error);
            return false;
        }

        /// <summary>
        /// DOMAIN\user names carry their domain; a bare user name gets the NetBIOS domain.
        /// </summary>
        /// <summary>
        /// One bind to the server (or the domain's DNS name) with the credential given, null for
        /// the service's own account. A failure leaves Connection null and is handed back in
        /// exception with authenticationType null; on success authenticationType is the binding
        /// used (authType, Negotiate for Anonymous).
        /// </summary>
        public LsLdapConnection(ILdapConnectionCreator ldapConnectionCreator, Utilities.BaseClasses.Domain domain, string server, NetworkCredential credential, string credentialDisplayName, LogSection logSection, ref Exception exception, ref AuthType? authenticationType, AuthType authType)
        {
            bindType = authType == AuthType.Anonymous ? AuthType.Negotiate : authType;
            string host = string.IsNullOrEmpty(server) ? domain?.DnsName : server;
            LdapConnection connection = null;
            try
            {
                connection = ldapConnectionCreator.GetLdapConnection(logSection, host, credential, bindType);
                connection.Bind();
                Connection = connection;
                authenticationType = bindType;
            }
            catch (Exception ex)
            {
                connection?.Dispose();
                exception = ex;
                authenticationType = null;
                Logger.LogSection(logSection, LogLevel.Info, "LDAP bind to " + host + " with " + credentialDisplayName + " failed: " + ex.Message);
            }
        }

        private static NetworkCredential ToNetworkCredential(ICredential credential, string netbiosName)
        {
            string username = credential.Username ?? string.Empty;
            int slash = username.IndexOf('\\');
            return slash < 0
                ? new NetworkCredential(username, credential.Password, netbiosName)
                : new NetworkCredential(username.Substring(slash + 1), credential.Password, username.Substring(0, slash));
        }

        public void Dispose()
        {
            Connection?.Dispose();
            Connection = null;
        }
    }
}
