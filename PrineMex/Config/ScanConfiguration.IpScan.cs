/*
 * Holds the lookup caches of IP scanning, the MAC blacklist filter and a map from each address to
 * the time a switch lookup last queued it. All of them are created with the configuration.
 */
using System;
using System.Collections.Generic;
using PrineMex.BL;
using PrineMex.BL.DatabaseCache;

namespace PrineMex.Config
{
    public partial class ScanConfiguration
    {
        public TsysAssetTypeExcludeCache TsysAssetTypeExclude { get; } = new TsysAssetTypeExcludeCache();
        public TsysIPLocationsCache TsysIPLocations { get; } = new TsysIPLocationsCache();
        public TsysOidLookupCache TsysOidLookup { get; } = new TsysOidLookupCache();
        public MacAddressBlackListFilter MacAddressBlackListFilter { get; } = new MacAddressBlackListFilter();

        /// <summary>
        /// When each address that a switch's interfaces hold was last queued for a scan.
        /// </summary>
        public object LockSwitchRangeLookups { get; } = new object();
        /// <summary>
        /// This is a plain Dictionary, which is not safe for concurrent writes, so access across
        /// threads needs LockSwitchRangeLookups held.
        /// </summary>
        public Dictionary<string, DateTime> SwitchRangeLookups { get; } = new Dictionary<string, DateTime>();
    }
}
