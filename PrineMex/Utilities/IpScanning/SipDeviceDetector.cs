using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using PrineMex.BL;
using PrineMex.Domain.Scanning;
using PrineMex.Logging;
using PrineMex.Utilities;

namespace PrineMex.Utilities.IpScanning
{
    /// <summary>
    /// Finds a SIP phone: it answers an OPTIONS request on its SIP port over UDP.
    /// </summary>
    public static class SipDeviceDetector
    {
        /// <summary>
        /// Whether the device answers SIP; its User-Agent or Server header becomes the model where
        /// none is known. The certificate issuers and WWW-Authenticate values of its web server are
        /// logged beside the answer.
        /// </summary>
        public static bool DetectSipDevice(IScanningAsset asset, IScanConfig config, IDateTimeService dateTimeService, List<string> certificateIssuers, List<string> wwwAuthenticate)
        {
            string local = "0.0.0.0";
            string branch = "z9hG4bK" + Guid.NewGuid().ToString("N").Substring(0, 10);
            string request = "OPTIONS sip:" + asset.IpAddress + ":" + asset.SipPort + " SIP/2.0\r\n"
                + "Via: SIP/2.0/UDP " + local + ";branch=" + branch + "\r\n"
                + "Max-Forwards: 70\r\n"
                + "From: <sip:scan@" + local + ">;tag=" + branch.Substring(7) + "\r\n"
                + "To: <sip:" + asset.IpAddress + ">\r\n"
                + "Call-ID: " + Guid.NewGuid().ToString("N") + "@" + local + "\r\n"
                + "CSeq: 1 OPTIONS\r\n"
                + "Accept: application/sdp\r\n"
                + "Content-Length: 0\r\n\r\n";
            try
            {
                using (var client = new UdpClient())
                {
                    client.Client.ReceiveTimeout = 3000;
                    byte[] bytes = Encoding.ASCII.GetBytes(request);
                    client.Send(bytes, bytes.Length, asset.IpAddress, asset.SipPort);
                    var from = new IPEndPoint(IPAddress.Any, 0);
                    string answer = Encoding.UTF8.GetString(client.Receive(ref from));
                    if (!answer.StartsWith("SIP/2.0", StringComparison.OrdinalIgnoreCase))
                    {
                        return false;
                    }

                    string agent = answer.Split(new[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries)
                        .Where(line => line.StartsWith("User-Agent:", StringComparison.OrdinalIgnoreCase) || line.StartsWith("Server:", StringComparison.OrdinalIgnoreCase))
                        .Select(line => line.Substring(line.IndexOf(':') + 1).Trim())
                        .FirstOrDefault();
                    if (string.IsNullOrWhiteSpace(asset.Model) && !string.IsNullOrWhiteSpace(agent))
                    {
                        asset.Model = agent;
                    }

                    Logger.LogSection(LogSection.IPScan, LogLevel.Trace, asset, "SIP answer: " + agent + "; issuers: " + string.Join(", ", certificateIssuers) + "; authenticate: " + string.Join(", ", wwwAuthenticate));
                    return true;
                }
            }
            catch (SocketException)
            {
                return false;
            }
        }
    }
}
