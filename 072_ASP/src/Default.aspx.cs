/*
 * Code-behind for the helpdesk setup page: each load fetches the setup row and SLA table, marks
 * two left-navigation entries active, and a helper turns stored flag strings into an HTML checked
 * attribute.
 */
using System;
using System.Web.UI;
using System.Data;
using System.Web.UI.WebControls;
using LS;
using System.Web.UI.HtmlControls;
using System.Collections.Generic;
using LS.Controllers.Helpdesk;
using LS.Controllers;
using LS.Models.Helpdesk;
using LS.Enums;

public partial class configuration_HelpdeskSetup_Default : Page
{
    public DataRow DsSetup { get; set; }
    public DataRow businesshours { get; set; }
    public Dictionary<int, EventType> DicEventTypes { get; set; }
    public DataTable DsAgentExclusions { get; set; }
    public DataTable DsOtherExclusions { get; set; }
    public DataTable DsSLAs { get; set; }
    public DataTable DsShownClientRelations { get; set; }

    protected void Page_Load(object sender, EventArgs e)
    {
        // There is no postback check, so both queries run on every request.
        DsSetup = HelpdeskSetup.GetHelpdeskSetup();
        DsSLAs = SLA.GetSLAs();

        ((HtmlGenericControl)Master.FindControl("leftNavMainCtgConfig")).Attributes["class"] += "_active";
        ((HtmlGenericControl)Master.FindControl("leftNavCtgConfigHelpdeskSetup")).Attributes["class"] += "_active";
    }

    /// <summary>
    /// Returns markup text, not a boolean, so the result can be written straight into an input tag.
    /// </summary>
    public static string ConvertChecked(string data)
    {
        if (data != null)
        {
            string lowerdata = data.ToLower();
            // The comparison ignores case, so "Off" and "FALSE" give an empty string, while any
            // other text, such as "1" or "yes", gives the checked attribute.
            if (lowerdata == "" || lowerdata == "0" || lowerdata == "off" || lowerdata == "false") return "";
            else return "checked=\"checked\"";
        }
        else return "";
    }
}
