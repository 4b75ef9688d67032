using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Security;
using System.Threading;
using Microsoft.Extensions.DependencyInjection;
using PrineMex;
using PrineMex.Config;
using PrineMex.DL.Infrastructure;
using PrineMex.Domain.Enums;
using PrineMex.Domain.Scanning;
using PrineMex.Utilities;
using PrineMex.Utilities.BaseClasses;
using PrineMex.Utilities.Credentials;
using SnmpSharpNet;
using Xunit;

namespace Tests.Service
{
    /// <summary>
    /// Debian's snmpd on 127.0.0.1 (a free port, SNMP_AGENT_PORT) with a v2c community and a v3
    /// user (SHA authentication, AES privacy).
    /// </summary>
    public sealed class SnmpAgent : IDisposable
    {
        private readonly Process process;
        /// <summary>
        /// Each agent gets its own temporary folder for config, log and persistent files, and
        /// Dispose deletes it again.
        /// </summary>
        private readonly string folder = Path.Combine(Path.GetTempPath(), "snmpd-" + Guid.NewGuid().ToString("N"));

        public SnmpAgent()
        {
            Directory.CreateDirectory(folder);
            // The community, user, passwords, location and contact written here are the values the
            // tests below use and expect.
            File.WriteAllText(Path.Combine(folder, "snmpd.conf"), "rocommunity scanpub 127.0.0.1\ncreateUser scanv3 SHA \"authsecret1\" AES \"privsecret1\"\nrouser scanv3 priv\nsyslocation Lab rack 3\nsyscontact ops@example.test\n");
            int port;
            // Binding to port 0 lets the system choose a free UDP port; the socket is closed again
            // so snmpd can bind that port.
            using (var probe = new UdpClient(new IPEndPoint(IPAddress.Loopback, 0)))
            {
                port = ((IPEndPoint)probe.Client.LocalEndPoint).Port;
            }

            // Set on the test process itself, not only on snmpd's start info, so code running in
            // this process can read the port.
            Environment.SetEnvironmentVariable("SNMP_AGENT_PORT", port.ToString());
            // -f keeps snmpd in the foreground, so the started process is the agent that Dispose
            // kills. -C skips the default config files, so only this folder's snmpd.conf applies.
            var start = new ProcessStartInfo("/usr/sbin/snmpd", $"-f -C -c {folder}/snmpd.conf -Lf {folder}/log udp:127.0.0.1:{port}") { UseShellExecute = false };
            // Persistent files go to the temporary folder, which Dispose deletes.
            start.EnvironmentVariables["SNMP_PERSISTENT_DIR"] = folder;
            start.EnvironmentVariables["MIBS"] = string.Empty;
            process = Process.Start(start);
            // Makes up to 50 tries, each a Get with a 200 ms timeout followed by a 100 ms pause,
            // so about 15 seconds at most. The constructor returns after the last try even if no
            // answer came.
            for (int i = 0; i < 50 && new SimpleSnmp("127.0.0.1", "scanpub") { Timeout = 200 }.Get(SnmpVersion.Ver2, new Pdu { VbList = { "1.3.6.1.2.1.1.5.0" } }) == null; i++)
            {
                Thread.Sleep(100);
            }
        }

        /// <summary>
        /// Kills the agent and waits for it to end before deleting the folder, so snmpd no longer
        /// writes into it.
        /// </summary>
        public void Dispose()
        {
            process.Kill();
            process.WaitForExit();
            Directory.Delete(folder, true);
        }
    }

    public class SnmpTests : IClassFixture<SnmpAgent>
    {
        /// <summary>
        /// A minimal v3 user. Digest and protocol can be set, so a test can match the agent's SHA
        /// and AES setup or miss it.
        /// </summary>
        private sealed class Credential : ISnmpV3Credential
        {
            public Credential(string user, string password, string privacyPassword = null)
            {
                Username = user;
                // Secure turns a null privacy password into an empty SecureString, so the property
                // is never null.
                Password = Secure(password);
                PrivacyPassword = Secure(privacyPassword);
            }

            public int Id => 1;
            public CredentialFamily Family => CredentialFamily.Snmp;
            public CredentialType Type => CredentialType.SNMP;
            public string DisplayName => Username;
            public string Username { get; }
            public SecureString Password { get; }
            public SecureString PrivacyPassword { get; }
            public AuthenticationDigests AuthenticationDigest { get; set; }
            public PrivacyProtocols PrivacyProtocol { get; set; }
            public string Context => string.Empty;
        }

        /// <summary>A community: an SNMP credential that is not an SNMPv3 one.</summary>
        private sealed class Community : ICredential
        {
            public Community(string community)
            {
                Password = Secure(community);
            }

