/*
 * The credentialed scans of the IP scan. ScanSnmp asks the device's SNMP agent for its system group
 * with each SNMP credential until one answers: an SNMPv3 credential through SnmpV3Provider, any
 * other as a community through SnmpFallbackProvider (v2c first, then v1). It takes object ID, name,
 * contact, location and description from the answer and the interfaces from SnmpInterfaceScanner.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Runtime.InteropServices;
using Ralvorix.EF.Toolkit;
using PrineMex.BaseClasses;
using PrineMex.Domain;
using PrineMex.Domain.Enums;
using PrineMex.Domain.Scanning;
using PrineMex.Logging;
using PrineMex.SnmpScanning;
using PrineMex.Utilities.Credentials;
using SnmpSharpNet;

namespace PrineMex.BL.Credentials
{
    internal sealed class CredentialScanner : ICredentialScanner
    {
        private const string SysDescr = "1.3.6.1.2.1.1.1.0";
        private const string SysObjectId = "1.3.6.1.2.1.1.2.0";
        private const string SysContact = "1.3.6.1.2.1.1.4.0";
        private const string SysName = "1.3.6.1.2.1.1.5.0";
        private const string SysLocation = "1.3.6.1.2.1.1.6.0";

        /// <summary>
        /// An asset that answered SNMP before (alreadyScanned) is not asked again. Without an answer
        /// to any credential, the asset gets the SNMP error; with no SNMP credential nothing is asked.
        /// </summary>
        public void ScanSnmp(ScanningAsset scanningAsset, IEnumerable<ICredential> credentials, IDbConnection connection, IDbContext dbContext, bool windowsCheck, bool alreadyScanned)
        {
            var snmpCredentials = credentials.ToList();
            if (snmpCredentials.Count == 0 || alreadyScanned && scanningAsset.SnmpInfo != null)
            {
                return;
            }

            foreach (var credential in snmpCredentials)
            {
                scanningAsset.CredentialsTried.Add(credential);
                foreach (var provider in Providers(scanningAsset.IpAddress, credential))
                {
                    var values = provider.Valid ? provider.Get(new FixedPdu(new VbCollection { SysDescr, SysObjectId, SysContact, SysName, SysLocation })) : null;
                    if (values == null || values.Count == 0)
                    {
                        continue;
                    }

                    string Value(string oid) => values.TryGetValue(new Oid(oid), out var v) && v != null && !(v is NoSuchObject) && !(v is NoSuchInstance) ? v.ToString() : string.Empty;
                    scanningAsset.SnmpInfo = new Snmp
                    {
                        Description = Value(SysDescr),
                        Sysoid = Value(SysObjectId),
                        Contact = Value(SysContact),
                        Name = Value(SysName),
                        Location = Value(SysLocation)
                    };
                    scanningAsset.SNMP = true;
                    scanningAsset.ObjectID = scanningAsset.SnmpInfo.Sysoid;
                    scanningAsset.Contact = string.IsNullOrWhiteSpace(scanningAsset.Contact) ? scanningAsset.SnmpInfo.Contact : scanningAsset.Contact;
                    scanningAsset.Location = string.IsNullOrWhiteSpace(scanningAsset.Location) ? scanningAsset.SnmpInfo.Location : scanningAsset.Location;
                    scanningAsset.Description = string.IsNullOrWhiteSpace(scanningAsset.Description) ? scanningAsset.SnmpInfo.Description : scanningAsset.Description;
                    scanningAsset.Hostname = string.IsNullOrWhiteSpace(scanningAsset.Hostname) ? scanningAsset.SnmpInfo.Name : scanningAsset.Hostname;
                    scanningAsset.IsWindowsSnmp = windowsCheck && scanningAsset.SnmpInfo.Description.IndexOf("Windows", StringComparison.OrdinalIgnoreCase) >= 0;
                    scanningAsset.SnmpInterfaceInfo = SnmpInterfaceScanner.GetSnmpInterfaces(provider);
                    scanningAsset.CredentialsUsed.Add(credential);
                    return;
                }
            }

            Logger.LogSection(LogSection.IPScan, LogLevel.Trace, scanningAsset, "No SNMP answer to " + snmpCredentials.Count + " credentials");
            scanningAsset.AssetErrors.Add(new AssetError { Errortype = AssetErrorType.SNMP, ErrorText = Constants.SnmpErrorMessage });
        }

        /// <summary>
        /// The providers to ask with a credential, in order: its SNMPv3 user, or its password as the
        /// community in v2c, then in v1.
        /// </summary>
        private static IEnumerable<SnmpProvider> Providers(string ipAddress, ICredential credential)
        {
            if (credential is ISnmpV3Credential v3)
            {
                yield return new SnmpV3Provider(ipAddress, v3.Username, Plain(v3.Password), Plain(v3.PrivacyPassword), v3.Context, authDigest: v3.AuthenticationDigest, privacyProtocol: v3.PrivacyProtocol);
                yield break;
            }

            yield return new SnmpFallbackProvider(SnmpVersion.Ver2, ipAddress, Plain(credential.Password));
            yield return new SnmpFallbackProvider(SnmpVersion.Ver1, ipAddress, Plain(credential.Password));
        }

        /// <summary>
        /// The credentialed scan of an asset: the SNMP credentials among them ask its SNMP agent.
        /// </summary>
        public void ScanWithCredentials(ScanningAsset scanningAsset, IEnumerable<ICredential> credentials, IDbConnection connection, IDbContext dbContext, bool manualScan, bool forceScan)
        {
            this.ScanSnmp(scanningAsset, credentials.Where(c => c.Family == CredentialFamily.Snmp), connection, dbContext, false, !forceScan && scanningAsset.SNMP);
        }

        private static string Plain(System.Security.SecureString secure)
        {
            if (secure == null)
            {
                return string.Empty;
            }

            IntPtr pointer = Marshal.SecureStringToGlobalAllocUnicode(secure);
            try
            {
                return Marshal.PtrToStringUni(pointer);
            }
            finally
            {
                Marshal.ZeroFreeGlobalAllocUnicode(pointer);
            }
        }
    }
}
