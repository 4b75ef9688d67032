/*
 * Saves a scan's drivers over one connection that stays open for the whole save. For each section
 * in the XML data, it deletes the asset's rows of that section and then inserts one row per
 * driver, with Lastchanged set by GETDATE() on the database. Rows are keyed by AssetIdNumeric, so
 * that must be set before the call. The statements run one by one without a transaction, so a
 * failure partway leaves the sections already written as they are.
 */
using System;
using System.Data;
using PrineMex.Domain.DriverScanning;
using PrineMex.Domain.Scanning;
using PrineMex.IBL.DriverScanning;
using PrineMex.Utilities.Data;

namespace PrineMex.BL.DriverScanning
{
    /// <summary>
    /// The drivers of assets (tblWindowsDrivers, by section): each section a scan holds replaces the
    /// asset's stored drivers of that section; skipped sections stay as they are.
    /// </summary>
    public class DriverScanningManager : IDriverScanningManager
    {
        private readonly IDB db;

        public DriverScanningManager(IDB db)
        {
            this.db = db;
        }

        /// <summary>
        /// The scanningAsset and xmlDriverData must not be null, since both are read without a
        /// check.
        /// </summary>
        public void SaveWindowsDriverDataRetrievedFromXml(ScanningAsset scanningAsset, XmlDriverData xmlDriverData)
        {
            using (IDbConnection connection = db.NewDbConnection())
            {
                db.OpenConn(connection);
                // Only sections in Sections are touched. A section with an empty driver list still
                // runs its delete, which clears that section.
                foreach (var section in xmlDriverData.Sections)
                {
                    // Deleting first makes a rescan replace the section's drivers instead of
                    // adding duplicates beside them.
                    db.ExecuteNonQuery(connection, "DELETE FROM tblWindowsDrivers WHERE AssetID = @assetid AND Section = @section",
                        db.NewDBParameter("@assetid", scanningAsset.AssetIdNumeric), db.NewDBParameter("@section", section.Key));
                    foreach (var driver in section.Value)
                    {
                        // A null name is stored as an empty string, and the other null fields are
                        // stored as database nulls.
                        db.ExecuteNonQuery(connection, "INSERT INTO tblWindowsDrivers (AssetID, Section, Name, Manufacturer, Version, DriverDate, InfName, Lastchanged) VALUES (@assetid, @section, @name, @manufacturer, @version, @date, @inf, GETDATE())",
                            db.NewDBParameter("@assetid", scanningAsset.AssetIdNumeric), db.NewDBParameter("@section", section.Key),
                            db.NewDBParameter("@name", driver.Name ?? string.Empty), db.NewDBParameter("@manufacturer", (object)driver.Manufacturer ?? DBNull.Value),
                            db.NewDBParameter("@version", (object)driver.Version ?? DBNull.Value), db.NewDBParameter("@date", (object)driver.Date ?? DBNull.Value),
                            db.NewDBParameter("@inf", (object)driver.InfName ?? DBNull.Value));
                    }
                }

                // This is skipped if a statement throws, but the using block still disposes the
                // connection.
                db.CloseConn(connection);
            }
        }
    }
}
