/*
 * Wraps SimpleSnmp calls to one device, using the stored address, version and community password.
 * Get sends one batched request and returns its result as is, except on SNMPv1 where a failed
 * batch is retried one OID at a time. GetBulk walks a subtree in repeated bulk requests, each
 * starting from the last OID returned, until enough entries are collected or a pass adds nothing
 * new. Every call builds its own SimpleSnmp agent, so no connection state lives between calls.
 */
using SnmpSharpNet;
using System;
using System.Collections.Generic;
using System.Linq;
using PrineMex.Utilities.ELinq;
using PrineMex.Logging;
using PrineMex.Domain;

internal sealed class SnmpFallbackProvider : SnmpProvider
{
    private readonly SnmpVersion _version;

    private readonly string _ipAddress;

    private readonly string _password;

    public SnmpFallbackProvider(SnmpVersion version, string ipAddress, string password, int timeoutMilliseconds = 4000) : base(timeoutMilliseconds)
    {
        _version = version;
        _ipAddress = ipAddress;
        _password = password;
    }

    public override SnmpVersion Version => _version;

    /// <summary>
    ///     Performs an SNMP get request. When the batch request fails on SNMPv1, every OID is requested on its own.
    /// </summary>
    /// <param name="pdu">The request holding the OIDs.</param>
    /// <param name="ifIndex">Optional index appended to the community string.</param>
    /// <returns>The values per OID, or null when nothing could be retrieved.</returns>
    public override Dictionary<Oid, AsnType> Get(Pdu pdu, string ifIndex = "")
    {
        Dictionary<Oid, AsnType> result;

        // A blank or whitespace-only ifIndex keeps the plain password; otherwise password "pw"
        // with ifIndex "3" becomes community "pw@3".
        var community = string.IsNullOrWhiteSpace(ifIndex) ? _password : string.Concat(_password, "@", ifIndex);
        var snmpAgent = new SimpleSnmp(_ipAddress, community){Timeout = Timeout};
        Logger.LogSection(LogSection.Scanning, LogLevel.Verbose,
            $"Performing an SNMP request. SNMP Version: {Version}, OID's: {string.Join(", ", pdu.VbList.Select(id => id.Oid.ToString()))}");
        //We'll perform a batch request, this may fail on some devices.
        result = snmpAgent.Get(Version, pdu);
        // A non-null batch result always goes back unchanged; on versions other than v1 a null
        // result goes back too, so only v1 reaches the per-OID retries.
        if (result != null || Version != SnmpVersion.Ver1)
        {
            return result;
        }

        var oneFailed = false;
        result = new Dictionary<Oid, AsnType>();
        // The clone keeps the original request settings, and clearing VbList on each pass makes
        // every retry carry exactly one OID.
        var fallbackPdu = (Pdu) pdu.Clone();
        foreach (Vb vb in pdu)
        {
            fallbackPdu.VbList.Clear();
            fallbackPdu.VbList.Add(vb);
            Logger.LogSection(LogSection.Scanning, LogLevel.Verbose,
                $"Performing an SNMP fallback request. SNMP Version: {Version}, OID's: {string.Join(", ", pdu.VbList.Select(id => id.Oid.ToString()))}");

            var resulted = snmpAgent.Get(Version, fallbackPdu);
            // A value counts only when the response holds that exact OID; otherwise the OID is
            // still added with a null value, so every requested OID appears as a key.
            if (resulted != null && resulted.ContainsKey(vb.Oid))
            {
                result.Add(vb.Oid, resulted[vb.Oid]);
                oneFailed = true;
                continue;
            }

            result.Add(vb.Oid, null);
        }

        // Three OIDs that all fail give null; if one succeeds, the dictionary holds that value
        // plus two null entries.
        return oneFailed ? result : null;
    }

    public override bool Valid => new SimpleSnmp(_ipAddress, _password){Timeout = Timeout}.Valid;

    public override Dictionary<Oid, AsnType> GetBulk(string oid, int expectedSize = 20)
    {
        var startOid = oid;
        var currentOid = startOid;
        var count = 0;
        var output = new Dictionary<Oid, AsnType>();
        var snmpAgent = new SimpleSnmp(_ipAddress, _password);
        var taskId = Guid.NewGuid();
        Logger.LogSection(LogSection.Scanning, LogLevel.Verbose,
            $"Starting Bulk retrieval for $root {oid} with expected size of {expectedSize}. TaskId:{taskId}");
        // The count snapshot taken before each request ends the loop once a pass adds nothing, for
        // example when the walk has left the subtree and every key is filtered out.
        do
        {
            count = output.Count;
            var snmpResult = snmpAgent.GetBulk(new[] {currentOid}, SnmpVersion.Ver2);
            if (snmpResult?.Count > 0)
            {
                currentOid = snmpResult.Last().Key.ToString();
                // Only keys whose text contains the root OID are merged, while currentOid still
                // moves to the last unfiltered key.
                snmpResult = snmpResult.Where(id => id.Key.ToString().Contains(oid)).ToDictionary(id => id.Key, id => id.Value);
                output.AddRange(snmpResult, true);
            }

        } while (output.Count < expectedSize && count < output.Count);

        Logger.LogSection(LogSection.Scanning, LogLevel.Verbose,
            $"Finished Bulk retrieval with {output.Count} elements found. TaskId:{taskId}");

        return output;
    }
}
