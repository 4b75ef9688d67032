using System;
using System.Collections.Generic;
using System.DirectoryServices;
using PrineMex.Domain.ActiveDirectory;
using PrineMex.Logging;

namespace PrineMex.AD
{
    /// <summary>
    /// A computer account, stored in tblADComputers and linked to its asset when the lookup names
    /// one. The BitLocker recovery passwords kept under the account (msFVE-RecoveryInformation
    /// children) are read with it; managedBy is its manager.
    /// </summary>
    public class AdComputer : ADObject
    {
        private static readonly HashSet<string> Properties = new HashSet<string>
        {
            "sAMAccountName", "distinguishedName", "description", "location", "operatingSystem", "dNSHostName", "userAccountControl", "primaryGroupID", "managedBy", "whenCreated", "whenChanged"
        };

        private static readonly List<AdField> Fields = new List<AdField>
        {
            new AdField("description", "Description", 500), new AdField("location", "Location", 300), new AdField("operatingSystem", "OperatingSystem", 300),
            new AdField("dNSHostName", "DnsHostName", 300), new AdField("OU", "OU", 300), new AdField("enabled", "IsEnabled"),
            new AdField("whenCreated", "WhenCreated"), new AdField("whenChanged", "WhenChanged")
        };

        /// <summary>
        /// A computer found only as a relative comes without asset; then the stored asset link is
        /// left as it is.
        /// </summary>
        private static readonly List<AdField> FieldsWithAsset = new List<AdField>(Fields) { new AdField("assetId", "AssetID") };

        private readonly bool hasAsset;

        public AdComputer(DirectoryEntry directoryEntry, string domain, string assetId) : base(directoryEntry, domain)
        {
            hasAsset = int.TryParse(assetId, out var id);
            if (hasAsset)
                AdValues["assetId"] = id;
            if (AdValues.TryGetValue("userAccountControl", out var uac))
                AdValues["enabled"] = AdAttributeValues.IsEnabled(uac);
            Manager = AdValues.TryGetValue("managedBy", out var manager) ? manager as string : null;
            var primaryGroup = GetPrimaryGroup(directoryEntry);
            if (!string.IsNullOrEmpty(primaryGroup))
                Parents.Add(primaryGroup);
            ReadRecoveryKeys(directoryEntry);
        }

        protected override List<AdField> SubtypeDict => hasAsset ? FieldsWithAsset : Fields;

        public override string SubtypeTableName => "tblADComputers";

        protected override HashSet<string> PropertiesToLoad => Properties;

        /// <summary>
        /// Reading the recovery objects needs rights the scanning account may lack; then no key is
        /// read and the stored ones are cleared on save, as for a computer without keys.
        /// </summary>
        private void ReadRecoveryKeys(DirectoryEntry directoryEntry)
        {
            try
            {
                foreach (DirectoryEntry child in directoryEntry.Children)
                {
                    using (child)
                    {
                        if (!string.Equals(child.SchemaClassName, "msFVE-RecoveryInformation", StringComparison.OrdinalIgnoreCase) || !child.Properties.Contains("msFVE-RecoveryPassword"))
                            continue;
                        var guid = child.Properties["msFVE-RecoveryGuid"].Value as byte[];
                        _bitLockerRecoveryKeys.Add(new BitLockerRecoveryKey
                        {
                            RecoveryKey = child.Properties["msFVE-RecoveryPassword"].Value.ToString(),
                            RecoveryGuid = guid != null && guid.Length == 16 ? new Guid(guid).ToString() : null,
                            Created = child.Properties["whenCreated"].Value as DateTime?
                        });
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.LogSection(LogSection.CoreLib, LogLevel.Debug, ex, "Could not read BitLocker recovery keys of " + DistinguishedName);
            }
        }
    }
}
