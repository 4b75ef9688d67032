using System.Collections.Generic;
using LS.Models;

namespace LS.IDAL
{
    /// <summary>The reports of the installation, on SQL Server or on the Compact database.</summary>
    public interface IReportRepository
    {
        List<Report> GetReportsWithAssets();
        Report GetReport(string reportQuery);
    }
}
