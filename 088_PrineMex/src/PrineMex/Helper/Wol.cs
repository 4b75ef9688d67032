/*
 * Sends wake-on-LAN magic packets to one asset. WakeOnLan records the attempt in the scan status,
 * then reads the asset's MAC addresses joined to their IP and subnet entries. For every row with a
 * usable MAC it builds six address bytes and sends a packet first to the general broadcast, then
 * through SendWolFromIp to the broadcast and direct address of each listed IP. FillPacket expands
 * the six bytes into the full frame, and Send delivers it by UDP to one endpoint. No state is
 * shared between calls, and the port is read from configuration at most once per WakeOnLan run.
 */
using Ralvorix.Scanning;
using PrineMex.Domain.Scanning;
using PrineMex.DL.Infrastructure;
using PrineMex.Logging;
using PrineMex.Utilities.BaseClasses;
using PrineMex.Utilities.IpAddresses;
using System;
using System.Data;
using System.Net;
using System.Net.Sockets;
using System.Text.RegularExpressions;

namespace PrineMex.Helper
{
    public static class Wol
    {
        /// <summary>
        /// Wake up computers based on the Wol ports, MAC address and subnet.
        /// </summary>
        /// <param name="scanAssetId"></param>
        /// <param name="scanQueueSqlCon"></param>
        public static void WakeOnLan(int scanAssetId, IDbConnection scanQueueSqlCon, IAssetFactory assetFactory)
        {
            ScanningAsset scanningAsset = assetFactory.Create<ScanningAsset>();
            scanningAsset.ScanMethod = PrineMex.Utilities.BaseClasses.ScanMethod.LSSC;
            scanningAsset.ScanMethodDescription = "Wake On LAN";
            // The status is written before the try block, so the attempt is recorded even when the
            // lookup or sending below fails.
            AssetScanner.UpdateScanStatus(scanAssetId, scanningAsset, scanQueueSqlCon);
            try
            {
                // Zero means the port has not been read yet; the configured port is fetched on the
                // first row with a usable MAC and reused for the remaining rows.
                int wolPort = 0;
                string strMac;
                using (DataTable dt = DB.Instance.ExecuteDataset("SELECT m.Mac, n.IPAddress, n.IPSubnet, n.MACaddress FROM tblAssetMacAddress m " +
                                                                "LEFT JOIN (" +
                                                                "SELECT AssetId, IPAddress, IPSubnet, MACaddress FROM tblNetwork UNION " +
                                                                "SELECT AssetId, Ipv4,Subnetmask, Mac FROM tblLinuxNetworkDetection UNION " +
                                                                "SELECT AssetId, IPAddress, Subnet, MAC FROM tblVmwareNetwork UNION " +
                                                                "SELECT AssetID, IfIPAddress, IfMask, IfMacaddress FROM tblSNMPInfo UNION " +
                                                                "SELECT AssetID, Ipv4, Ipv4Mask, Mac FROM tblMacNetwork UNION " +
                                                                "SELECT AssetID, Ipv6, Ipv6Prefix, Mac FROM tblMacNetwork " +
                                                                ") n ON n.MACaddress = m.Mac " +
                                                                "AND m.AssetID = n.AssetID WHERE n.AssetID = @assetid",
                                                                DB.Instance.NewDBParameter("@assetid", scanningAsset.AssetID)))
                {
                    /// loop through macs
                    foreach (DataRow dr in dt.Rows)
                    {
                        // The query unions several adapter tables and yields one row per MAC and
                        // network pairing, so a MAC with several IP entries gets the general
                        // broadcast again on each of its rows.
                        strMac = dr["mac"].ToString();
                        strMac = HardwareScanners.FormatMacAddress(strMac).Replace(":", string.Empty);
                        if (!string.IsNullOrEmpty(strMac))
                        {
                            if (wolPort <= 0)
                                wolPort = ServiceStart.ScanConfig.TsysConfig.Config.WolPort;
                            // A MAC that does not reduce to 12 hex digits throws here; the
                            // exception reaches the catch below, and no later rows are processed.
                            byte[] magicPacket = BuildMagicPacket(strMac);
                            //send to BroadcastAll
                            SendWol(magicPacket, wolPort);

                            //send to calculated Broadcast, Ipaddress
                            string ipAddress = dr["IPAddress"].ToString();
                            // Both columns may hold comma-separated lists, which SendWolFromIp
                            // splits and pairs by position.
                            string ipSubnet = dr["IPSubnet"].ToString();
                            if (!string.IsNullOrWhiteSpace(ipAddress))
                                SendWolFromIp(ipAddress, ipSubnet, magicPacket, wolPort);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors are only logged, so the caller gets neither an exception nor a result.
                Logger.DBG(scanningAsset, ex, "WOL error");
            }
        }

        private static void SendWolFromIp(string ipAddress, string ipSubnet, byte[] magicPacket, int wolPort)
        {
            int count;
            IPAddress thisIpAddress;
            string[] ips = ipAddress.Split(',');
            string[] subnets = ipSubnet.Split(',');
            for (count = 0; count < ips.Length; count++)
            {
                var ip = ips[count].Trim().Trim('[', ']').Trim();
                IPAddress? IPbroadcastAddress = null;
                var subnet = count < subnets.Length ? subnets[count].Trim().Trim('[', ']').Trim() : "";
                // A broadcast is sent only when one is returned; otherwise the IP gets only the
                // direct send below.
                IPbroadcastAddress = IpTools.GetBroadcastAddress(ip, subnet);
                if (IPbroadcastAddress != null)
                {
                    SendWol(magicPacket, wolPort, IPbroadcastAddress);
                }
                //fallback in case of ipv6 or ip/subnet mismatch
                if (IPAddress.TryParse(ip, out thisIpAddress))
                {
                    //send to ipaddress if shouldn't fail
                    if (!thisIpAddress.IsIPv6LinkLocal && !thisIpAddress.IsIPv6Multicast && !thisIpAddress.IsIPv6SiteLocal && !thisIpAddress.IsIPv6Teredo)
                    {
                        // The 127 check applies only to non-IPv6 addresses; an IPv4 loopback skips
                        // the direct send, but any broadcast for it has already gone out.
                        if (thisIpAddress.AddressFamily != AddressFamily.InterNetworkV6)
                            if (thisIpAddress.GetAddressBytes()[0] == 127) ///localhost
                                continue;
                        SendWol(magicPacket, wolPort, thisIpAddress);
                    }
                }
            }
        }

        /// <summary>
        /// Sending the magic packet to the ip or broadcast id
        /// </summary>
        /// <param name="magicPacket"></param>
        /// <param name="wolPort"></param>
        /// <param name="ip"></param>
        private static void SendWol(byte[] magicPacket, int wolPort, IPAddress ip = null)
        {
            if (ip == null)
                ip = IPAddress.Broadcast;
            IPEndPoint endPoint = new IPEndPoint(ip, wolPort);
            // The full frame is rebuilt by FillPacket on every call, once per endpoint.
            Send(FillPacket(magicPacket), endPoint);
        }

        /// <summary>
        /// Convert mac-address to bytes
        /// </summary>
        /// <param name="strMac"></param>
        /// <returns></returns>
        private static byte[] BuildMagicPacket(string strMac)
        {
            int i;
            string mac;
            byte[] bytes = new byte[6];
            // Every non-hex character is removed, so "00-1A-2B-3C-4D-5E" becomes "001A2B3C4D5E".
            // If the 200 ms timeout is exceeded, a RegexMatchTimeoutException is thrown.
            mac = Regex.Replace(strMac, "[^0-9A-Fa-f]", string.Empty, RegexOptions.None, TimeSpan.FromMilliseconds(200));
            if (mac.Length != 12)
                throw new System.ArgumentException("Mac Adress must be " + 6 * 2 + " digits of 0-9, A-F, a-f characters in length.");
            for (i = 0; i < 6; i++)
            {
                // Byte i takes characters 2i and 2i+1; for example, i = 1 gives "1A", which parses
                // to 0x1A.
                var hex = new string(new[] { mac[i * 2], mac[i * 2 + 1] });
                bytes[i] = byte.Parse(hex, System.Globalization.NumberStyles.HexNumber);
            }
            return bytes;
        }

        /// <summary>
        /// Fill the ff packet format for wol
        /// </summary>
        /// <param name="strMac"></param>
        /// <returns></returns>
        private static byte[] FillPacket(byte[] strMac)
        {
            // The frame is 102 bytes: six 0xFF sync bytes followed by 16 copies of the six-byte
            // MAC, so the argument must hold at least six bytes.
            byte[] packet = new byte[6 * 17];
            for (int i = 0; i < 6; i++)
            {
                packet[i] = 0xff; ///always set ffffffffffff
            }
            //repeat mac address replicated 16x
            for (int i = 0; i < 16; i++)
            {
                for (int j = 0; j < 6; j++)
                {
                    // Copy i starts at offset 6 + 6i, and the last byte written is at 15*6 + 5 + 6
                    // = 101, the final index.
                    packet[i * 6 + j + 6] = strMac[j];
                }
            }
            return packet;
        }

        /// <summary>
        /// Send the packet through udp
        /// </summary>
        /// <param name="packet"></param>
        /// <param name="endPoint"></param>
        private static void Send(byte[] packet, System.Net.EndPoint endPoint)
        {
            // The address family comes from the endpoint, so IPv4 and IPv6 targets each get a
            // matching socket.
            using (Socket socket = new Socket(endPoint.AddressFamily, SocketType.Dgram, ProtocolType.Udp))
            {
                // A SocketException from the connect or either send is swallowed, so one
                // unreachable target does not stop the others; other exceptions reach the catch in
                // WakeOnLan.
                try
                {
                    // Connecting a UDP socket only fixes the default destination for Send; no
                    // handshake takes place.
                    socket.Connect(endPoint);
                    socket.DontFragment = false;
                    // Each endpoint receives the packet twice, first with DontFragment cleared and
                    // then with it set.
                    socket.Send(packet, 0, packet.Length, SocketFlags.None);
                    socket.DontFragment = true;
                    socket.Send(packet, 0, packet.Length, SocketFlags.None);
                }
                catch (SocketException) { }
                finally { socket.Close(); }
            }

        }

    }
}
