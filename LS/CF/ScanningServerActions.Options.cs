using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Web;
using LS.Enums;

namespace LS.CF
{
    public static partial class ScanningServerActions
    {
        /// <summary>
        /// The options of a scanning target that the targets list shows (ShowOptions.aspx): an IP range's scan options
        /// (type IPrange, IprangeID), an asset collection's use of DNS names (AssetGroup, AssetGroupScanID), a domain's
        /// check interval and its OU and site filters (ActiveScanning, AsDomainId).
        /// </summary>
        public static void LoadOptions(object sender, EventArgs e, ref DataTable OptionInformations, ref DataTable SiteInformation, ref DataTable ExtraInformation)
        {
            HttpRequest request = HttpContext.Current.Request;
            switch (request["type"])
            {
                case "IPrange":
                    OptionInformations = DB.ExecuteDataset("SELECT * FROM tsysIPScanRanges WHERE IprangeID = @id", DB.NewDBParameter("@id", Convert.ToInt32(request["IprangeID"])));
                    break;
                case "AssetGroup":
                    OptionInformations = DB.ExecuteDataset("SELECT DNS FROM tsysAssetGroupScan WHERE AssetGroupScanID = @id", DB.NewDBParameter("@id", Convert.ToInt32(request["AssetGroupScanID"])));
                    break;
                case "ActiveScanning":
                    ExtraInformation = DB.ExecuteDataset("SELECT IntervalInSeconds, MinRescanTimeInSeconds, MaxRescanTimeInSeconds, OUFilters, SiteFilters FROM tsysASDomains WHERE AsDomainId = @id",
                        DB.NewDBParameter("@id", Convert.ToInt32(request["AsDomainId"])));
                    DataRow domain = ExtraInformation.Rows.Cast<DataRow>().FirstOrDefault();
                    OptionInformations = Filters("OU", domain == null ? "" : domain["OUFilters"].ToString());
                    SiteInformation = Filters("Sitename", domain == null ? "" : domain["SiteFilters"].ToString());
                    break;
            }
        }

        /// <summary>
        /// The schedule of a scanning target (ShowSchedule.aspx): an IP range's (type IPrange, IprangeID), an asset collection's
        /// (AssetGroup, AssetGroupScanID), a directory computer, user or event log schedule's interval (Adsischedule, userschedule,
        /// EventlogScan; ScheduleID).
        /// </summary>
        public static void LoadSchedule(object sender, EventArgs e, ref DataRow SchedInformation)
        {
            HttpRequest request = HttpContext.Current.Request;
            if (request["type"] == "IPrange")
                SchedInformation = DB.ExecuteDataset("SELECT * FROM tsysIPScanRanges WHERE IprangeID = @id", DB.NewDBParameter("@id", Convert.ToInt32(request["IprangeID"])))
                    .Rows.Cast<DataRow>().FirstOrDefault();
            else if (ScheduleLinks.ContainsKey(request["type"] ?? ""))
                SchedInformation = new ScanningTarget(ScheduleLinks[request["type"]], request["AssetGroupScanID"] ?? request["ScheduleID"] ?? "", "").Information();
        }

        /// <summary>The kinds of target whose schedule the targets list links by the type it names.</summary>
        private static readonly Dictionary<string, ScanningTargetType> ScheduleLinks = new Dictionary<string, ScanningTargetType>
        {
            { "AssetGroup", ScanningTargetType.AssetGroup }, { "Adsischedule", ScanningTargetType.WindowsComputer },
            { "userschedule", ScanningTargetType.ADUserPath }, { "EventlogScan", ScanningTargetType.EventlogComputer }
        };

        /// <summary>The filters of a domain's active scanning (each ended by $) as the rows of one column.</summary>
        internal static DataTable Filters(string column, string filters)
        {
            var table = new DataTable();
            table.Columns.Add(column);
            foreach (string filter in filters.Split('$').Where(f => f.Trim() != "")) table.Rows.Add(filter);
            return table;
        }
    }
}
