/*
 * The credentialed scans of the IP scan. ScanSnmp asks the device's SNMP agent for its system group
 * with each SNMP credential (its password is the community; v2c first, then v1) until one answers,
 * and takes object ID, name, contact, location and description from the answer.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Runtime.InteropServices;
using Ralvorix.EF.Toolkit;
using PrineMex.Domain;
using PrineMex.Domain.Enums;
using PrineMex.Domain.Scanning;
using PrineMex.Logging;
using PrineMex.Utilities.Credentials;
using PrineMex.Utilities.SNMP;

namespace PrineMex.BL.Credentials
{
    internal sealed class CredentialScanner : ICredentialScanner
    {
        private const string SysDescr = "1.3.6.1.2.1.1.1.0";
        private const string SysObjectId = "1.3.6.1.2.1.1.2.0";
        private const string SysUpTime = "1.3.6.1.2.1.1.3.0";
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

            var client = new SnmpClient(scanningAsset.IpAddress);
            foreach (var credential in snmpCredentials)
            {
                scanningAsset.CredentialsTried.Add(credential);
                string community = Plain(credential.Password);
                var values = client.Get(community, true, SysDescr, SysObjectId, SysUpTime, SysContact, SysName, SysLocation)
                    ?? client.Get(community, false, SysDescr, SysObjectId, SysUpTime, SysContact, SysName, SysLocation);
                if (values == null)
                {
                    continue;
                }

                string Value(string oid) => values.TryGetValue(oid, out var v) ? v : string.Empty;
                scanningAsset.SnmpInfo = new SnmpInfo
                {
                    SysDescr = Value(SysDescr),
                    SysObjectId = Value(SysObjectId),
                    SysUpTime = Value(SysUpTime),
                    SysContact = Value(SysContact),
                    SysName = Value(SysName),
                    SysLocation = Value(SysLocation)
                };
                scanningAsset.SNMP = true;
                scanningAsset.ObjectID = scanningAsset.SnmpInfo.SysObjectId;
                scanningAsset.Contact = string.IsNullOrWhiteSpace(scanningAsset.Contact) ? scanningAsset.SnmpInfo.SysContact : scanningAsset.Contact;
                scanningAsset.Location = string.IsNullOrWhiteSpace(scanningAsset.Location) ? scanningAsset.SnmpInfo.SysLocation : scanningAsset.Location;
                scanningAsset.Description = string.IsNullOrWhiteSpace(scanningAsset.Description) ? scanningAsset.SnmpInfo.SysDescr : scanningAsset.Description;
                scanningAsset.Hostname = string.IsNullOrWhiteSpace(scanningAsset.Hostname) ? scanningAsset.SnmpInfo.SysName : scanningAsset.Hostname;
                scanningAsset.IsWindowsSnmp = windowsCheck && scanningAsset.SnmpInfo.SysDescr.IndexOf("Windows", StringComparison.OrdinalIgnoreCase) >= 0;
                scanningAsset.CredentialsUsed.Add(credential);
                return;
            }

            Logger.LogSection(LogSection.IPScan, LogLevel.Trace, scanningAsset, "No SNMP answer to " + snmpCredentials.Count + " credentials");
            scanningAsset.AssetErrors.Add(new AssetError { Errortype = AssetErrorType.SNMP, ErrorText = Constants.SnmpErrorMessage });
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
