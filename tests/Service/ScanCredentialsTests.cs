/*
 * Seeds three credentials, one IP scan range, and credential mappings to the range, to a single
 * address and to a domain. It then refreshes ScanConfiguration so that its CredentialManager loads
 * them. The test checks the credentials for an address inside the range, for one outside it, and
 * for the domain.
 */
using System.Data;
using System.Linq;
using Microsoft.Extensions.DependencyInjection;
using PrineMex;
using PrineMex.Config;
using PrineMex.DL.Infrastructure;
using PrineMex.Logging;
using PrineMex.Utilities.DateSources;
using PrineMex.Utilities.Credentials;
using Xunit;

namespace Tests.Service
{
    /// <summary>The credentials that the web console maps to targets, as the configuration's refresh hands them to the scans.</summary>
    public class ScanCredentialsTests
    {
        [Fact]
        public void AnAddressGetsItsOwnCredentialsThenThoseOfItsRangeAndADomainItsOwn()
        {
            using (ServiceProvider provider = ServiceRegistration.Build(ServiceRegistration.Create()))
            {
                ScanConfiguration config = ServiceDatabase.Start(provider);
                DB.Instance.ExecuteNonQuery("INSERT INTO tsysCredentials (Credname, Credtype, Username, Password) VALUES ('lab ssh', 4, 'root', 'pw1')");
                DB.Instance.ExecuteNonQuery("INSERT INTO tsysCredentials (Credname, Credtype, Username, Password) VALUES ('lab windows', 1, 'LAB\\scan', 'pw2')");
                DB.Instance.ExecuteNonQuery("INSERT INTO tsysCredentials (Credname, Credtype, Username, Password, ApiURL) VALUES ('lab aws', 11, 'key', 'pw3', '')");
                DB.Instance.ExecuteNonQuery("INSERT INTO tsysIPScanRanges (Servername, Ipstart, Ipend) VALUES ('scan01', '10.64.0.1', '10.64.0.254')");
                using (IDbConnection connection = DB.Instance.NewDbConnection())
                {
                    object ssh = DB.Instance.ExecuteScalar(connection, "SELECT CredID FROM tsysCredentials WHERE Credname = 'lab ssh'");
                    object windows = DB.Instance.ExecuteScalar(connection, "SELECT CredID FROM tsysCredentials WHERE Credname = 'lab windows'");
                    object aws = DB.Instance.ExecuteScalar(connection, "SELECT CredID FROM tsysCredentials WHERE Credname = 'lab aws'");
                    // The generated ids are read back so the mappings can refer to them; the range
                    // mapping stores the range's id as its text Target.
                    object range = DB.Instance.ExecuteScalar(connection, "SELECT IprangeID FROM tsysIPScanRanges WHERE Ipstart = '10.64.0.1'");
                    DB.Instance.ExecuteNonQuery("INSERT INTO tsysCredentialMappings (MappingType, Target, CredID, Priority) VALUES (5, '" + range + "', " + windows + ", 0)");
                    DB.Instance.ExecuteNonQuery("INSERT INTO tsysCredentialMappings (MappingType, Target, CredID, Priority) VALUES (4, '10.64.0.5', " + aws + ", 0)");
                    // Two credentials map to the same address at priorities 0 and 1; only the SSH
                    // one is expected in the Device family.
                    DB.Instance.ExecuteNonQuery("INSERT INTO tsysCredentialMappings (MappingType, Target, CredID, Priority) VALUES (4, '10.64.0.5', " + ssh + ", 1)");
                    DB.Instance.ExecuteNonQuery("INSERT INTO tsysCredentialMappings (MappingType, Target, CredID, Priority) VALUES (1, 'LAB', " + windows + ", 0)");

                    // The mappings reach CredentialManager only through this refresh; rows
                    // inserted after it would not be seen.
                    config.Refresh(connection, DB.Instance, new DateTimeService());
                }

                var forAddress = config.CredentialManager.GetAllCredentialsForIp("10.64.0.5", LogSection.Main, null);
                // The address's own mapping supplies its Device credential, while its Windows
                // credential comes from the range.
                Assert.Equal(new[] { "lab ssh" }, forAddress.Get(CredentialFamily.Device).Select(c => c.DisplayName));
                Assert.Equal(new[] { "lab windows" }, forAddress.Get(CredentialFamily.Windows).Select(c => c.DisplayName));
                Assert.Equal("root", forAddress.Get(CredentialType.SSH).Single().Username);
                Assert.Empty(config.CredentialManager.GetAllCredentialsForIp("10.65.0.5", LogSection.Main, null).Get(CredentialFamily.Windows));
                // The mapping was stored as "LAB" and the lookup uses "lab", so the domain match
                // ignores case.
                Assert.Equal("lab windows", config.CredentialManager.GetAllCredentialsForDomain("lab").Get(CredentialFamily.Windows).Single().DisplayName);
            }
        }
    }
}
