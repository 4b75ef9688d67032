/*
 * Carries one asset's client record as read from SCCM: its identity, operating system, hardware
 * and last scan. The adapter and software lists start empty, so callers can add to them without a
 * null check.
 */
using System;
using System.Collections.Generic;

namespace LS.Models.Sccm
{
    /// <summary>An asset's client data in SCCM (tblSccmAsset), with its network adapters and software.</summary>
    public class SccmAsset
    {
        public int SccmAssetId;
        public int AssetId;
        public int ResourceId;
        public int SccmSiteId;
        public string Name;
        public string FullDomainName;
        public string ResourceDomainORWorkgroup;
        public string IpAddress;
        public string OsName;
        public string OsCaption;
        public string OsVersion;
        public string OsManufacturer;
        public string OsSerialNumber;
        public string OperatingSystemNameandVersion;
        public string CsdVersion;
        public string PcManufacturer;
        public string PcModel;
        public string BiosSerialNumber;
        public string CpuManufacturer;
        public int NumberOfProcessors;
        public int NumberOfCores;
        public int NormSpeed;
        /// <summary>
        /// A long, so memory sizes past the range of an int still fit.
        /// </summary>
        public long TotalPhysicalMemory;
        /// <summary>
        /// Not nullable, so a record that is never given a scan date holds DateTime.MinValue.
        /// </summary>
        public DateTime LastScanDate;
        public List<SccmNetworkAdapter> SccmNetworkAdapters = new List<SccmNetworkAdapter>();
        public List<SccmSoftware> SccmSoftwares = new List<SccmSoftware>();
    }
}