            public int Id => 2;
            public CredentialFamily Family => CredentialFamily.Snmp;
            public CredentialType Type => CredentialType.SNMP;
            public string DisplayName => "community";
            public string Username => string.Empty;
            public SecureString Password { get; }
        }

        /// <summary>
        /// Copies the text into a SecureString one character at a time; null gives an empty one.
        /// </summary>
        private static SecureString Secure(string text)
        {
            var secure = new SecureString();
            foreach (char c in text ?? string.Empty)
            {
                secure.AppendChar(c);
            }

            return secure;
        }

        /// <summary>
        /// The scanner fills in the asset it is given, so the same object is returned for the
        /// checks.
        /// </summary>
        private static ScanningAsset Scan(ServiceProvider provider, params ICredential[] credentials)
        {
            var asset = new ScanningAsset { IpAddress = "127.0.0.1" };
            provider.GetRequiredService<ICredentialScanner>().ScanSnmp(asset, credentials, null, null, true, false);
            return asset;
        }

        private static void AssertSystemGroup(ScanningAsset asset)
        {
            // Checks the values snmpd reports from its config file and host: the description, a
            // name equal to this host's name, the contact, the location and the agent's fixed
            // object id.
            Assert.Empty(asset.AssetErrors);
            Assert.True(asset.SNMP);
            Assert.StartsWith("Linux", asset.SnmpInfo.Description);
            Assert.Equal(Dns.GetHostName(), asset.SnmpInfo.Name);
            Assert.Equal("ops@example.test", asset.SnmpInfo.Contact);
            Assert.Equal("Lab rack 3", asset.SnmpInfo.Location);
            Assert.Equal("1.3.6.1.4.1.8072.3.2.10", asset.ObjectID);
            Assert.False(asset.IsWindowsSnmp);
        }

        [Fact]
        public void ScanSnmpReadsTheSystemGroupWithAV2cCommunity()
        {
            using (ServiceProvider provider = ServiceRegistration.Build(ServiceRegistration.Create()))
            {
                var community = new Community("scanpub");
                ScanningAsset asset = Scan(provider, community);

                AssertSystemGroup(asset);
                // The scanner must record the very credential object it succeeded with, and only
                // that one.
                Assert.Same(community, Assert.Single(asset.CredentialsUsed));
            }
        }

        [Fact]
        public void ScanSnmpReadsTheSystemGroupWithAnSnmpV3UserWithAuthenticationAndPrivacy()
        {
            using (ServiceProvider provider = ServiceRegistration.Build(ServiceRegistration.Create()))
            {
                // SHA1 and AES128 match the createUser line of the agent's config.
                var user = new Credential("scanv3", "authsecret1", "privsecret1") { AuthenticationDigest = AuthenticationDigests.SHA1, PrivacyProtocol = PrivacyProtocols.AES128 };
                ScanningAsset asset = Scan(provider, user);

                AssertSystemGroup(asset);
                Assert.Same(user, Assert.Single(asset.CredentialsUsed));
            }
        }

        /// <summary>
        /// An SNMPv3 credential that the web console stores (type 3, its encryption key in Password2) and maps
        /// to the address reaches the SNMP scan as v3.
        /// </summary>
        [Fact]
        public void AStoredSnmpV3CredentialOfTheAddressAsksTheAgentAsV3()
        {
            using (ServiceProvider provider = ServiceRegistration.Build(ServiceRegistration.Create()))
            {
                // Needs a database, because the credential and its mapping are read back from it
                // rather than passed in directly.
                ScanConfiguration config = ServiceDatabase.Start(provider);
                // The numeric type, digest and protocol codes are the stored form, and the privacy
                // password goes into Password2.
                DB.Instance.ExecuteNonQuery("INSERT INTO tsysCredentials (Credname, Credtype, Username, Password, Password2, AuthenticationDigest, PrivacyProtocol) VALUES ('lab v3', 3, 'scanv3', 'authsecret1', 'privsecret1', 2, 2)");
                DB.Instance.ExecuteNonQuery("INSERT INTO tsysCredentialMappings (MappingType, Target, CredID) SELECT 4, '127.0.0.1', CredID FROM tsysCredentials WHERE Credname = 'lab v3'");
                using (IDbConnection connection = DB.Instance.NewDbConnection())
                {
                    // Reads the credentials and mappings into the manager after the inserts above.
                    config.CredentialManager.Load(connection, DB.Instance);
                }

                ScanningAsset asset = Scan(provider, config.CredentialManager.GetAllCredentialsForIp("127.0.0.1", PrineMex.Logging.LogSection.SNMP, null).Get(CredentialFamily.Snmp).ToArray());

                AssertSystemGroup(asset);
                // The stored row must come out as an ISnmpV3Credential, which shows the scan asked
                // as v3.
                Assert.IsAssignableFrom<ISnmpV3Credential>(Assert.Single(asset.CredentialsUsed));
            }
        }

