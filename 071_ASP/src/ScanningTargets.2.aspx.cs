/*
 * Serves a scanning-target list page. Page_Load reads filters, paging and sort direction from the
 * query string, then fetches a DataTable of targets for the current user's sites into Targets. The
 * public helpers turn "true"/other strings into markup attribute text.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.ComponentModel;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Data.Sql;
using System.Data.SqlClient;
using System.Web.UI.WebControls.WebParts;
using LS.Enums;
using Ralvorix.FeatureToggles;

public partial class Scanning_ScanningMethods_ScanningTargets : LS.Web.BasePage
{
    /// <summary>
    /// Set to 1 unless the query string carries page above 0, type, target or description, in which
    /// case it becomes 2.
    /// </summary>
    protected int selected;
    protected int sortdirection;
    protected int sortby;
    protected int enabled;
    protected int page;
    protected int type;
    protected string target;
    protected string description;
    protected string Scanserver;
    protected int amount;
    protected DataTable Targets;

    /// <summary>
    /// Expression-bodied, so each read builds a new four-item list.
    /// </summary>
    public List<ScanningTargetType> FeatureGatedTargets => new List<ScanningTargetType>()
    {
        ScanningTargetType.Office365,
        ScanningTargetType.Office365V2,
        ScanningTargetType.Intune,
        ScanningTargetType.IntuneV2
    };

    protected void Page_Load(object sender, EventArgs e)
    {
        // With view state off, every request rebuilds its state from the query string.
        EnableViewState = false;

        // Only the exact value "1" yields 1; anything else, including a missing key, yields 0.
        sortdirection = Request.QueryString["sortdirection"] == "1" ? 1 : 0; 

        selected = 1;

        if ((!String.IsNullOrEmpty(Request.QueryString["enabled"])) && (int.TryParse(Request.QueryString["enabled"], out enabled)))
        {            
            selected = 1;
        }
        else
        {
            // -1 is passed on when the key is absent or not an integer.
            enabled = -1;
        }

        // A missing key makes TryParse fail, so page becomes 0. A value such as -1 parses, leaves
        // selected alone, but being nonzero still takes the paged branch below.
        if (int.TryParse(Request.QueryString["page"], out page))
        {
            if (page > 0)
            {
                selected = 2;
            }
        }
        else
        {
            page = 0;
        }

        if ((!String.IsNullOrEmpty(Request.QueryString["type"])) && (int.TryParse(Request.QueryString["type"], out type)))
        {
            selected = 2;
        }
        else
        {
            // With no usable type, the filter falls back to ScanAll.
            type = (int)ScanningTargetType.ScanAll;
        }

        if (!String.IsNullOrEmpty(Request.QueryString["target"]))
        {
            target = Request.QueryString["target"];
            selected = 2;
        }
        else
        {
            target = "";
        }

        if (!String.IsNullOrEmpty(Request.QueryString["description"]))
        {
            description = Request.QueryString["description"];
            selected = 2;
        }
        else
        {
            description = "";
        }
        

        LS.Scanning scanning = new LS.Scanning(LS.Global.ConnectionStrings["ralvorixdb"].ConnectionString);
        LS.User LoggedUser = LS.User.Current();
        int sqlsortdirection = 0;
        String sqlordercol = "";
        // sortby is not set in this method. Values 3 to 6 choose a named column; any other value,
        // including the default 0, orders by Targettype. Only LastScanned gets sqlsortdirection 1.
        switch (sortby)
        {
            case 3:
                sqlordercol = "Domainname";
                sqlsortdirection = 0;
                break;
            case 4:
                sqlordercol = "Description";
                sqlsortdirection = 0;
                break;
            case 5:
                sqlordercol = "LastScanned";
                sqlsortdirection = 1;
                break;
            case 6:
                sqlordercol = "ErrorText";
                sqlsortdirection = 0;
                break;
            default:
                sqlordercol = "Targettype";
                sqlsortdirection = 0;
                break;
        }

        // Page 0 fetches without paging, and amount keeps its prior value. Otherwise the page's
        // rows are fetched, and TargetListSize supplies the total for the same filters.
        if (page == 0)
        {
            Targets = scanning.GetScanningTargets(LoggedUser.Siteid, LoggedUser.Siteid2, sortdirection, enabled, (LS.Enums.ScanningTargetType)type, target, description, Scanserver, sqlordercol, sqlsortdirection, LoggedUser.ReadAllAD);
        }
        else 
        {
            Targets = scanning.GetScanningTargets(LoggedUser.Siteid, LoggedUser.Siteid2, sortdirection, enabled, (LS.Enums.ScanningTargetType)type, target, description, Scanserver, sqlordercol, sqlsortdirection, page, LoggedUser.ReadAllAD);
            amount = scanning.TargetListSize(LoggedUser.Siteid, LoggedUser.Siteid2, sortdirection, enabled, (LS.Enums.ScanningTargetType)type, target, description, Scanserver,  LoggedUser.ReadAllAD);
        }
    }

    public bool ConvertBoolean(string booleanvalue)
    {
        // The comparison is case-sensitive, so "True" returns false.
        if (String.Equals(booleanvalue, "true", StringComparison.InvariantCulture))
        {
            return true;
        }
        else
        {
            return false;
        }
    }

    /// <summary>
    /// Returns raw attribute text for markup; "true" checks the box, anything else adds nothing.
    /// </summary>
    public string ConvertChecked(string value)
    {
        if (String.Equals(value, "true", StringComparison.InvariantCulture))
        {
            return "checked=\"checked\"";
        }
        else
        {
            return "";
        }
    }

    /// <summary>
    /// Both results keep the same class. Any value other than exactly "true", null included, also
    /// adds disabled.
    /// </summary>
    public string ConvertDisabled(string value)
    {
        if (String.Equals(value, "true", StringComparison.InvariantCulture))
        {
            return "class=\"scan disableonchange\"";
        }
        else
        {
            return "class=\"scan disableonchange\" disabled=\"disabled\"";
        }
    }
}
