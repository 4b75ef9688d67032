using System;
using System.Collections.Generic;
using System.Data;
using System.DirectoryServices.Protocols;
using System.Net;
using PrineMex.BL;
using PrineMex.BL.ActiveDirectory;
using PrineMex.Domain;
using PrineMex.IBL.ActiveDirectory;
using PrineMex.Logging;
using PrineMex.Utilities.Credentials;
using PrineMex.Utilities.Data;
using PrineMex.Utilities.Jobs;

namespace PrineMex.Jobs
{
    /// <summary>
    /// Every 10 seconds tests the LDAP configurations of this scanning server that the web console put in
    /// test (tsysLdapConfig.LdapStatus or LdapsStatus 0): a bind to the configuration's domain on its LDAP
    /// port and on its LDAPS port through ILdapConnectionCreator, with the domain's Windows credentials
    /// (the service's own account where none is mapped). Each outcome is written: 1 bound, 2 failed with
    /// its error in LdapError or LdapsError, 3 where the port is off; and LastStatusCheck.
    /// </summary>
    public class LdapConfigurationTestJob : JobDefinition
    {
        private readonly IScanConfig scanConfig;
        private readonly IDB db;
        private readonly ILdapConnectionCreator ldapConnectionCreator;

        public LdapConfigurationTestJob(IScanConfig scanConfig, IDB db, ILdapConnectionCreator ldapConnectionCreator)
            : base(TimeSpan.FromSeconds(10))
        {
            this.scanConfig = scanConfig ?? throw new ArgumentNullException(nameof(scanConfig));
            this.db = db ?? throw new ArgumentNullException(nameof(db));
            this.ldapConnectionCreator = ldapConnectionCreator ?? throw new ArgumentNullException(nameof(ldapConnectionCreator));
        }

        public override void Execute(JobExecutionResultEventArgs e)
        {
            using (IDbConnection connection = db.NewDbConnection())
            {
                foreach (DataRow config in db.ExecuteDataset(connection, "SELECT LdapConfigID, Port, LdapsPort, Dns, Netbios FROM tsysLdapConfig WHERE Servername = @server AND (LdapStatus = 0 OR LdapsStatus = 0)",
                    db.NewDBParameter("@server", scanConfig.ThisServer)).Rows)
                {
                    Tuple<int, string> ldap = Test(config, config["Port"]), ldaps = Test(config, config["LdapsPort"]);
                    db.ExecuteNonQuery(connection, "UPDATE tsysLdapConfig SET LdapStatus = @ldap, LdapError = @ldapError, LdapsStatus = @ldaps, LdapsError = @ldapsError, LastStatusCheck = GETDATE() WHERE LdapConfigID = @id",
                        db.NewDBParameter("@ldap", ldap.Item1), db.NewDBParameter("@ldapError", (object)ldap.Item2 ?? DBNull.Value), db.NewDBParameter("@ldaps", ldaps.Item1),
                        db.NewDBParameter("@ldapsError", (object)ldaps.Item2 ?? DBNull.Value), db.NewDBParameter("@id", config["LdapConfigID"]));
                }
            }
        }

        /// <summary>The status of a bind on the port, with the error where it failed.</summary>
        private Tuple<int, string> Test(DataRow config, object port)
        {
            if (port == DBNull.Value) return Tuple.Create(3, (string)null);
            string netbios = config["Netbios"].ToString(), error = string.Empty, credentialName = null;
            NetworkCredential credential = null;
            var domain = new Utilities.BaseClasses.Domain { DnsName = config["Dns"].ToString(), NetbiosName = netbios };
            using (var ldap = new LsLdapConnection(ldapConnectionCreator, domain, netbios, domain.DnsName + ":" + port, scanConfig.CredentialManager.GetAllCredentialsForDomain(netbios).Get(CredentialFamily.Windows),
                new List<ICredential>(), scanConfig, LogSection.AdLookup, ScanningErrorType.LdapError, ref error, ref credential, ref credentialName, false, AuthType.Anonymous))
            {
                return ldap.Connection != null ? Tuple.Create(1, (string)null) : Tuple.Create(2, error);
            }
        }
    }
}
