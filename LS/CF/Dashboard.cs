using System.Data;

namespace LS.CF
{
    /// <summary>
    /// The alert report dashboard's configuration page (configuration/Reports/Default.aspx): the widget's reload time
    /// (Advancedsettings), the dashboard pages and, for each, its reports (Reportpages).
    /// </summary>
    public static class Dashboard
    {
        public static void Load(ref DataTable Advancedsettings, ref DataTable Pages, ref DataTable Reportpages)
        {
            Advancedsettings = DB.ExecuteDataset("SELECT Refresh FROM tsysDashboardSettings");
            Pages = DB.ExecuteDataset("SELECT PageID, PageName, PageImage FROM tsysDashboardPages ORDER BY PageName");
            Reportpages = DB.ExecuteDataset(@"SELECT tsysDashboardReports.PageID, COUNT(tsysDashboardReports.HomepageID) AS Total FROM tsysDashboardReports
                GROUP BY tsysDashboardReports.PageID");
        }
    }
}
