using System.Collections.Generic;

namespace LS.Models.ViewModels
{
    /// <summary>
    /// A report page (report.aspx?det=&amp;title=&amp;@param=): the report's name and title, its parameters as the page
    /// hands them on to ReportJson.aspx (DbParams), and for the Asset Radar logs the scanning servers and the chosen one.
    /// </summary>
    public class ReportLoadViewModel
    {
        public string ReportName = "";
        public string Title = "";
        public string DbParams = "";
        public bool IsAssetRadar;
        /// <summary>Whether the chosen scanning server's Asset Radar runs (tsysASServers.IsAssetRadarEnabled).</summary>
        public bool IsCdrEnabled;
        public string Servername = "";
        public List<ScanServer> ScanServers = new List<ScanServer>();
        public License License;
        public int LicensedAssets;
        /// <summary>Whether ReportInsert.aspx shows its export links (each checks export.aspx's checkIsAllowed when clicked).</summary>
        public bool ShowExport = true;
        /// <summary>Whether the software report shows the software normalization info block: while the installation has no cloud configuration, as the authorization page does (asked when the page reads it, so other reports don't).</summary>
        public bool ShowSoftwareNormalizationInfoBlock => !new Controllers.CloudConfigurationController(new DAL.CloudConfigurationRepository()).GetHasCloudConfiguration();
        /// <summary>The report and its parameters as export.aspx takes them.</summary>
        public string Url => "det=" + System.Web.HttpUtility.UrlEncode(ReportName) + DbParams;
    }
}
