/*
 * Asks a host's endpoint mapper over TCP port 135 whether the Security Center interface is
 * registered, answering true or false, or null when the host can't be reached or queried.
 * CheckEpmAsync opens one connection, checks the bind reply through IsEpmOpenAsync, then pages
 * through lookups with EpmLookup on the same stream. Each lookup passes the previous response's
 * handle and a rising call id. All traffic goes through Write, which sends a request and collects
 * whatever bytes arrive.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Sockets;
using System.Threading.Tasks;
using PrineMex.IpScanning.Protocols.EPM;
using PrineMex.Logging;

static class EpmProbe
{
    private static readonly Guid SecurityCenterInterfaceId = new Guid("06bba54a-be05-49f9-b0a0-30f790261023");

    public static async Task<bool?> CheckEpmAsync(string host)
    {
        Logger.LogSection(LogSection.SHBACollection, LogLevel.Information, "Check EPM for " + host);
        // Stays false unless some batch returns the interface id, so a completed scan with no
        // match gives false rather than null.
        bool epmSecurityCenter = false;
        try
        {
            using (var tcp = new TcpClient(host, 135)) // EPM IANA Port Number
            using (var ns = tcp.GetStream())
            {
                if (!await IsEpmOpenAsync(ns))
                {
                    Logger.LogSection(LogSection.SHBACollection, LogLevel.Information, "Check EPM: Could not connect to " + host);
                    return null;
                }

                // Starts at 1 and is incremented after each lookup request.
                int callId = 1;

                var response = await EpmLookup(ns, callId++, null); // Initial lookup
                // Ends when a lookup yields no valid response or the response code equals
                // 0x16C9A0D6; scanning goes on even after a match.
                while (response != null && response.ResponseCode != 0x16C9A0D6)
                {
                    if (response.UUID == SecurityCenterInterfaceId)
                        epmSecurityCenter = true;

                    response = await EpmLookup(ns, callId++, response.Handle); // Lookup next batch
                }
            }
        }
        catch (Exception ex)
        {
            // Any exception, including a refused connection thrown by the TcpClient constructor,
            // gives null.
            Logger.LogSection(LogSection.SHBACollection, LogLevel.Error, ex, "Error querying EPM for " + host);
            return null;
        }

        Logger.LogSection(LogSection.SHBACollection, LogLevel.Information, "Check EPM: Security Center service was" + (epmSecurityCenter ? String.Empty : "n't") + " found for " + host);
        return epmSecurityCenter;
    }

    private static async Task<bool> IsEpmOpenAsync(NetworkStream ns)
    {
        var answer = await Write(ns, PrineMex.IpScanning.Protocols.EPM.DceRpcMessages.GetBindMessage(2));
        // An empty answer after a timeout fails the length check and returns false.
        return answer.Count > 2 && answer[2] == 12;
    }

    private static async Task<EpmLookupResponse> EpmLookup(NetworkStream ns, int callId, byte[] epmHandle)
    {
        var answer = await Write(ns, PrineMex.IpScanning.Protocols.EPM.DceRpcMessages.GetLookupRequestMessage(callId, epmHandle));
        var res = new EpmLookupResponse(answer);
        // A null here ends the lookup loop in CheckEpmAsync.
        return res.IsResponse ? res : null;
    }

    private static async Task<List<byte>> Write(NetworkStream ns, byte[] request)
    {
        // Send request
        await ns.WriteAsync(request, 0, request.Length);
        await ns.FlushAsync();

        // First response
        int i = 0;
        const int max = 0x7D0;
        // Polls up to 2000 times at 5 ms, about 10 seconds, for the first bytes.
        while (!ns.DataAvailable && i < max) // 2000
        {
            await Task.Delay(5);
            i++;
        }
        if (i >= max)
            Logger.LogSection(LogSection.SHBACollection, LogLevel.Information, "Querying EPM reached maximum retries.");

        var buf = new byte[0x400]; // 1KiB
        var answer = new List<byte>();

        // Reads continue only while data is already buffered, so a timeout with nothing received
        // returns an empty list.
        int k = ns.DataAvailable ? (await ns.ReadAsync(buf, 0, buf.Length)) : 0;
        while (k > 0)
        {
            // Accumulate messages
            answer.AddRange(buf.Take(k));

            // Next response
            k = ns.DataAvailable ? (await ns.ReadAsync(buf, 0, buf.Length)) : 0;
        }
        return answer;
    }
}
