/*
 * Written from the IP scan's calls; the given CitrixScanning (088) stays out of the build until its
 * pool manager and XenServer API client are written. ScanXenserver can't reach the XenServer
 * management API (no client in this build): it records the Citrix credentials as tried and logs
 * it. SetPoolLastTried stamps the stored pool of the address as tried now (tblCitrixPool).
 */
using Ralvorix.EF.Toolkit;
using PrineMex.Domain.Scanning;
using PrineMex.IBL;
using PrineMex.Logging;
using PrineMex.Utilities.Credentials;
using PrineMex.Utilities.Data;

namespace PrineMex.BL.Citrix
{
    public class CitrixPoolScanning : ICitrixScanning
    {
        private readonly IDB db;

        public CitrixPoolScanning(IDB db)
        {
            this.db = db;
        }

        public void ScanXenserver(IScanningAsset myDevice, KeyRing credentials)
        {
            foreach (var credential in credentials.Get(CredentialFamily.Device))
            {
                if (credential.Type == CredentialType.Citrix)
                {
                    myDevice.CredentialsTried.Add(credential);
                }
            }

            Logger.LogSection(LogSection.IPScan, LogLevel.Trace, myDevice, "Xen Management API scan not possible: no XenServer API client in this build");
        }

        public void SetPoolLastTried(string ipAddress, IDbContext dbContext)
        {
            db.ExecuteNonQuery(dbContext.Connection, "UPDATE tblCitrixPool SET LastTried = GETDATE() WHERE IPAddress = @ip", db.NewDBParameter("@ip", ipAddress ?? string.Empty));
        }
    }
}
