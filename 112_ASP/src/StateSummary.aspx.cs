/*
 * Page code-behind that hands setup to LS.Widgets.StateSummary.Load, which fills the public fields
 * and the report and save controls by reference. At render time it runs one ticket state summary
 * query and builds a tilde-joined list of state ids. Page_Load runs before Render, so states and
 * report are already set when Render uses them.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.ServiceModel;
using System.Web;
using System.Web.SessionState;
using System.Web.Profile;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using LS;
using LS.Models;
using LS.WS;
using LS.ViewModels;

public partial class Widgets_StateSummary :  LS.NoViewStatePage
{
    public string title;
    public WebUser assetuser;
    public Dictionary<string, string> parameters;     
    public DataTable allstates;
    public DataTable states;     
    public DataTable result;
    public string statesstr;

    protected DefaultProfile Profile { get { return (DefaultProfile)Context.Profile; } }
    protected ASP.global_asax ApplicationInstance { get { return (ASP.global_asax)Context.ApplicationInstance; } }

    protected void Page_Load(object sender, EventArgs e)
    {
        LS.Widgets.StateSummary.Load(sender, e, ref allstates, ref assetuser, ref parameters, ref report, ref result, ref save, ref states, ref title);
    }

    protected override void Render(HtmlTextWriter w)
    {
        Warehouse warehouse = new Warehouse();

        // Values 1 to 4 group the summary by user, priority, type or source; any other value
        // leaves result as Load set it.
        if (report.SelectedValue == "1")
        {
            result = warehouse.GetTicketStateSummaryUser(states, TabControlID);
        }
        else if (report.SelectedValue == "2")
        {
            result = warehouse.GetTicketStateSummaryPriority(states, TabControlID);
        }
        else if (report.SelectedValue == "3")
        {
            result = warehouse.GetTicketStateSummaryType(states, TabControlID);
        }
        else if (report.SelectedValue == "4")
        {
            result = warehouse.GetTicketStateSummarySource(states, TabControlID);
        }

        // statesstr is rebuilt on each render; for example, rows with ids 3, 5 and 8 give "3~5~8",
        // and an empty states table gives "".
        statesstr = "";
        foreach (DataRow dr in states.Rows)
        {
            // The tilde goes only between ids, so there is none at the start or end.
            if (statesstr != "") statesstr += "~";
            statesstr += dr["ticketstateid"];
        }

        // base.Render runs last, after result and statesstr have been computed above.
        base.Render(w);
    }
}
