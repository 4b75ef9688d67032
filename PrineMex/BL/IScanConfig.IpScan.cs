/*
 * Adds the IP scan settings, the lookup caches, the MAC blacklist and the switch range lookups.
 */
using System;
using System.Collections.Generic;
using PrineMex.BL.DatabaseCache;

namespace PrineMex.BL
{
    public partial interface IScanConfig
    {
        bool WWWHeaders { get; set; }
        TsysAssetTypeExcludeCache TsysAssetTypeExclude { get; }
        TsysIPLocationsCache TsysIPLocations { get; }
        TsysOidLookupCache TsysOidLookup { get; }
        MacAddressBlackListFilter MacAddressBlackListFilter { get; }
        /// <summary>
        /// Held around each use of SwitchRangeLookups, a plain Dictionary with no locking of its
        /// own.
        /// </summary>
        object LockSwitchRangeLookups { get; }
        Dictionary<string, DateTime> SwitchRangeLookups { get; }
        void IncrementTotalProcessed();
    }
}
