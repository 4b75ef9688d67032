namespace LS.Models
{
    /// <summary>A report (tsysreports): its query's name and its title.</summary>
    public class Report
    {
        public string Reportquery = "";
        public string ReportTitle = "";
    }
}
