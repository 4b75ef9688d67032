using System.Collections.Generic;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;

namespace LS.Models.ViewModels.Widgets
{
    /// <summary>The chart widget's controls and what it draws: a report's rows counted by their first column.</summary>
    public class ChartViewModel
    {
        public HtmlForm WidgetForm;
        public CheckBox Chkdatatable;
        public CheckBox ChkShowlegend;
        public DropDownList Drplegendposition;
        public DropDownList Report;
        public TextBox Txtheight;
        public RadioButtonList Charttype;
        public DataGrid Tabledata;
        public TextBox Txtshowtop;

        public string Title = "";
        public string Error = "";
        public int Height = 200;
        public List<string> Labels = new List<string>();
        public List<int> Values = new List<int>();
    }
}
