using System.Collections.Generic;
using LS.Enums;

namespace LS.Models.ViewModels.Widgets
{
    /// <summary>What the number widget shows and offers: a report's row count, or a table's row count or column sum, minimum or maximum.</summary>
    public class NumberViewModel
    {
        public string NumberTitle;
        public string Icon;
        public bool IsReport;
        public string ReportQuery;
        public string TableName;
        public string ColumnName;
        public ColumnAggregationType ColumnAgg = ColumnAggregationType.SUM;
        public double NumberValue;
        public Dictionary<string, string> Reports = new Dictionary<string, string>();
        public List<string> Tables = new List<string>();
    }
}
