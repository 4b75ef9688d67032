using System;
using System.Data;
using System.Net;
using System.Net.Sockets;
using System.Text;
using PrineMex.BL;
using PrineMex.DL.Infrastructure;
using PrineMex.Utilities.Data;
using PrineMex.Domain;
using PrineMex.Domain.Scanning;
using PrineMex.Logging;
using PrineMex.Utilities.Credentials;
using PrineMex.Utilities.IpScanning;

namespace PrineMex.Utilities.BaseClasses
{
    public static partial class HardwareScanners
    {
        /// <summary>
        /// The MAC address of a host on a subnet of this machine (see SendArp); notFound when ARP had none.
        /// </summary>
        public static string GetRemoteArpMac(IPAddress ipAddress, out bool notFound, int tries, bool cacheOnly)
        {
            return SendArp(ipAddress, out notFound, tries, cacheOnly);
        }

        /// <summary>
        /// The maker of a network card by the vendor part of its MAC (see GetManufacturerFromMac).
        /// </summary>
        public static string GetManufacturerByMacAddress(string mac, IScanConfig config)
        {
            return GetManufacturerFromMac(mac, config);
        }

        /// <summary>
        /// Types a device by its SNMP object ID where tsysOIDLookup lists it; sets maker and model
        /// where they are still empty.
        /// </summary>
        public static void FingerprintObjectId(string objectId, IScanningAsset asset)
        {
            var row = ServiceStart.ScanConfig.TsysOidLookup.GetData(objectId?.Trim());
            if (row == null)
            {
                return;
            }

            asset.AssetType = row.ItemType;
            if (string.IsNullOrWhiteSpace(asset.Manufacturer) && !string.IsNullOrWhiteSpace(row.Manufacturer))
            {
                asset.Manufacturer = row.Manufacturer;
            }

            if (string.IsNullOrWhiteSpace(asset.Model) && !string.IsNullOrWhiteSpace(row.Model))
            {
                asset.Model = row.Model;
            }
        }

        /// <summary>
        /// Whether the device is a Windows computer that a scan already stored under its address:
        /// then its domain, name and key are taken over so that it is queued under them.
        /// </summary>
        public static bool DetectWindows(IScanningAsset asset, IDbConnection connection, IScanConfig config, IDB db)
        {
            db.OpenConn(connection);
            using (DataTable table = db.ExecuteDataset(connection, "SELECT AssetUnique, Domain, AssetName FROM tblAssets WHERE IPAddress = @ip AND Assettype = @windows",
                       db.NewDBParameter("@ip", asset.IpAddress), db.NewDBParameter("@windows", (int)AssetTypes.Windows)))
            {
                db.CloseConn(connection);
                if (table.Rows.Count == 0)
                {
                    return false;
                }

                asset.AssetUnique = Utils.FixDbNull<string>(table.Rows[0]["AssetUnique"]);
                asset.Domain = Utils.FixDbNull<string>(table.Rows[0]["Domain"]) ?? string.Empty;
                asset.AssetName = Utils.FixDbNull<string>(table.Rows[0]["AssetName"]);
                Logger.LogSection(LogSection.IPScanWindows, LogLevel.Trace, asset, "Known Windows asset at this address: " + asset.AssetUnique);
                return true;
            }
        }

        /// <summary>
        /// The NetBIOS computer name and domain that the host's SMB server names (see
        /// SmbOsDetector.GetHostDetails); the version stays unknown (0).
        /// </summary>
        public static void GetNetBiosInfo(IScanningAsset asset)
        {
            var details = SmbOsDetector.GetHostDetails(IPAddress.Parse(asset.IpAddress));
            if (details.TryGetValue("ComputerName", out var name))
            {
                asset.NetbiosName = name;
                asset.AssetName = name;
            }

            if (details.TryGetValue("Domain", out var domain))
            {
                asset.NetbiosDomain = domain;
                asset.Domain = domain;
            }
        }

        /// <summary>
        /// The identification line that an SSH server sends first ("SSH-2.0-OpenSSH_9.2p1 ..."),
        /// kept in SSHServer; empty when none comes within 3 seconds.
        /// </summary>
        public static void ReadSshBanner(IScanningAsset asset, int port)
        {
            try
            {
                using (var client = new TcpClient())
                {
                    if (!client.ConnectAsync(asset.IpAddress, port).Wait(3000))
                    {
                        return;
                    }

                    var stream = client.GetStream();
                    stream.ReadTimeout = 3000;
                    var buffer = new byte[512];
                    int read = stream.Read(buffer, 0, buffer.Length);
                    string banner = Encoding.ASCII.GetString(buffer, 0, read);
                    int end = banner.IndexOfAny(new[] { '\r', '\n' });
                    asset.SSHServer = (end >= 0 ? banner.Substring(0, end) : banner).Trim();
                }
            }
            catch (Exception ex) when (ex is SocketException || ex is System.IO.IOException || ex is AggregateException)
            {
                Logger.LogSection(LogSection.Ssh, LogLevel.Trace, "SSH banner of " + asset.IpAddress + " failed: " + ex.Message);
            }
        }

        /// <summary>
        /// The credentialed SSH scan. A server that sent a banner counts as SSH; the login with the
        /// SSH credentials of the address needs an SSH client, which this build has not got: each
        /// credential is recorded as tried, none as working.
        /// </summary>
        public static void ScanSshDevice(ScanningAsset asset, IDbConnection connection, CredentialManager credentialManager)
        {
            asset.SSH = !string.IsNullOrWhiteSpace(asset.SSHServer);
            foreach (var credential in asset.Credentials.Get(CredentialFamily.Device))
            {
                asset.CredentialsTried.Add(credential);
            }
        }

        /// <summary>
        /// The ESXi host API scan. The VMware API client is not in this build: it answers with an error.
        /// </summary>
        public static void ScanEsxi(IScanningAsset asset, ICredential credential, out Exception error)
        {
            error = new NotSupportedException("No VMware API client in this build");
        }

        /// <summary>
        /// The vCenter API scan. The VMware API client is not in this build: it answers with an error.
        /// </summary>
        public static void ScanVCenter(IScanningAsset asset, ICredential credential, out Exception error)
        {
            error = new NotSupportedException("No VMware API client in this build");
        }
    }
}
