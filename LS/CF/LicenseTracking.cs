/*
 * Each method fills one license list for the tracking pages by replacing the caller's table with a
 * fresh query result sorted by name; no state is shared between them.
 */
using System.Data;

namespace LS.CF
{
    /// <summary>The license lists of the license tracking pages (Software/licenses/).</summary>
    public static class LicenseTracking
    {
        public static void LoadSoftwareLicences(ref DataTable TblLicenses)
        {
            TblLicenses = DB.ExecuteDataset("SELECT LicenseID, Name FROM tblSqlLicenses ORDER BY Name");
        }

        public static void LoadWindowsLicences(ref DataTable Tbloslicenses)
        {
            // The key column is renamed to OSLicenseidID, so anything bound to this table must use
            // that alias.
            Tbloslicenses = DB.ExecuteDataset("SELECT OSLicenseID AS OSLicenseidID, OS FROM tblOsLicenses ORDER BY OS");
        }

        public static void LoadSqlLicences(ref DataTable TblSQLLicenses)
        {
            TblSQLLicenses = DB.ExecuteDataset("SELECT LicenseID, Name FROM tblSqlLicenses WHERE LicenseType > 0 ORDER BY Name");
        }
    }
}
