using System.Collections.Generic;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;

namespace LS.Models.ViewModels.Widgets
{
    /// <summary>The agent tracker widget's controls and what it draws: a team's and its agents' helpdesk work per period of a time range.</summary>
    public class AgentTrackerViewModel
    {
        public HtmlForm WidgetForm;
        public DropDownList SelectTeams;
        public DropDownList SelectAgent;
        public DropDownList SelectAgent2;
        public DropDownList SelectReport;
        public RadioButtonList ChartType;
        public CheckBox ChkDatatable;
        public CheckBox ChkShowlegend;
        public DropDownList Drplegendposition;
        public TextBox Txtrange1;
        public TextBox Txtrange2;
        public CheckBox Chkagentdata;
        public HtmlSelect Rangeselect;
        public HtmlInputRadioButton RangeTypeAT1;
        public HtmlInputRadioButton RangeTypeAT2;

        public string Title = "";
        public string Error = "";
        /// <summary>The periods' labels, and each line's legend with its count per period.</summary>
        public List<string> Labels = new List<string>();
        public List<KeyValuePair<string, List<int>>> Series = new List<KeyValuePair<string, List<int>>>();
    }
}
