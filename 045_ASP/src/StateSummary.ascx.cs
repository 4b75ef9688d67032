/*
 * Code-behind for a state summary widget: it checks agent access, sets the translated text of the
 * save button, and hands its controls and data fields to a shared loader.
 */
using System;
using LS;
using System.Data;
using System.Data.SqlClient;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;

public class Widgets_StateSummary : BaseControl
{
    protected DropDownList report;
    protected Button save;
    protected HiddenField excludestates;
    protected HtmlForm WidgetForm;

    public DataTable result;
    public string title;
    public DataTable states;
    public DataTable allstates;
    public string statesstr;

    protected void Page_Load(object sender, EventArgs e)
    {
        LS.User.Current().CheckAgentRedirect();

        save.Text = Tr.Do("Save Settings");

        // Every argument is passed by ref, so the loader can assign the result, title, state
        // tables and string, and these fields hold whatever it leaves there.
        LS.Widgets.StateSummary.Load(sender, e, ref WidgetForm, ref result, ref title, ref report, ref states, ref excludestates , ref allstates, ref statesstr);
    }
}
