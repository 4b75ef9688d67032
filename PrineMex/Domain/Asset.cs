/*
 * Holds an asset row's core columns as plain settable properties with no logic. The other parts of
 * this partial class add the recognition and agent fields.
 */
using System;
using System.Collections.Generic;
using PrineMex.Utilities.BaseClasses;

namespace PrineMex.Domain
{
    /// <summary>
    /// An asset (tblAssets).
    /// </summary>
    public partial class Asset
    {
        public int Id { get; set; }
        public AssetTypes Assettype { get; set; }
        public bool AssetTypeLock { get; set; }
        public string Scanserver { get; set; }
        public string ServiceVersion { get; set; }
        public DateTime Lastseen { get; set; }
        public DateTime Firstseen { get; set; }
        /// <summary>
        /// Nullable, unlike Lastseen and Firstseen, so a row without a value reads as null.
        /// </summary>
        public DateTime? Lasttried { get; set; }
        public string AssetName { get; set; }
        public string Domain { get; set; }
        public string FQDN { get; set; }
        public string IPAddress { get; set; }
        /// <summary>
        /// Not initialized, so it is null until set, unlike AssetMacAddresses, which starts as an
        /// empty list.
        /// </summary>
        public List<AssetCustom> AssetCustom { get; set; }
        public bool ManualMAC { get; set; }
        public string Mac { get; set; }
        public DateTime LastChanged { get; set; }
        public int LocationID { get; set; }
        public decimal? Memory { get; set; }
        public string AssetUnique { get; set; }
    }
}
