using System.Data;
using System.Linq;
using LS.Models.DriverScanning;

namespace LS.WS
{
    /// <summary>
    /// Loads the drivers tab of an asset (Asset/Drivers.aspx) from the drivers its scans store (tblWindowsDrivers by
    /// section: name, maker, version, INF file) and each section's scan item (tsysWaitTime named after the section in
    /// lower case; WaitDays -1 is not scanned, and a section without a row is scanned, as the service scans it).
    /// </summary>
    public static class DriverData
    {
        public static DriverInfo Load(DriverInfo info)
        {
            info.SystemDrivers = Drivers(info.AssetId, "SYSTEMDRIVERS").Select(x => new SystemDriver
            {
                Caption = x["Name"].ToString(), Name = x["Name"].ToString(), PathName = x["InfName"].ToString()
            }).ToList();
            info.PnpSignedDrivers = Drivers(info.AssetId, "PNPSIGNEDDRIVERS").Select(x => new PnpSignedDriver
            {
                DeviceName = x["Name"].ToString(), FriendlyName = x["Name"].ToString(), DriverProviderName = x["Manufacturer"].ToString(),
                DriverVersion = x["Version"].ToString()
            }).ToList();
            info.PrinterDrivers = Drivers(info.AssetId, "PRINTERDRIVERS").Select(x => new PrinterDriver
            {
                Name = x["Name"].ToString(), Version = x["Version"].ToString(), DriverVersion = x["Version"].ToString(),
                Provider = x["Manufacturer"].ToString(), DriverPath = x["InfName"].ToString()
            }).ToList();
            info.SystemDriverScanTime = ScanTime(info.AssetId, "systemdrivers");
            info.PnpSignedDriverScanTime = ScanTime(info.AssetId, "pnpsigneddrivers");
            info.PrinterDriversScanTime = ScanTime(info.AssetId, "printerdrivers");
            info.IsSystemDriverScanningEnabled = Scanned("systemdrivers");
            info.IsPnpSignedDriverScanningEnabled = Scanned("pnpsigneddrivers");
            info.IsPrinterDriverScanningEnabled = Scanned("printerdrivers");
            return info;
        }

        private static System.Collections.Generic.IEnumerable<DataRow> Drivers(int assetId, string section)
        {
            return DB.ExecuteDataset("SELECT Name, Manufacturer, Version, DriverDate, InfName FROM tblWindowsDrivers WHERE AssetID = @assetId AND Section = @section ORDER BY Name",
                DB.NewDBParameter("@assetId", assetId), DB.NewDBParameter("@section", section)).Rows.Cast<DataRow>();
        }

        /// <summary>The section's last scan of the asset: the item's name, wait days, last scan and scan time; null where never scanned.</summary>
        private static DataRow ScanTime(int assetId, string item)
        {
            DataTable table = DB.ExecuteDataset(@"SELECT tsysWaitTime.CFGname, tsysWaitTime.WaitDays, TsysLastscan.Lasttime, TsysLastscan.Scantime
FROM tsysWaitTime INNER JOIN TsysLastscan ON TsysLastscan.CFGcode = tsysWaitTime.CFGCode WHERE tsysWaitTime.CFGname = @item AND TsysLastscan.AssetID = @assetId",
                DB.NewDBParameter("@item", item), DB.NewDBParameter("@assetId", assetId));
            return table.Rows.Count == 0 ? null : table.Rows[0];
        }

        private static bool Scanned(string item)
        {
            object days = DB.ExecuteScalar("SELECT WaitDays FROM tsysWaitTime WHERE CFGname = @item", DB.NewDBParameter("@item", item));
            return days == null || System.Convert.ToInt32(days) != -1;
        }
    }
}
