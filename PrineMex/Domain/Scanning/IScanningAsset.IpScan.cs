/*
 * Gives the IP scan's helpers the device fields they read and fill, as one part of the asset
 * interface that ScanningAsset implements. Single-value fields have get and set. The collections
 * and holder objects are get-only here, so helpers change their contents in place rather than
 * swapping them.
 */
using System.Collections.Generic;
using PrineMex.Domain.Enums;
using PrineMex.Domain.vCenter;
using PrineMex.Utilities.BaseClasses;
using PrineMex.Utilities.Credentials;
using PrineMex.Utilities.IpScanning;

namespace PrineMex.Domain.Scanning
{
    /// <summary>
    /// What the IP scan's helpers read and set on a device.
    /// </summary>
    public partial interface IScanningAsset
    {
        /// <summary>
        /// Get-only for callers of the interface even though ScanningAsset also has a setter, so a
        /// helper adds errors to the list it is given.
        /// </summary>
        List<AssetError> AssetErrors { get; }
        AssetTypes AssetType { get; set; }
        AssetCreatedBy CreatedBy { get; set; }
        KeyRing Credentials { get; }
        List<ICredential> CredentialsTried { get; }
        List<ICredential> CredentialsUsed { get; }
        string DNSName { get; set; }
        bool AlreadyCheckedDnsName { get; set; }
        string Description { get; set; }
        ExtraDebugInfo DebugInfo { get; }
        List<string> DnsSdServices { get; set; }
        UpnpInfo UpnpInfo { get; set; }
        Esxi Esxi { get; set; }
        VCenter VCenter { get; set; }
        bool FTP { get; set; }
        bool HTTP { get; set; }
        bool HTTPS { get; set; }
        bool JetDirect { get; set; }
        bool SIP { get; set; }
        bool SMTP { get; set; }
        bool SNMP { get; set; }
        bool FirstScan { get; set; }
        string FtpHeader { get; set; }
        string SMTPHeader { get; set; }
        string SSHServer { get; set; }
        string Hostname { get; set; }
        List<HttpInfo> HttpData { get; }
        string HttpServer { get; set; }
        string HttpsServer { get; set; }
        string HttpTitle { get; set; }
        string HardwareVersion { get; set; }
        string Location { get; set; }
        bool IsAssetNameDerivedFromDns { get; set; }
        bool IsCisco { get; set; }
        bool IsNetwork { get; set; }
        bool IsPrinter { get; set; }
        bool LoginSucceeded { get; set; }
        /// <summary>
        /// MacAddresses is a linked list, so an entry can be put at the front. Mac has no setter
        /// because ScanningAsset derives it from this list on each read.
        /// </summary>
        LinkedList<string> MacAddresses { get; }
        string Mac { get; }
        string Manufacturer { get; set; }
        string Model { get; set; }
        string SerialNumber { get; set; }
        string OSVersion { get; set; }
        PrinterInfo MyPrinterInfo { get; }
        string NetbiosDomain { get; set; }
        string NetbiosName { get; set; }
        string VersionMajor { get; set; }
        string VersionMinor { get; set; }
        bool NoSsh { get; set; }
        int SshPort { get; set; }
        int SipPort { get; set; }
        string ObjectID { get; set; }
        int PingTTL { get; set; }
        bool Port135Open { get; set; }
        bool Port139Open { get; set; }
        bool Port445Open { get; set; }
        PortScanner PortScanner { get; }
        /// <summary>
        /// Relations is get-only here, but ScanningAsset leaves it null until it is set, so a
        /// helper reading it must allow for null.
        /// </summary>
        List<Relation> Relations { get; }
        bool SameSubnet { get; set; }
        ScannedBy ScannedBy { get; set; }
        long Uptime { get; set; }
    }
}
