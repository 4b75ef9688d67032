/*
 * Lists reports with their assets and fetches one report by its query text, passing each call to
 * the repository given at construction.
 */
using System.Collections.Generic;
using LS.IDAL;
using LS.Models;

namespace LS.Controllers
{
    public class ReportController
    {
        private readonly IReportRepository repository;

        public ReportController(IReportRepository repository)
        {
            this.repository = repository;
        }

        public List<Report> GetReportsWithAssets()
        {
            return repository.GetReportsWithAssets();
        }

        public Report GetReport(string reportQuery)
        {
            return repository.GetReport(reportQuery);
        }
    }
}
