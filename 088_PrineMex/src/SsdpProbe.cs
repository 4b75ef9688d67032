/*
 * Sends one UPnP discovery probe to a single address and port (1900 unless given) and turns the
 * reply into an SsdpDevice for the asset. Probe first clears the state left by any earlier call,
 * sends the fixed request through ProbeDefinition and parses the reply's header lines. It then
 * rewrites the advertised location to point at the probed address, hands the device to the
 * ISsdpDiscovery and records an HttpData entry. The getters expose what the last Probe call
 * collected. Any exception during a probe is logged and reported as false.
 */
using System;
using System.Collections.Generic;
using System.Text;
using PrineMex.IpScanning.Protocols.Portprobe;
using PrineMex.Domain;
using PrineMex.Domain.Scanning;
using PrineMex.IBL;
using PrineMex.Logging;
using PrineMex.Utilities.BaseClasses;
using PrineMex.Utilities.IpScanning;
using PrineMex.Utilities.Strings;

internal sealed class SsdpProbe
{
    private readonly string address;
    private readonly int port;
    /// <summary>
    /// Appended after the address and port to build the ProbeDefinition text; it is used as is.
    /// </summary>
    private readonly string searchRequest = "UDP UPNP 4d2d534541524348202a20485454502f312e310d0a486f73743a3233392e3235352e3235352e3235303a313930300d0a53543a75706e703a726f6f746465766963650d0a4d616e3a22737364703a646973636f766572220d0a4d583a330d0a0d0a";
    private Dictionary<string, string> headers = new();
    private string location;
    private string server;
    private string xmlDetail = string.Empty;

    public SsdpProbe(string address, int port = 1900)
    {
        this.port = port;
        this.address = address;
    }

    public Dictionary<string, string> GetHeaders()
    {
        return headers;
    }

    public void SetHeaders(Dictionary<string, string> value)
    {
        headers = value;
    }

    public string GetLocation()
    {
        return location;
    }

    public void SetLocation(string value)
    {
        location = value;
    }

    public string GetServer()
    {
        return server;
    }

    public void SetServer(string value)
    {
        server = value;
    }

    public string GetXmlDetail()
    {
        return xmlDetail;
    }

    public void SetXmlDetail(string value)
    {
        xmlDetail = value;
    }

    public string HeadersToString()
    {
        StringBuilder stringBuilder = new();

        foreach (KeyValuePair<string, string> item in GetHeaders())
        {
            _ = stringBuilder.AppendLine($"{item.Key} : {item.Value}");
        }

        return stringBuilder.ToString();
    }

    public bool Probe(IScanningAsset p_ip_asset_info, ISsdpDiscovery p_ssdp_discovery)
    {
        SetLocation(string.Empty);
        SetXmlDetail(string.Empty);
        SetServer(string.Empty);
        GetHeaders().Clear();

        try
        {
            ProbeDefinition probeDefinition = new(address + " " + port + " " + searchRequest);
            string p_result = probeDefinition.Probe(ProbeDefinition.OutputType.Utf8String);
            if (string.IsNullOrEmpty(p_result))
            {
                return false;
            }

            SsdpDevice ssdp_device;

            // The first line of the reply is the status line and is skipped. Each further line is
            // split at its first colon only, so values that hold colons stay whole:
            // "Cache-Control: max-age=1800" gives key "CACHE-CONTROL" and value "max-age=1800". A
            // repeated header name or a line without a colon throws, which the catch turns into
            // false.
            int lineCounter = 0;
            foreach (string line in p_result.Split(new[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries))
            {
                lineCounter++;
                if (lineCounter <= 1)
                {
                    continue;
                }

                string[] lineData = line.Split(new[] { ':' }, 2);
                GetHeaders().Add(lineData[0].ToUpperInvariant(), lineData[1].Trim());
            }

            if (GetHeaders().ContainsKey("SERVER"))
            {
                SetServer(GetHeaders()["SERVER"]);
            }

            // Without a LOCATION header the probe counts as failed, even though the headers and
            // server were already stored.
            if (!GetHeaders().ContainsKey("LOCATION"))
            {
                return false;
            }

            {
                string[] locationParts = GetHeaders()["LOCATION"].Split(new[] { ':' }, 3);
                if (locationParts.Length == 1)
                {
                    GetHeaders()["LOCATION"] = "http://" + address;
                }

                SetLocation(locationParts[0] + "://" + address + ":" + locationParts[2]);
                ssdp_device = new SsdpDevice
                {
                    IpAddress = address,
                    Server = GetServer()
                };
                SsdpSubDevice subdevice = new()
                {
                    Headers = GetHeaders(),
                    Location = GetLocation()
                };
                // The single subdevice is keyed by the device's IP address. That is why
                // XmlDetailString is read back under address once GetAssetInfo has been given the
                // device.
                ssdp_device.Subdevices.Add(ssdp_device.IpAddress, subdevice);

                p_ssdp_discovery.GetAssetInfo(p_ip_asset_info, ssdp_device);
                SetXmlDetail(ssdp_device.Subdevices[address].XmlDetailString);

                p_ip_asset_info.HttpData.Add(new HttpInfo
                {
                    Port = GetLocation().GetPortFromUrl(),
                    HttpProtocol = GetLocation().StartsWith("https://", StringComparison.InvariantCultureIgnoreCase) ? HttpProtocol.Https : HttpProtocol.Http,
                    HttpServer = GetServer()
                });
            }
        }
        catch (Exception ex)
        {
            Logger.DBG(ex, "Error during query upnp");
            return false;
        }

        return true;
    }
}