        /// <summary>
        /// A wrong community gets no answer, a wrong v3 password a report: the asset gets the SNMP
        /// error and no SNMP data.
        /// </summary>
        [Fact]
        public void ScanSnmpWithAWrongCommunityAndAWrongV3PasswordGivesTheSnmpError()
        {
            using (ServiceProvider provider = ServiceRegistration.Build(ServiceRegistration.Create()))
            {
                // The community gets no answer and the v3 user fails on its password, so no
                // credential works.
                ScanningAsset asset = Scan(provider, new Community("wrong"), new Credential("scanv3", "wrongsecret", "privsecret1") { AuthenticationDigest = AuthenticationDigests.SHA1, PrivacyProtocol = PrivacyProtocols.AES128 });

                // Both failures end in one SNMP error with the fixed message, not one error for
                // each credential.
                AssetError error = Assert.Single(asset.AssetErrors);
                Assert.Equal(AssetErrorType.SNMP, error.Errortype);
                Assert.Equal(PrineMex.Domain.Constants.SnmpErrorMessage, error.ErrorText);
                Assert.Null(asset.SnmpInfo);
                Assert.Null(asset.SnmpInterfaceInfo);
                // Both credentials were tried even though neither worked.
                Assert.Equal(2, asset.CredentialsTried.Count);
            }
        }

        /// <summary>
        /// The interfaces table that the SNMP scan reads is stored with a rescan of the device
        /// (tblSNMPInfo): the loopback with its address and mask.
        /// </summary>
        [Fact]
        public void TheInterfacesOfTheSnmpScanAreStoredWithTheDevice()
        {
            using (ServiceProvider provider = ServiceRegistration.Build(ServiceRegistration.Create()))
            {
                // The static ServiceStart.ScanConfig is set to the same configuration the rest of
                // the test uses.
                ScanConfiguration config = ServiceStart.ScanConfig = ServiceDatabase.Start(provider);
                config.SiteId = "1";
                // scan01 is the ThisServer that ServiceDatabase.Start set, so the server cache can
                // find this server's row.
                DB.Instance.ExecuteNonQuery("INSERT INTO tsysASServers (Servername) VALUES ('scan01')");
                // The device row exists before the scan; the asset gets the same AssetUnique
                // below, so the update matches this row.
                DB.Instance.ExecuteNonQuery("INSERT INTO tblAssets (AssetUnique, AssetName, Assettype, IPAddress) VALUES ('127.0.0.1\\snmp', 'switch', 6, '127.0.0.1')");
                // Adds one custom row for each row in tblAssets, which here is only the one
                // device.
                DB.Instance.ExecuteNonQuery("INSERT INTO tblAssetCustom (AssetID) SELECT AssetID FROM tblAssets");
                ScanningAsset asset = Scan(provider, new Community("scanpub"));
                // The scan itself sets only the address and SNMP data, so the identity fields are
                // set here to match the stored row.
                asset.AssetUnique = "127.0.0.1\\snmp";
                asset.AssetName = "switch";
                asset.AssetType = AssetTypes.Network;

                using (IDbConnection connection = DB.Instance.NewDbConnection())
                {
                    DB.Instance.OpenConn(connection);
                    // Refreshes the server cache so it holds the scan01 row inserted above.
                    config.TsysAsServersCache.Update(connection);
                    // Passes an empty change-source dictionary; the test needs only a non-null
                    // result and the stored interfaces.
                    Assert.NotNull(IpScanner.UpdateAsset(asset, connection, provider.GetRequiredService<IDateTimeService>(), false, false, new Dictionary<AssetField, AssetChangeSource>()));
                    DataTable rows = DB.Instance.ExecuteDataset(connection, "SELECT IfIndex, IfDescription, IfIPAddress, IfMask, IfType FROM tblSNMPInfo");

                    // Each interface the scan read must be stored as one row, and the loopback row
                    // must keep its address, mask and type.
                    Assert.Equal(asset.SnmpInterfaceInfo.Count, rows.Rows.Count);
                    DataRow loopback = rows.Rows.Cast<DataRow>().Single(row => (string)row["IfDescription"] == "lo");
                    Assert.Equal("127.0.0.1", loopback["IfIPAddress"]);
                    Assert.Equal("255.0.0.0", loopback["IfMask"]);
                    Assert.Equal(24, Convert.ToInt32(loopback["IfType"]));
                }
            }
        }
    }
}
