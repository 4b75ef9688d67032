/*
 * Holds what an IP scan finds out about one device as settable properties. Strings start empty and
 * version parts start at "0". The holders for errors, credentials, HTTP answers, MACs, printer
 * data and debug replies are created up front, while others such as Relations, DnsSdServices,
 * HardDisks and PortScanner stay null until a scanner sets them. Mac is the one derived member,
 * computed from MacAddresses on each read.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using PrineMex.Domain.Enums;
using PrineMex.Domain.vCenter;
using PrineMex.Utilities.Credentials;
using PrineMex.Utilities.IpScanning;

namespace PrineMex.Domain.Scanning
{
    /// <summary>
    /// What the IP scan learns about a device.
    /// </summary>
    public partial class ScanningAsset
    {
        public List<AssetError> AssetErrors { get; set; } = new List<AssetError>();
        public AssetCreatedBy CreatedBy { get; set; }
        /// <summary>
        /// Get-only and created with the asset, so the two credential lists are never null and are
        /// filled in place.
        /// </summary>
        public List<ICredential> CredentialsTried { get; } = new List<ICredential>();
        public List<ICredential> CredentialsUsed { get; } = new List<ICredential>();
        public string DNSName { get; set; } = string.Empty;
        public bool AlreadyCheckedDnsName { get; set; }
        public string Description { get; set; } = string.Empty;
        public Esxi Esxi { get; set; }
        public VCenter VCenter { get; set; }
        public bool FTP { get; set; }
        public bool HTTP { get; set; }
        public bool HTTPS { get; set; }
        public bool JetDirect { get; set; }
        public bool SIP { get; set; }
        public bool SMTP { get; set; }
        public bool SNMP { get; set; }
        public bool SSH { get; set; }
        public bool FirstScan { get; set; }
        public string FtpHeader { get; set; } = string.Empty;
        public string SMTPHeader { get; set; } = string.Empty;
        public string SSHServer { get; set; } = string.Empty;
        public string Hostname { get; set; } = string.Empty;
        public List<HttpInfo> HttpData { get; set; } = new List<HttpInfo>();
        public string HttpServer { get; set; } = string.Empty;
        public string HttpsServer { get; set; } = string.Empty;
        public string HttpTitle { get; set; } = string.Empty;
        public bool IsAssetNameDerivedFromDns { get; set; }
        public bool IsCisco { get; set; }
        public bool IsNetwork { get; set; }
        public bool IsPrinter { get; set; }
        public bool IsWindowsSnmp { get; set; }
        public bool LoginSucceeded { get; set; }
        public bool ScanSuccessful { get; set; }

        /// <summary>
        /// The MACs found, the first one found by ARP first; Mac is the first that is not blank.
        /// </summary>
        public LinkedList<string> MacAddresses { get; } = new LinkedList<string>();

        /// <summary>
        /// Skips null, empty and whitespace entries and returns the first real one in list order,
        /// or an empty string when there is none; for entries " ", "AA", "BB" it gives "AA".
        /// Because it is computed on each read, it follows any change to MacAddresses at once.
        /// </summary>
        public string Mac => this.MacAddresses.FirstOrDefault(mac => !string.IsNullOrWhiteSpace(mac)) ?? string.Empty;
        public string Manufacturer { get; set; } = string.Empty;
        public string Model { get; set; } = string.Empty;
        public string SerialNumber { get; set; } = string.Empty;
        public string SystemSKU { get; set; } = string.Empty;
        public string Contact { get; set; } = string.Empty;
        public string Location { get; set; } = string.Empty;
        public string HardwareVersion { get; set; } = string.Empty;
        public string SoftwareVersion { get; set; } = string.Empty;
        public string FirmwareVersion { get; set; } = string.Empty;
        public string DeviceVersion { get; set; } = string.Empty;
        public string OSVersion { get; set; } = string.Empty;
        public PrinterInfo MyPrinterInfo { get; set; } = new PrinterInfo();
        public string NetbiosDomain { get; set; } = string.Empty;
        public string NetbiosName { get; set; } = string.Empty;
        /// <summary>
        /// Version parts start at "0" rather than empty, so a device whose version was never read
        /// still has a numeric major and minor version.
        /// </summary>
        public string VersionMajor { get; set; } = "0";
        public string VersionMinor { get; set; } = "0";
        public bool NoSsh { get; set; }
        public int SshPort { get; set; }
        public int SipPort { get; set; }
        public string ObjectID { get; set; } = string.Empty;
        public bool Port135Open { get; set; }
        public bool Port139Open { get; set; }
        public bool Port445Open { get; set; }
        public PortScanner PortScanner { get; set; }
        /// <summary>
        /// Unlike the lists above, Relations has no initializer and is null until a scanner assigns
        /// it, even though the interface exposes it as get-only.
        /// </summary>
        public List<Relation> Relations { get; set; }
        public bool SameSubnet { get; set; }
        public long Uptime { get; set; }
        public ExtraDebugInfo DebugInfo { get; set; } = new ExtraDebugInfo();
        public List<string> DnsSdServices { get; set; }
        public bool DontPing { get; set; }
        public bool SavePingedIP { get; set; }
        public bool ScanOnIP { get; set; }
        public bool IPIgnoreWindows { get; set; }
        public bool IPIgnoreKnownWindows { get; set; }
        /// <summary>
        /// Both start at 0 until set.
        /// </summary>
        public int PingTTL { get; set; }
        public int PingTimeoutSeconds { get; set; }
        public bool DmidecodeNotInstalled { get; set; }
        public List<string> HardDisks { get; set; }
        public MacScanResult MacScanResult { get; set; }
        public ISnmp SnmpInfo { get; set; }
        public List<InterfaceInfo> SnmpInterfaceInfo { get; set; }
        public UpsSnmpInfo UpsSnmpInfo { get; set; }
        public UpnpInfo UpnpInfo { get; set; }
        /// <summary>
        /// Null until set, unlike the DateTime LoggedOn of the asset, so a missing agent time can
        /// be told apart from a real one.
        /// </summary>
        public DateTime? LastLsAgent { get; set; }
        public DateTime? LastLsAgentDirect { get; set; }
        public DateTime? LastLsAgentThroughRelay { get; set; }
        public LsAgentScanSource LsAgentScanSource { get; set; }
        public string LsAgentVersion { get; set; }
        public string LsAgentVersionDirect { get; set; }
        public string LsAgentVersionThroughRelay { get; set; }
    }
}
