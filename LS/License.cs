using System;
using LS.Controllers;
using LS.Enums;

namespace LS
{
    /// <summary>
    /// The installation's license, read from the key stored in tsysConfig. The key's format is the maker's: this
    /// web console decodes none, so a stored key is never taken as valid and an installation without one has NoKey.
    /// </summary>
    public partial class License
    {
        public LicenseStatus Status = LicenseStatus.NoKey;
        public string OrderReference = "";

        public string UpdateCheckOrderReference
        {
            get { return Status == LicenseStatus.Valid || Status == LicenseStatus.ValidKey ? OrderReference : ""; }
        }

        /// <summary>The license of the installation, kept in the cache once read (under License, LicenseSettings, license, LSProductVersion, LicenseInfo, Ls_Features and LicenseValid, the names the
        /// pages read it by).</summary>
        public static License Current()
        {
            var license = CacheController.GetFromCache(CacheItem.License) as License;
            if (license != null) return license;
            object key = DB.ExecuteScalar("SELECT TOP 1 LicenseKey FROM tsysConfig");
            license = new License { Status = key == null || key == DBNull.Value || key.ToString() == "" ? LicenseStatus.NoKey : LicenseStatus.Unauthorized };
            CacheController.SetCacheItem(CacheItem.License, license);
            CacheController.SetCacheItem(CacheItem.LicenseSettings, license);
            CacheController.SetCacheItem(CacheItem.license, license);
            CacheController.SetCacheItem(CacheItem.LSProductVersion, license);
            CacheController.SetCacheItem(CacheItem.LicenseInfo, license);
            CacheController.SetCacheItem(CacheItem.Ls_Features, license);
            CacheController.SetCacheItem(CacheItem.LicenseValid, license);
            return license;
        }

        /// <summary>True where the license gives access to the paid features.</summary>
        public bool HasAccessToFeatures()
        {
            return Status == LicenseStatus.Valid || Status == LicenseStatus.ValidKey;
        }
    }
}
