/*
 * The network interfaces of this scanning server that the asset radar listens on
 * (tsysAssetRadarInterfaces): the start keeps this server's rows in step with the IPv4 interfaces
 * that are up.
 */
using System.Data;
using System.Linq;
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
            lock (scanConfig.LockLocalIpAddresses)
            {
                // The row of an interface that is still there stays, with the Enabled that the web console's asset radar sets.
                var addresses = scanConfig.LocalIpAddresses.ToList();
                DB.Instance.ExecuteNonQuery(connection, "DELETE FROM tsysAssetRadarInterfaces WHERE Servername = @servername" + string.Concat(addresses.Select((address, i) => " AND IpAddress <> @ip" + i)),
                    new[] { DB.Instance.NewDBParameter("@servername", scanConfig.ThisServer) }.Concat(addresses.Select((address, i) => DB.Instance.NewDBParameter("@ip" + i, address.Ipv4Address.ToString()))).ToArray());
                foreach (Ipv4AndMask address in addresses)
                {
                    IDbDataParameter[] Parameters() => new[] { DB.Instance.NewDBParameter("@servername", scanConfig.ThisServer), DB.Instance.NewDBParameter("@ipaddress", address.Ipv4Address.ToString()),
                        DB.Instance.NewDBParameter("@subnetmask", address.SubnetMask.ToString()) };
                    if (DB.Instance.ExecuteNonQuery(connection, "UPDATE tsysAssetRadarInterfaces SET SubnetMask = @subnetmask WHERE Servername = @servername AND IpAddress = @ipaddress", Parameters()) == 0)
                        DB.Instance.ExecuteNonQuery(connection, "INSERT INTO tsysAssetRadarInterfaces (Servername, IpAddress, SubnetMask) VALUES (@servername, @ipaddress, @subnetmask)", Parameters());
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
