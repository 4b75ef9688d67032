using System;

namespace LS.Models.AssetRadar
{
    /// <summary>A scanning server's asset radar (tsysASServers): its mode, whether its service runs and what it was asked to do.</summary>
    public class AssetRadarServer
    {
        public string ServerName;
        /// <summary>0 disabled, 1 logging only, 2 enabled.</summary>
        public int IsAssetRadarEnabled;
        public bool IsServiceRunning;
        public bool IsAssetRadarCompatible;
        public DateTime? AssetRadarCompatibleLastScanned;
        public bool CheckAssetRadarCompatibilityNow;
        public bool InstallAssetRadarDriverNow;
    }
}
