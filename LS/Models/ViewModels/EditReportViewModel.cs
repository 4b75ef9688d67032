namespace LS.Models.ViewModels
{
    /// <summary>What the report editor (~/Report/editreport.aspx) shows: its query builder's id (empty while the user
    /// holds all he may open), the report's title and query, and when and by whom it was last saved.</summary>
    public class EditReportViewModel
    {
        public string QbId = "";
        public string ReportTitle = "";
        public string ReportSql = "";
        public string DefaultSql = "";
        public string PrevLink = "";
        public bool ShowTitle = true;
        public string LastSaved = "";
        public string LastSavedBy = "";
    }
}
