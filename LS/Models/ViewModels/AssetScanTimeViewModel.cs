using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using LS.Enums;

namespace LS.Models.ViewModels
{
    /// <summary>When each kind of scan last reached an asset (Asset/AssetScanTime.aspx).</summary>
    public class AssetScanTimeViewModel
    {
        /// <summary>The asset's row with the last time of each kind of scan, a column each.</summary>
        public DataTable DsAsset;
        /// <summary>The latest LsPush version (tsysConfig).</summary>
        public DataTable DsLsClient;
        /// <summary>A Windows asset's scan items with their wait time, last attempt and duration.</summary>
        public DataTable DsScanTime;
        public List<IndirectScan> IndirectScans = new List<IndirectScan>();
        /// <summary>The last change that device recognition made to the asset.</summary>
        public DateTime? LastAssetChangeLog;
        public AssetType AssetType;
        public bool ShowNotScannedTargets;
        public bool HasSummaryData;
        public bool HasDirectAgentlessData;
        public bool HasIndirectAgentlessData;
        public bool HasLimitedAgentlessData;
        public bool HasAgentData;

        public bool IsWindows => AssetType == AssetType.Windows;
        public bool IsWindowsOrLinuxOrMac => IsWindows || AssetType == AssetType.Linux || AssetType == AssetType.Macintosh;

        /// <summary>The latest of the dates (a column's value or an indirect scan), or "Never".</summary>
        public string GetDateOrNever(params object[] values)
        {
            DateTime? latest = Dates(values).Max();
            return latest == null ? "Never" : latest.Value.ToString(User.Current().DateFormat + " HH:mm:ss");
        }

        /// <summary>"hidden" where none of the values holds anything.</summary>
        public string HiddenIfEmpty(params object[] values)
        {
            return HiddenIfTrue(values.All(x => x == null || x is DBNull || x.ToString() == ""));
        }

        public string HiddenIfTrue(bool hidden)
        {
            return hidden ? "hidden" : string.Empty;
        }

        private static IEnumerable<DateTime?> Dates(object[] values)
        {
            foreach (object value in values)
            {
                if (value is DateTime) yield return (DateTime)value;
                else if (value is IndirectScan) yield return ((IndirectScan)value).LastChanged;
            }
        }
    }
}
