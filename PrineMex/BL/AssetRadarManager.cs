/*
 * The network interfaces of this scanning server that the asset radar listens on
 * (tsysAssetRadarInterfaces): the start replaces this server's rows with the IPv4 interfaces that
 * are up.
 */
using System.Data;
using PrineMex.BL;
using PrineMex.DL.Infrastructure;
using PrineMex.Domain;
using PrineMex.IBL;

namespace PrineMex.BL
{
    public class AssetRadarManager : IAssetRadarManager
    {
        private readonly IScanConfig scanConfig;

        public AssetRadarManager(IScanConfig scanConfig)
        {
            this.scanConfig = scanConfig;
        }

        public void SyncInterfaces(IDbConnection connection, bool isNewInstall)
        {
            DB.Instance.ExecuteNonQuery(connection, "DELETE FROM tsysAssetRadarInterfaces WHERE Servername = @servername", DB.Instance.NewDBParameter("@servername", scanConfig.ThisServer));

            lock (scanConfig.LockLocalIpAddresses)
            {
                foreach (Ipv4AndMask address in scanConfig.LocalIpAddresses)
                {
                    DB.Instance.ExecuteNonQuery(connection, "INSERT INTO tsysAssetRadarInterfaces (Servername, IpAddress, SubnetMask) VALUES (@servername, @ipaddress, @subnetmask)",
                        DB.Instance.NewDBParameter("@servername", scanConfig.ThisServer), DB.Instance.NewDBParameter("@ipaddress", address.Ipv4Address.ToString()),
                        DB.Instance.NewDBParameter("@subnetmask", address.SubnetMask.ToString()));
                }
            }
        }

        public void CleanOlderDevices(int maxDays, string serverName, Ralvorix.EF.Toolkit.IDbContext context)
        {
            DB.Instance.ExecuteNonQuery(context.Connection, "DELETE FROM tblAssetRadarDevice WHERE Servername = @servername AND LastSeen < DATEADD(day, @days, GETDATE())",
                DB.Instance.NewDBParameter("@servername", serverName), DB.Instance.NewDBParameter("@days", -maxDays));
        }
    }
}
