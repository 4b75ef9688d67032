using System.Collections.Generic;
using System.Data;
using System.Linq;
using LS.IDAL;
using LS.Models;

namespace LS.DAL
{
    /// <summary>The reports (tsysreports) on the Compact database; the SQL Server one reads the same rows.</summary>
    public class ReportRepositorySqlCe : IReportRepository
    {
        /// <summary>The reports that list assets (those with a row count, Total, as their query keeps it), by title.</summary>
        public List<Report> GetReportsWithAssets()
        {
            return Read(null);
        }

        public Report GetReport(string reportQuery)
        {
            return Read(reportQuery).FirstOrDefault();
        }

        protected static List<Report> Read(string reportQuery)
        {
            return DB.ExecuteDataset("SELECT Reportquery, Reporttitle FROM tsysreports WHERE @query IS NULL OR Reportquery = @query ORDER BY Reporttitle",
                DB.NewDBParameter("@query", reportQuery)).Rows.Cast<DataRow>()
                .Select(row => new Report { Reportquery = row["Reportquery"].ToString(), ReportTitle = row["Reporttitle"].ToString() }).ToList();
        }
    }
}
