using System;
using System.Collections.Generic;
using System.Text;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using LS.Enums;

namespace LS.Models.ViewModels.Widgets
{
    /// <summary>The time chart widget's controls and what it draws: a report's rows counted per period of a time range.</summary>
    public class TimeChartViewModel
    {
        public HtmlForm WidgetForm;
        public CheckBox ChkShowlegend;
        public DropDownList Drplegendposition;
        public DropDownList Report;
        public TextBox Txtheight;
        public RadioButtonList Charttype;
        public CheckBox ChkAverages;
        public CheckBox ChkTotals;

        public string Height = "200";
        public TimeRange TimeRange = TimeRange.Last7Days;
        public DateTime Startdate = DateTime.MinValue;
        public DateTime Enddate = DateTime.MinValue;
        public string Error = "";
        public string Title = "";
        /// <summary>The periods' labels as a script's array.</summary>
        public StringBuilder TicksList = new StringBuilder("[]");
        public string ChartTypeSelected = "column";
        /// <summary>Each line's values as a script's array, with its legend in <see cref="LegendList"/>.</summary>
        public List<string> DataList = new List<string>();
        public List<string> LegendList = new List<string>();
        public bool Showlegend;
        public string LegendPosition = "top";
    }
}
