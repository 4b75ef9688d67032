using System;
using System.Data;
using System.Globalization;
using System.Linq;
using PrineMex.DL.Infrastructure;
using PrineMex.Domain.Scanning;

namespace PrineMex.Utilities.Wmi
{
    /// <summary>
    /// What the computer scan stores of an asset's scanned data without reaching WMI: as the
    /// agents' scans (PushScanning2) deliver it.
    /// </summary>
    public partial class WmiScanningManager
    {
        /// <summary>
        /// Adds an OS code that tsysOS does not list yet, named by its code until it is named.
        /// </summary>
        public void UpdateTsysOsList(string osCode, IDbConnection sqlConnection, IScanningAsset asset = null)
        {
            if (string.IsNullOrWhiteSpace(osCode))
            {
                return;
            }

            if (DB.Instance.ExecuteScalar(sqlConnection, "SELECT OScode FROM tsysOS WHERE OScode = @oscode", DB.Instance.NewDBParameter("@oscode", osCode)) == null)
            {
                DB.Instance.ExecuteNonQuery(sqlConnection, "INSERT INTO tsysOS (OScode, OSname) VALUES (@oscode, @oscode)", DB.Instance.NewDBParameter("@oscode", osCode));
            }
        }

        /// <summary>
        /// Stores the serial number of the asset's computer system product (its IdentifyingNumber)
        /// unless the user locked it.
        /// </summary>
        public void UpdateAssetCustomFromCSP(IDbConnection sqlConnection, ScanningAsset myScanningAsset, DateTime dbDateTime)
        {
            DB.Instance.ExecuteNonQuery(sqlConnection, "UPDATE tblAssetCustom SET Serialnumber = @serial, SerialNumberScanned = @serial, Lastchanged = @changed WHERE AssetID = @assetid AND (Serialnumberlock IS NULL OR Serialnumberlock = 0)",
                DB.Instance.NewDBParameter("@serial", (object)myScanningAsset.SerialNumber ?? DBNull.Value), DB.Instance.NewDBParameter("@changed", dbDateTime),
                DB.Instance.NewDBParameter("@assetid", myScanningAsset.AssetIdNumeric));
        }

        /// <summary>
        /// Stores the model and manufacturer of the asset's computer system, each unless locked.
        /// </summary>
        public void UpdateAssetCustomFromCS(IDbConnection sqlConnection, string model, string manufacturer, string assetId)
        {
            DB.Instance.ExecuteNonQuery(sqlConnection, "UPDATE tblAssetCustom SET Model = @model, Lastchanged = GETDATE() WHERE AssetID = @assetid AND (Modellock IS NULL OR Modellock = 0)",
                DB.Instance.NewDBParameter("@model", (object)model ?? DBNull.Value), DB.Instance.NewDBParameter("@assetid", assetId));
            DB.Instance.ExecuteNonQuery(sqlConnection, "UPDATE tblAssetCustom SET Manufacturer = @manufacturer, Lastchanged = GETDATE() WHERE AssetID = @assetid AND (Manufacturerlock IS NULL OR Manufacturerlock = 0)",
                DB.Instance.NewDBParameter("@manufacturer", (object)manufacturer ?? DBNull.Value), DB.Instance.NewDBParameter("@assetid", assetId));
        }

        /// <summary>
        /// The kind of an uptime event (tblUptime.EventType) by its Windows event code: 1 start
        /// (6005, 6009), 2 shutdown (6006, 1074), 3 unexpected shutdown (6008), 4 sleep (42), 5
        /// wake (1, 107); 0 for other codes.
        /// </summary>
        public static int uptimeCodeWmiToDb(ushort eventCode)
        {
            switch (eventCode)
            {
                case 6005:
                case 6009:
                    return 1;
                case 6006:
                case 1074:
                    return 2;
                case 6008:
                    return 3;
                case 42:
                    return 4;
                case 1:
                case 107:
                    return 5;
                default:
                    return 0;
            }
        }

        /// <summary>
        /// The time of an unexpected shutdown from the data of its 6008 event, which holds the
        /// time and the date as text ("10:15:00 PM 3/5/2024", with or without the invariant
        /// control marks that Windows writes into them).
        /// </summary>
        public static DateTime event6008DataToDateTime(string data)
        {
            var text = new string((data ?? string.Empty).Where(c => !char.IsControl(c) && c != '\u200E' && c != '\u200F').ToArray()).Trim();
            var parts = text.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
            var reordered = parts.Length >= 2 ? parts[parts.Length - 1] + " " + string.Join(" ", parts, 0, parts.Length - 1) : text;
            return DateTime.Parse(reordered, CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Whether the antivirus of a Security Center productState (decimal, 0xAABBCC) scans on
        /// access: bit 0x10 of its scanner byte BB is set (397568 = 0x061100 does), or the state is
        /// the ENABLED of a running Windows Defender that the scan reads from the services.
        /// </summary>
        public static bool AntivirusEnabled(string productState)
        {
            return productState == "ENABLED" || int.TryParse(productState, out int state) && (state & 0x1000) != 0;
        }

        /// <summary>
        /// Whether the signatures of a Security Center productState (decimal, 0xAABBCC) are up to
        /// date: bit 0x10 of its signature byte CC is clear.
        /// </summary>
        public static bool AntivirusUpToDate(string productState)
        {
            return int.TryParse(productState, out int state) && (state & 0x10) == 0;
        }
    }
}
