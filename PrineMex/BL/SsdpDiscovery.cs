/*
 * The SSDP (UPnP) discovery of the network: DiscoverOnce sends one M-SEARCH to the SSDP group and
 * keeps the answering devices by address; the IP scan then reads a device's description from what
 * was found (CheckSsdp), or from the answer of a search sent to it alone (GetAssetInfo through
 * SsdpProbe). The group address is the appSetting SsdpDiscoveryAddress (the SSDP multicast group
 * where it is not set).
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Configuration;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Xml.Linq;
using PrineMex.Domain;
using PrineMex.Domain.Scanning;
using PrineMex.IBL;
using PrineMex.Logging;
using PrineMex.Utilities.BaseClasses;
using PrineMex.Utilities.IpScanning;

namespace PrineMex.BL
{
    public class SsdpDiscovery : ISsdpDiscovery
    {
        private const string SearchRequest = "M-SEARCH * HTTP/1.1\r\nHost: {0}:1900\r\nST: upnp:rootdevice\r\nMan: \"ssdp:discover\"\r\nMX: 3\r\n\r\n";
        private readonly ConcurrentDictionary<string, SsdpDevice> devices = new ConcurrentDictionary<string, SsdpDevice>();
        private readonly ManualResetEventSlim firstRunDone = new ManualResetEventSlim(false);
        private bool firstSsdpRun = true;

        /// <summary>
        /// True until the first discovery pass has ended; the IP scans wait for it (two minutes at most).
        /// </summary>
        public bool FirstSsdpRun
        {
            get => this.firstSsdpRun;
            set
            {
                this.firstSsdpRun = value;
                if (value)
                {
                    this.firstRunDone.Reset();
                }
                else
                {
                    this.firstRunDone.Set();
                }
            }
        }

        public void WaitForFirstDiscovery()
        {
            this.firstRunDone.Wait(TimeSpan.FromMinutes(2));
        }

        public void DiscoverOnce(int timeoutSeconds)
        {
            string group = ConfigurationManager.AppSettings["SsdpDiscoveryAddress"] ?? "239.255.255.250";
            using (var client = new UdpClient(0))
            {
                byte[] request = Encoding.ASCII.GetBytes(string.Format(SearchRequest, group));
                client.Send(request, request.Length, group, 1900);
                DateTime end = DateTime.UtcNow.AddSeconds(timeoutSeconds);
                while (DateTime.UtcNow < end)
                {
                    client.Client.ReceiveTimeout = Math.Max(1, (int)(end - DateTime.UtcNow).TotalMilliseconds);
                    var from = new IPEndPoint(IPAddress.Any, 0);
                    byte[] answer;
                    try
                    {
                        answer = client.Receive(ref from);
                    }
                    catch (SocketException)
                    {
                        break;
                    }

                    this.Add(from.Address.ToString(), Encoding.UTF8.GetString(answer));
                }
            }

            Logger.LogSection(LogSection.IPScan, LogLevel.Debug, "SSDP discovery found " + this.devices.Count + " devices");
        }

        /// <summary>
        /// Reads the description of the asset's address where the discovery found the device.
        /// </summary>
        public void CheckSsdp(IScanningAsset asset)
        {
            if (this.devices.TryGetValue(asset.IpAddress, out var device))
            {
                this.GetAssetInfo(asset, device);
            }
        }

        /// <summary>
        /// Reads the description document of each root device and takes the asset's UPnP data, maker,
        /// model and serial number (where still empty) from it.
        /// </summary>
        public void GetAssetInfo(IScanningAsset asset, SsdpDevice device)
        {
            foreach (var subdevice in device.Subdevices.Values.Where(s => !string.IsNullOrEmpty(s.Location)))
            {
                subdevice.XmlDetailString = HttpUtils.DownloadString(subdevice.Location);
                if (string.IsNullOrEmpty(subdevice.XmlDetailString))
                {
                    continue;
                }

                XElement root;
                try
                {
                    root = XDocument.Parse(subdevice.XmlDetailString).Root;
                }
                catch (System.Xml.XmlException ex)
                {
                    Logger.LogSection(LogSection.IPScan, LogLevel.Trace, asset, "UPnP description at " + subdevice.Location + " is no XML: " + ex.Message);
                    continue;
                }

                XElement rootDevice = root?.Elements().FirstOrDefault(e => e.Name.LocalName == "device");
                string Value(string name) => rootDevice?.Elements().FirstOrDefault(e => e.Name.LocalName == name)?.Value.Trim() ?? string.Empty;
                var info = new UpnpInfo
                {
                    Location = subdevice.Location,
                    Server = device.Server,
                    DeviceType = Value("deviceType"),
                    FriendlyName = Value("friendlyName"),
                    Manufacturer = Value("manufacturer"),
                    ModelName = Value("modelName"),
                    ModelNumber = Value("modelNumber"),
                    ModelDescription = Value("modelDescription"),
                    SerialNumber = Value("serialNumber"),
                    PresentationUrl = Value("presentationURL")
                };
                asset.UpnpInfo = info;
                asset.Manufacturer = string.IsNullOrWhiteSpace(asset.Manufacturer) ? info.Manufacturer : asset.Manufacturer;
                asset.Model = string.IsNullOrWhiteSpace(asset.Model) ? info.ModelName : asset.Model;
                asset.SerialNumber = string.IsNullOrWhiteSpace(asset.SerialNumber) ? info.SerialNumber : asset.SerialNumber;
                if (info.DeviceType.IndexOf(":Printer:", StringComparison.OrdinalIgnoreCase) >= 0)
                {
                    asset.IsPrinter = true;
                    asset.AssetType = AssetTypes.Printer;
                }
            }
        }

        /// <summary>
        /// Keeps an answer ("HTTP/1.1 200 OK" and its headers) under the address that sent it.
        /// </summary>
        private void Add(string address, string answer)
        {
            var headers = answer.Split(new[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries).Skip(1)
                .Where(line => line.Contains(':'))
                .GroupBy(line => line.Substring(0, line.IndexOf(':')).Trim().ToUpperInvariant())
                .ToDictionary(g => g.Key, g => g.First().Substring(g.First().IndexOf(':') + 1).Trim());
            if (!headers.TryGetValue("LOCATION", out var location))
            {
                return;
            }

            var device = this.devices.GetOrAdd(address, a => new SsdpDevice { IpAddress = a });
            device.Server = headers.TryGetValue("SERVER", out var server) ? server : device.Server;
            device.Subdevices[location] = new SsdpSubDevice { Headers = headers, Location = location };
        }
    }
}
