/*
 * Detects printers by asking TCP port 9100 for its PJL identity. CheckSpecialHardware first asks
 * the asset's port scanner whether the port is open, then QueryPjlId connects, sends a PJL INFO ID
 * job and takes the model from the reply. A non-empty model marks the asset as a JetDirect printer
 * and fills its model only when none is known yet. Connect, read and socket failures are logged at
 * trace level and count as no answer, so the asset is left unchanged.
 */
using System;
using System.Net.Sockets;
using System.Text;
using PrineMex.BL;
using PrineMex.Domain.Scanning;
using PrineMex.Logging;
using PrineMex.Utilities;
using PrineMex.Utilities.BaseClasses;

namespace PrineMex.IpScanning.Hardware
{
    /// <summary>
    /// Devices that tell what they are on a port of their own: a printer's PJL port (9100) names
    /// its model when asked "@PJL INFO ID".
    /// </summary>
    public static class Hardware
    {
        public static void CheckSpecialHardware(ScanningAsset asset, IScanConfig config, IDateTimeService dateTimeService)
        {
            if (!asset.PortScanner.CheckOpenPortTcp(9100))
            {
                return;
            }

            string model = QueryPjlId(asset.IpAddress);
            if (string.IsNullOrWhiteSpace(model))
            {
                return;
            }

            asset.IsPrinter = true;
            asset.JetDirect = true;
            asset.AssetType = AssetTypes.Printer;
            // A model already found by an earlier probe wins over the PJL name.
            if (string.IsNullOrWhiteSpace(asset.Model))
            {
                asset.Model = model;
            }
        }

        /// <summary>
        /// The quoted model line of the PJL INFO ID answer, or empty.
        /// </summary>
        private static string QueryPjlId(string ipAddress)
        {
            try
            {
                using (var client = new TcpClient())
                {
                    // Wait gives up after 3 seconds without a connection; a faulted connect throws
                    // AggregateException from Wait, which the filter below catches.
                    if (!client.ConnectAsync(ipAddress, 9100).Wait(3000))
                    {
                        return string.Empty;
                    }

                    var stream = client.GetStream();
                    stream.ReadTimeout = 3000;
                    // The command is framed by the PJL Universal Exit Language sequence (ESC
                    // %-12345X) before and after it.
                    byte[] query = Encoding.ASCII.GetBytes("\u001b%-12345X@PJL INFO ID\r\n\u001b%-12345X\r\n");
                    stream.Write(query, 0, query.Length);
                    var buffer = new byte[1024];
                    // Only one Read is made, so the answer is whatever arrives in the first chunk
                    // of at most 1024 bytes; a read slower than 3 seconds throws IOException.
                    string answer = Encoding.ASCII.GetString(buffer, 0, stream.Read(buffer, 0, buffer.Length));
                    int start = answer.IndexOf("INFO ID", StringComparison.OrdinalIgnoreCase);
                    if (start < 0)
                    {
                        return string.Empty;
                    }

                    // Example: a reply "@PJL INFO ID\r\n\"Model X\"\r\n\f" cut at "INFO ID" splits
                    // into "INFO ID" and "\"Model X\"", and the second line, trimmed of quotes and
                    // form feed, gives Model X.
                    string[] lines = answer.Substring(start).Split(new[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries);
                    return lines.Length > 1 ? lines[1].Trim().Trim('"', '\f') : string.Empty;
                }
            }
            catch (Exception ex) when (ex is SocketException || ex is System.IO.IOException || ex is AggregateException)
            {
                Logger.LogSection(LogSection.IPScan, LogLevel.Trace, "PJL query of " + ipAddress + " failed: " + ex.Message);
                return string.Empty;
            }
        }
    }
}
