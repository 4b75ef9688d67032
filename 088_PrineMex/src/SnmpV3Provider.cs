/*
 * Queries one SNMP agent with SNMPv3 credentials. Each request builds a new UDP target, runs
 * engine discovery, applies the user, authentication, privacy and context settings, then sends the
 * PDU and converts the reply into a table keyed by OID. Get absorbs failures: exceptions, report
 * PDUs and error statuses above tooBig are logged at debug level and yield an empty table. A
 * tooBig reply is retried as one request per OID for Get, or as GetNext for GetBulk. Valid checks
 * that the digest is usable under FIPS and that discovery succeeds.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Security.Cryptography;
using PrineMex.Domain;
using PrineMex.Logging;
using PrineMex.Utilities.SNMP;
using SnmpSharpNet;
using Oid = SnmpSharpNet.Oid;

internal sealed class SnmpV3Provider : SnmpProvider
{
    /// <summary>
    /// SNMP error status for a reply too big to send; status 0 means no error.
    /// </summary>
    private const int TooBigErrorStatus = 1;

    private readonly IPAddress ipAddress;
    private readonly string userName;
    private readonly string authPassword;
    private readonly string privacyPassword;
    private readonly AuthenticationDigests authDigest;
    private readonly PrivacyProtocols privacyProtocol;
    private readonly string context;

    /// <summary>
    /// The address must be an IP address literal, because IPAddress.Parse throws otherwise. The
    /// timeout is in milliseconds and goes to the base class. The log line masks both passwords.
    /// </summary>
    public SnmpV3Provider(string address, string userName, string authPassword, string privacyPassword, string vlan, int timeout = 4000, AuthenticationDigests authDigest = AuthenticationDigests.None, PrivacyProtocols privacyProtocol = PrivacyProtocols.None)
        : base(timeout)
    {
        this.userName = userName;
        this.authPassword = authPassword;
        this.privacyPassword = privacyPassword;
        context = vlan;
        ipAddress = IPAddress.Parse(address);
        this.privacyProtocol = privacyProtocol;
        this.authDigest = authDigest;
        context = vlan;
        Logger.LogSection(LogSection.Credentials, LogLevel.DEBUG, $"Scanning SNMPv3 for {address} creating V3 provider with user={userName}, " +
                                                            $"privacypassword={Mask(privacyPassword)}, authpass={Mask(authPassword)}, " +
                                                            $"privacyprotocol={privacyProtocol}, authdigest={authDigest}, context={context}");
    }

    /// <summary>
    /// Replaces each character with '*', so "secret" logs as "******"; a blank value logs as an
    /// empty string.
    /// </summary>
    private static string Mask(string p_s)
    {
        return string.IsNullOrWhiteSpace(p_s) ? string.Empty : new string('*', p_s.Length);
    }

    /// <summary>
    /// The stored context wins when it is set. Otherwise the context name is the VLAN id with a
    /// "vlan-" prefix, so vlanid "10" gives "vlan-10", and a blank vlanid stays blank.
    /// </summary>
    private void ConfigureParameters(SecureAgentParameters v3AgentParameters, string vlanid)
    {
        if (!string.IsNullOrWhiteSpace(vlanid))
        {
            vlanid = "vlan-" + vlanid;
        }

        v3AgentParameters.SecurityName.Set(userName);
        v3AgentParameters.Authentication = authDigest;
        v3AgentParameters.AuthenticationSecret.Set(authPassword);
        v3AgentParameters.Privacy = privacyProtocol;
        v3AgentParameters.PrivacySecret.Set(privacyPassword);
        v3AgentParameters.ContextName.Set(string.IsNullOrWhiteSpace(context) ? vlanid : context);
    }

    public override SnmpVersion Version => SnmpVersion.Ver3;

    /// <summary>
    /// Every failure path returns a new empty dictionary rather than null.
    /// </summary>
    public override Dictionary<Oid, AsnType> Get(Pdu outputPdu, string vlanid = "")
    {
        SnmpV3Packet response;

        try
        {
            response = SendRequest(outputPdu, vlanid);
            if (response == null)
            {
                return new Dictionary<Oid, AsnType>();
            }
        }
        catch (Exception ex)
        {
            Logger.LogSection(LogSection.SNMP, LogLevel.DEBUG, ex, $"Error getting {outputPdu.VbList.FirstOrDefault()} from SNMPv3 on {ipAddress}");
            return new Dictionary<Oid, AsnType>();
        }

        // A report PDU comes back instead of a response when the agent rejects the request at the
        // SNMPv3 security level. Its text is translated and logged, and the request gives no data.
        if (response.Pdu.Type == PduType.Report)
        {
            string errorMessage = SNMPV3ReportError.TranslateError(response);
            string reason = SnmpV3ErrorTranslator.MakeErrorHumanReadable(errorMessage);

            Logger.LogSection(LogSection.SNMP, LogLevel.DEBUG,
                $"Received report while getting {outputPdu.VbList.FirstOrDefault()} from SNMPv3 on {ipAddress}: {errorMessage}. " +
                $"{Environment.NewLine} {reason}");

            return new Dictionary<Oid, AsnType>();
        }

        int errorStatus = response.Pdu.ErrorStatus;
        if (errorStatus > TooBigErrorStatus)
        {
            string message = $"SNMP target {ipAddress} has returned error code {SnmpError.ErrorMessage(response.Pdu.ErrorStatus)} on index {response.Pdu.ErrorIndex}: oid {response.Pdu.VbList[response.Pdu.ErrorIndex]}";
            Logger.LogSection(LogSection.SNMP, LogLevel.DEBUG, message);
            return new Dictionary<Oid, AsnType>();
        }

        // Only Get and GetBulk are reworked on tooBig. Any other PDU type falls through and
        // returns whatever bindings the reply holds.
        if (errorStatus == TooBigErrorStatus)
        {
            switch (outputPdu.Type)
            {
                case PduType.Get:
                {
                    return SplitTooBigRequest(outputPdu, vlanid);
                }
                case PduType.GetBulk:
                {
                    // This changes the caller's PDU in place before retrying, so it is still a
                    // GetNext after the call returns.
                    outputPdu.Type = PduType.GetNext;
                    return Get(outputPdu, vlanid);
                }
            }
        }

        return ToResultTable(response.Pdu.VbList);
    }

    /// <summary>
    /// A single binding cannot be split further, so it is logged and gives an empty table; the
    /// per-OID retries below also end here when one value alone is too big. With several bindings,
    /// each one is sent on its own through Get and the non-empty results are merged, later keys
    /// overwriting earlier ones. For example, three OIDs where the second fails give a table of
    /// two.
    /// </summary>
    private Dictionary<Oid, AsnType> SplitTooBigRequest(Pdu outputPdu, string vlanid)
    {
        switch (outputPdu.VbList.Count)
        {
            case 1:
            {
                Logger.LogSection(LogSection.SNMP, LogLevel.DEBUG, $"SNMP result on target {ipAddress} too big for {outputPdu.VbList.FirstOrDefault()}.");
                return new Dictionary<Oid, AsnType>();
            }

            default:
            {
                if (outputPdu.VbList.Count < 1 || outputPdu.Type != PduType.Get)
                {
                    Logger.LogSection(LogSection.SNMP, LogLevel.DEBUG, $"SNMP result on target {ipAddress} too big for empty PDU.");
                    return new Dictionary<Oid, AsnType>();
                }

                Logger.LogSection(LogSection.SNMP, LogLevel.DEBUG, $"SNMP result on target {ipAddress} too big, splitting the query.");

                Dictionary<Oid, AsnType> datatable = new();
                foreach (Vb oid in outputPdu.VbList)
                {
                    Dictionary<Oid, AsnType> newdata = Get(new FixedPdu(new VbCollection { oid }), vlanid);

                    if (newdata == null)
                    {
                        continue;
                    }

                    if (newdata.Count == 0)
                    {
                        continue;
                    }

                    foreach (KeyValuePair<Oid, AsnType> newvalue in newdata)
                    {
                        datatable[newvalue.Key] = newvalue.Value;
                    }
                }

                return datatable;
            }
        }
    }

    /// <summary>
    /// Discovery fills v3Params with what the agent reports about its engine, and its boolean
    /// result is not checked here. The settings are then applied again before the real request. The
    /// target is disposed when the method returns.
    /// </summary>
    private SnmpV3Packet SendRequest(Pdu outputPdu, string vlanid)
    {
        SnmpV3Packet response;

        using (UdpTarget udpTarget = new(ipAddress))
        {
            udpTarget.Timeout = base.Timeout;

            SecureAgentParameters v3Params = new();
            ConfigureParameters(v3Params, vlanid);
            _ = udpTarget.Discovery(v3Params);

            // setting authentication
            ConfigureParameters(v3Params, vlanid);

            Logger.LogSection(LogSection.SNMP, LogLevel.TRACE, $"Performing an SNMP request. SNMP Version: {Version}, OID's: {string.Join(", ", outputPdu.VbList.Select(o => o.Oid.ToString()))}");
            response = (SnmpV3Packet)udpTarget.Request(outputPdu, v3Params);

            // If the reply carries either of these two OIDs, the same request is sent once more
            // with the same parameters object, and that second reply is returned whatever it
            // holds.
            if (response.Pdu.VbList.ContainsOid(new Oid("1.3.6.1.6.3.15.1.1.2.0")) || response.Pdu.VbList.ContainsOid(new Oid("1.3.6.1.6.3.15.1.1.3.0")))
            {
                response = (SnmpV3Packet)udpTarget.Request(outputPdu, v3Params);
            }
        }

        return response;
    }

    /// <summary>
    /// Keeps the first value for a repeated OID. Bindings marked NoSuchObject or NoSuchInstance are
    /// stored with a null value, so the OID appears as a key but has no data.
    /// </summary>
    private static Dictionary<Oid, AsnType> ToResultTable(VbCollection vbCollection)
    {
        Dictionary<Oid, AsnType> datatable = new(vbCollection.Count);
        // Add Oids to the output parameters

        foreach (Vb response in vbCollection)
        {
            if (datatable.ContainsKey(response.Oid))
            {
                continue;
            }

            if (response.Value is NoSuchObject || response.Value is NoSuchInstance)
            {
                datatable.Add(response.Oid, null);
                continue;
            }

            datatable.Add(response.Oid, response.Value);
        }

        return datatable;
    }

    public override bool Valid
    {
        get
        {
            // MD5 authentication is refused without any network traffic when the runtime allows
            // only FIPS algorithms.
            if (CryptoConfig.AllowOnlyFipsAlgorithms && authDigest == AuthenticationDigests.MD5)
            {
                Logger.LogSection(LogSection.SNMP, LogLevel.WARN, $"SNMPv3 authentication configuration: {authDigest} is invalid due to AllowOnlyFipsAlgorithms: {CryptoConfig.AllowOnlyFipsAlgorithms}. FIPS enabled on this server.");
                return false;
            }
            else
            {
                try
                {
                    using UdpTarget udpTarget = new(ipAddress);
                    udpTarget.Timeout = base.Timeout;
                    SecureAgentParameters v3Params = new();
                    ConfigureParameters(v3Params, string.Empty);
                    // Otherwise validity is just whether engine discovery with these credentials
                    // and no VLAN succeeds; a thrown error also counts as invalid.
                    return udpTarget.Discovery(v3Params);
                }
                catch (Exception ex)
                {
                    Logger.LogSection(LogSection.SNMP, LogLevel.DEBUG, ex, $"Could not validate SNMPv3 on {ipAddress}");
                    return false;
                }
            }
        }
    }

    public override Dictionary<Oid, AsnType> GetBulk(string vlanId, int maxRepetitions = 20)
    {
        Dictionary<Oid, AsnType> result = new();

        return result;
    }
}
