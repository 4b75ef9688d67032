/*
 * Builds the helpdesk ticket list page from the current user's filter tabs, a dictionary of tab id
 * to filter row. Page_Load first makes sure at least one tab exists. It then handles three kinds
 * of request: "newtab", direct filter parameters and a saved filter "ff". Each one adds a tab to a
 * copy of the dictionary, stores the copy back under TabsLock, saves the tabs and redirects to the
 * new tab's fid. Otherwise the fid tab becomes startfilter, and the public fields (showpriority,
 * showncustomfields, searches, firstrunret, customfilter) are filled from it.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using LS;
using LS.Controllers.Helpdesk;
using LS.Enums;
using LS.WS.Exclude;
using WS = LS.WS;

public partial class helpdesk_Tickets : NoViewStatePage
{
    /// <summary>
    /// Filled by Page_Load with the tab's first ticket load; stays empty when the tab's title is
    /// "0".
    /// </summary>
    public JsReturnObject firstrunret = new JsReturnObject();
    public JsReturnObject firstrunsrch = new JsReturnObject();
    public const bool HIGHLIGHT = false;
    public DataRow startfilter = null;
    public int filtertabid = 0;
    public bool showpriority = false;
    /// <summary>
    /// Pipe-joined tokens from the tab's type 8 filter rows, keeping only those that still resolve
    /// to a cached custom field or a valid FilterType.
    /// </summary>
    public string showncustomfields = "";
    public JsReturnObject customfilter = null;
    /// <summary>
    /// Search terms from the tab's "search" value; quoted phrases keep their quotes as one term.
    /// </summary>
    public List<string> searches = new List<string>();

    protected void Page_PreInit(object sender, EventArgs e)
    {
        // The access check runs here and again in Page_Load.
        LS.User.Current().CheckUserWebsiteAccess();
        WS.HelpdeskActions2.HdPagePreInit(this);
    }

    protected void Page_Load(object sender, EventArgs e)
    {
        LS.User.Current().CheckUserWebsiteAccess();

        lock (LS.User.Current().TabsLock)
        {
            // A user with no tabs gets a default tab under key 0, so the fid lookup below has
            // something to find.
            if (LS.User.Current().Tabs.Count == 0)
            {
                LS.User.Current().Tabs.Add(0, WS.HelpdeskActions2.AddSessionFilter());
                LS.User.Current().Cache.RefreshTabsTicketCount();
                WS.HelpdeskActions2.SaveFilterTabs();
            }
        }

        Dictionary<int, DataRow> tabs;
        lock (LS.User.Current().TabsLock)
        {
            // Later steps change this snapshot outside the lock and then swap it into the user
            // object whole, rather than editing the shared dictionary in place.
            tabs = new Dictionary<int, DataRow>(LS.User.Current().Tabs);
        }

        if (Request["newtab"] != null)
        {
            // Thirty or more tabs is the limit; the redirect goes to tab 0 with a #maxerror
            // fragment. Response.Redirect ends the request by default, so the code below it does
            // not run.
            if (tabs.Count > 29)
            {
                Response.Redirect(General.PathPrefix() + "helpdesk/Tickets.aspx?fid=0#maxerror");
            }
            // The new id is one past the highest key, not the count, so gaps cannot collide: keys
            // {0,2,5} give 6.
            var id = tabs.Count == 0 ? 0 : tabs.Keys.Max() + 1;
            tabs.Add(id, WS.HelpdeskActions2.AddSessionFilter(-10));
            lock (LS.User.Current().TabsLock)
            {
                LS.User.Current().Tabs = tabs;
            }
            LS.User.Current().Cache.AddFilterTab(id);
            WS.HelpdeskActions2.SaveFilterTabs();
            Response.Redirect(General.PathPrefix() + "helpdesk/Tickets.aspx?fid=" + id);
        }

        // Any one of these parameters starts an ad hoc filter tab built from the query string.
        if (Request["tst"] != null || Request["all"] != null || Request["uid"] != null || Request["src"] != null
            || Request["prio"] != null || Request["type"] != null || Request["year"] != null || Request["month"] != null
            || Request["sla"] != null || Request["date1"] != null || Request["date2"] != null || Request["srch"] != null)
        {
            if (tabs.Count > 29)
            {
                Response.Redirect(General.PathPrefix() + "helpdesk/Tickets.aspx?fid=0#maxerror");
            }

            //Keep only the selected tab open if it is a client user
            if (!LS.User.Current().IsAgent())
            {
                // A non-agent's dictionary is replaced, so the new tab is their only tab and gets
                // id 0.
                tabs = new Dictionary<int, DataRow>();
            }

            var id = tabs.Count == 0 ? 0 : tabs.Keys.Max() + 1;
            var tsts = new List<int>();
            if (Request["tsts"] != null)
            {
                // "tsts" is a list of ids joined by 'x': "3x7x12" gives [3,7,12]. A non-numeric
                // piece makes int.Parse throw.
                foreach (string s in Request["tsts"].Split('x'))
                {
                    tsts.Add(int.Parse(s));
                }
            }
            // Absent numeric parameters become 0 and absent text becomes "". "sla" counts only by
            // its presence and becomes 1. "if" is true only when its value is "1".
            tabs.Add(id, WS.HelpdeskActions2.AddSessionFilter(-2,
                Request["tst"] == null ? 0 : int.Parse(Request["tst"]),
                Request["uid"] == null ? 0 : int.Parse(Request["uid"]),
                Request["all"] != null,
                Request["src"] == null ? 0 : int.Parse(Request["src"]),
                Request["prio"] == null ? 0 : int.Parse(Request["prio"]),
                Request["type"] == null ? 0 : int.Parse(Request["type"]),
                Request["year"] == null ? 0 : int.Parse(Request["year"]),
                Request["month"] == null ? 0 : int.Parse(Request["month"]),
                Request["sla"] == null ? 0 : 1,
                Request["date1"] == null ? "" : Request["date1"],
                Request["date2"] == null ? "" : Request["date2"],
                Request["srch"] == null ? "" : Request["srch"],
                Request["cf"] == null ? "" : Request["cf"],
                Request["if"] != null && Request["if"] == "1",
                tsts));
            lock (LS.User.Current().TabsLock)
            {
                LS.User.Current().Tabs = tabs;
            }
            LS.User.Current().Cache.AddFilterTab(id);
            WS.HelpdeskActions2.SaveFilterTabs();
            Response.Redirect(General.PathPrefix() + "helpdesk/Tickets.aspx?fid=" + id);
        }

        if (Request["ff"] != null)
        {
            if (tabs.Count > 29)
            {
                Response.Redirect(General.PathPrefix() + "helpdesk/Tickets.aspx?fid=0#maxerror");
            }

            var newtab = true;
            foreach (KeyValuePair<int, DataRow> kv in tabs)
            {
                // If a tab already holds this saved filter, the request goes to that tab instead
                // of opening a second copy.
                if (Request["ff"] == kv.Value["filterid"].ToString())
                {
                    Response.Redirect(General.PathPrefix() + "helpdesk/Tickets.aspx?fid=" + kv.Key);
                    newtab = false;
                    break;
                }
            }
            if (newtab)
            {

                //Keep only the selected tab open if it is a client user
                if (!LS.User.Current().IsAgent())
                {
                    tabs = new Dictionary<int, DataRow>();
                }

                var id = tabs.Count == 0 ? 0 : tabs.Keys.Max() + 1;
                tabs.Add(id, WS.HelpdeskActions2.AddSessionFilter(int.Parse(Request["ff"])));
                lock (LS.User.Current().TabsLock)
                {
                    LS.User.Current().Tabs = tabs;
                }
                // Unlike the other two paths, this one refreshes the ticket counts of all tabs
                // instead of calling AddFilterTab.
                LS.User.Current().Cache.RefreshTabsTicketCount();
                WS.HelpdeskActions2.SaveFilterTabs();
                Response.Redirect(General.PathPrefix() + "helpdesk/Tickets.aspx?fid=" + id);
            }
        }

        //FILTER TAB ID
        filtertabid = int.Parse(Request["fid"] ?? "0");
        // fid defaults to 0. An unknown id goes back to the page without fid, keeping any "cl"
        // parameter.
        if (!tabs.ContainsKey(filtertabid))
        {
            Response.Redirect(General.PathPrefix() + "helpdesk/Tickets.aspx" + (System.Web.HttpContext.Current.Request["cl"] != null ? "?cl=" + System.Web.HttpContext.Current.Request["cl"] : ""));
        }
        startfilter = tabs[filtertabid];

        //SHOW PRIORITY
        showpriority = LS.User.Current().IsAgent() || (bool)((DataTable)Application["hdsetup"]).Rows[0]["showpriority"] == true;

        //SHOW CUSTOM FILTERS
        foreach (DataRow dr in ((DataTable)startfilter["filters"]).Rows)
        {
            // A type 8 row's itemid holds pipe-separated tokens whose first character picks the
            // kind. For "23|14", token "23" is custom field 3 and is kept only if that field is
            // cached. Token "14" is FilterType 4 and is kept only if it lies between 0 and the
            // largest enum value.
            if (dr["type"].ToString() == "8")
            {
                var cf = dr["itemid"].ToString().Split(new string[] { "|" }, StringSplitOptions.RemoveEmptyEntries);
                foreach (string sf in cf)
                {
                    if (sf[0] == '2')
                    {
                        if (HDCustomFieldController.ExistsInCache(int.Parse(sf.Substring(1))))
                        {
                            if (showncustomfields != "") showncustomfields += "|";
                            showncustomfields += sf;
                        }
                    }
                    else
                    {
                        var ft = int.Parse(sf.Substring(1));
                        // The upper bound is the largest FilterType value plus one, so gaps inside
                        // the enum still pass.
                        if (ft > -1 && ft < ((FilterType[])Enum.GetValues(typeof(FilterType))).Cast<int>().Max() + 1)
                        {
                            if (showncustomfields != "") showncustomfields += "|";
                            showncustomfields += sf;
                        }
                    }
                }
            }
        }

        //SEARCH
        if (startfilter["search"].ToString() != "")
        {
            // The regex takes a quoted phrase or else a run of non-space characters. For a "b c" d
            // it yields a, "b c" and d. Text without quotes stays one whole term.
            if (startfilter["search"].ToString().Contains("\""))
            {
                //double quotes
                searches = System.Text.RegularExpressions.Regex.Matches(startfilter["search"].ToString(), "[\\\"].+?[\\\"]|[^ ]+").Cast<System.Text.RegularExpressions.Match>().Select(m => m.Value).ToList();
            }
            else
            {
                searches.Add(startfilter["search"].ToString());
            }
        }

        //CUSTOM FILTER
        if (tabs[filtertabid]["title"].ToString() != "0")
        {
            // The first added row of the refresh carries the tab's filter id and title. Both are
            // written into the snapshot, which is then stored back.
            JsReturnObject oRet = new JsReturnObject();
            WS.HelpdeskActions2.RefreshSessionFilter(ref oRet, true, filtertabid);
            tabs[filtertabid]["filterid"] = oRet.AddedRows[0][0];
            tabs[filtertabid]["title"] = oRet.AddedRows[0][1];
            lock (LS.User.Current().TabsLock)
            {
                LS.User.Current().Tabs = tabs;
            }

            // Both loads use filtertabid, so they work on the tab just refreshed.
            firstrunret = WS.HelpdeskActions.AllTickets(false, true, filtertabid, false);
            customfilter = WS.HelpdeskActions.GetCustomFilterInternal(filtertabid, true);
        }
        else
        {
            // A title of "0" skips the refresh and loading, leaving both fields as empty objects.
            firstrunret = new JsReturnObject();
            customfilter = new JsReturnObject();
        }
    }
}
