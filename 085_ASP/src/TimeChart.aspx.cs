/*
 * Prepares the time-chart widget's settings form. It wraps the form's controls in a view model,
 * fills the chart-type and legend-position choices with translated labels, and then hands the view
 * model to LS.Widgets.TimeChart.Load.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

public partial class Widgets_TimeChart : LS.BaseControl
{

    protected void Page_Load(object sender, EventArgs e)
    {
        // The view model holds the control objects themselves, not copies of their values.
        ViewModel = new LS.Models.ViewModels.Widgets.TimeChartViewModel
        {
            WidgetForm = WidgetForm,
            ChkShowlegend = chkShowlegend,
            Drplegendposition = drplegendposition,
            Report = report,
            Txtheight = txtheight,
            Charttype = charttype,
            ChkAverages = chkAverages,
            ChkTotals = chkTotals
        };
        // Each item's text includes img markup shown beside the label, while the selected value
        // stays the plain name "Column" or "Line".
        charttype.Items.Add(new ListItem("<img src=\"images/chart_column.png\" width=\"16\" height=\"16\" /> " + LS.Tr.Do("Column"), "Column"));
        charttype.Items.Add(new ListItem("<img src=\"images/chart_line.png\" width=\"16\" height=\"16\" /> " + LS.Tr.Do("Line"), "Line"));
        chkAverages.Text = LS.Tr.Do("Show Average Results");
        chkTotals.Text = LS.Tr.Do("Show Totals");
        chkShowlegend.Text = LS.Tr.Do("Show legend");
        drplegendposition.Items.Add(new ListItem(LS.Tr.Do("Top"), "top")); ;
        drplegendposition.Items.Add(new ListItem(LS.Tr.Do("Right"), "right")); ;
        drplegendposition.Items.Add(new ListItem(LS.Tr.Do("Bottom"), "bottom")); ;
        drplegendposition.Items.Add(new ListItem(LS.Tr.Do("Left"), "left")); 
        // Runs only after both lists are filled, so Load receives them with all their items.
        LS.Widgets.TimeChart.Load(ViewModel);
        save.Text = LS.Tr.Do("Save Settings", LS.Tr.TranslationEncoding.None);
    }

    public LS.Models.ViewModels.Widgets.TimeChartViewModel ViewModel;
}
