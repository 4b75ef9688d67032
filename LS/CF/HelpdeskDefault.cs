/*
 * Fills the helpdesk start page's controls and ref values for the current user along one of two
 * paths. A user who is no agent gets his ticket counts in mytickets, the current ticket types with
 * his ticket count for each, and the five newest knowledge base articles he may see; the method
 * then returns. An agent gets his own helpdesk tab, created on his first visit. Its widgets are
 * written as column markup into mainWidgets, and Loadertext gets a script that loads each widget's
 * content. Whether the knowledge base shows depends on the helpdesk setup kept in application
 * state.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using System.Web;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using LS.Controllers.Helpdesk;
using LS.Models.Helpdesk;
using LS.WS.Exclude;

namespace LS.CF
{
    /// <summary>
    /// Loads the helpdesk's start page (helpdesk/Default.aspx). An agent gets his helpdesk dashboard: a tab of widgets of
    /// his own (tsysWebTabs with HelpdeskTab, made on his first visit) laid out as its template says. A user gets his
    /// tickets' counts (mytickets: closed, open), the ticket types he may ask for with his tickets of each, and the
    /// knowledge base's newest articles.
    /// </summary>
    public static class HelpdeskDefault
    {
        public static void Load(object sender, EventArgs e, ref int tabID, ref int TemplateID, ref int NumberOfWidgets, ref string Loadertext, ref DataTable dsTabs,
            RadioButtonList template, HtmlGenericControl pageHeader, HtmlGenericControl mainWidgets, DataList listDiv, ref JsReturnObject mytickets,
            ref JsReturnObject recentchanges, ref DataTable clienttickettypes, ref DataTable tickettypeicons, ref bool kbenabled, ref Dictionary<int, KBArticle> lastkb)
        {
            HttpContext context = HttpContext.Current;
            User user = User.Current();
            // The setup table is kept in application state under hdsetup, and only its first row
            // is read.
            DataRow setup = ((DataTable)context.Application["hdsetup"]).Rows[0];
            // On when the knowledge base is enabled and either open to everyone or the user is an
            // agent.
            kbenabled = (bool)setup["kbenabled"] && (!(bool)setup["kbagentonly"] || user.IsAgent());
            var userId = DB.NewDBParameter("@userId", user.UserId);
            if (!user.IsAgent())
            {
                // State 1 counts as closed and every other state as open; deleted tickets count in
                // neither. With no tickets both sums are NULL, which go through Utils.FixDbNull.
                DataRow counts = DB.ExecuteDataset(@"SELECT SUM(CASE WHEN ticketstateid = 1 THEN 1 ELSE 0 END) AS closed, SUM(CASE WHEN ticketstateid <> 1 THEN 1 ELSE 0 END) AS opened
                    FROM htblticket WHERE fromuserid = @userId AND deleted = 0", userId).Rows[0];
                mytickets.AddedRows.Add(new object[] { Utils.FixDbNull<int>(counts["closed"]), Utils.FixDbNull<int>(counts["opened"]) });
                // Only types with replacementid 0 are listed, ordered by name. A type the user
                // never used still appears, with total 0.
                clienttickettypes = DB.ExecuteDataset(@"SELECT htbltickettypes.tickettypeid AS tid, (SELECT COUNT(*) FROM htblticket WHERE htblticket.tickettypeid = htbltickettypes.tickettypeid
                    AND htblticket.fromuserid = @userId AND htblticket.deleted = 0) AS total FROM htbltickettypes WHERE htbltickettypes.replacementid = 0 ORDER BY htbltickettypes.typename",
                    DB.NewDBParameter("@userId", user.UserId));
                Dictionary<int, KBCategory> categories = WS.HelpdeskKnowledgebase.UserCategories();
                // Only articles in categories the user may see count. The five newest by Added are
                // kept, keyed by article id.
                lastkb = KBArticleController.GetClonedCachedArticles().Values.Where(article => categories.ContainsKey(article.Category.KBCatergoryID))
                    .OrderByDescending(article => article.Added).Take(5).ToDictionary(article => article.KBArticleID);
                return;
            }

            // The agent's helpdesk tab. When none exists, one named Helpdesk is added and read
            // back as the highest tabid among his helpdesk tabs.
            object tab = DB.ExecuteScalar("SELECT tabid FROM tsysWebTabs WHERE userid = @userId AND HelpdeskTab = 1", userId);
            if (tab == null)
            {
                DB.ExecuteNonQuery("INSERT INTO tsysWebTabs (TabName, GlobalTabs, userid, TabOrder, HelpdeskTab) VALUES ('Helpdesk', 0, @userId, 0, 1)", DB.NewDBParameter("@userId", user.UserId));
                tab = DB.ExecuteScalar("SELECT MAX(tabid) FROM tsysWebTabs WHERE userid = @userId AND HelpdeskTab = 1", DB.NewDBParameter("@userId", user.UserId));
            }
            tabID = Convert.ToInt32(tab);
            dsTabs = DB.ExecuteDataset("SELECT tabid, TabName, GlobalTabs, TemplateID FROM tsysWebTabs WHERE tabid = @tabId", DB.NewDBParameter("@tabId", tabID));
            TemplateID = Convert.ToInt32(dsTabs.Rows[0]["TemplateID"]);
            template.SelectedValue = TemplateID.ToString();
            listDiv.DataSource = DB.ExecuteDataset("SELECT ControlID, Controlname, Icon FROM tsysWebControls ORDER BY Controlname");
            listDiv.DataBind();

            DataTable widgets = DB.ExecuteDataset(@"SELECT tsysWebTabControls.TabControlID, tsysWebTabControls.col, tsysWebControls.Controlname, tsysWebControls.Icon,
                tsysWebControls.URL, tsysWebControls.Editable FROM tsysWebTabControls JOIN tsysWebControls ON tsysWebControls.ControlID = tsysWebTabControls.ControlID
                WHERE tsysWebTabControls.tabid = @tabId ORDER BY tsysWebTabControls.row, tsysWebTabControls.TabControlID", DB.NewDBParameter("@tabId", tabID));
            // Counts all the tab's widgets, whatever column they end up in.
            NumberOfWidgets = widgets.Rows.Count;
            // Template ids count from 1 and Templates from 0, so TemplateID 2 reads Templates[1];
            // each entry holds one width in percent per column.
            int[] widths = WS.WidgetHandler.Templates[TemplateID - 1];
            string prefix = General.PathPrefix();
            var html = new StringBuilder();
            var loader = new StringBuilder();
            // Columns are numbered from 1, as the column{n} ids and xml:lang of the markup carry
            // them.
            for (int column = 1; column <= widths.Length; column++)
            {
                // One percent comes off each width: widths 50 and 50 give two columns of 49%.
                html.Append("<div class=\"column\" id=\"column" + column + "\" xml:lang=\"" + column + "\" style=\"float:left;min-height:100px;width:" + (widths[column - 1] - 1) + "%;\">");
                // A widget's col is held between 1 and the column count, so a widget saved for
                // column 4 shows in column 3 of a three-column template, and one with col 0 shows
                // in the first. Within a column, widgets keep the query's order by row.
                foreach (DataRow widget in widgets.Rows.Cast<DataRow>().Where(widget => Math.Min(Math.Max((int)widget["col"], 1), widths.Length) == column))
                {
                    string id = widget["TabControlID"].ToString();
                    // The DragControl, WTitle and drbox ids carry the TabControlID, tying the box,
                    // its title and its content area to one widget. The icon's leading slash is
                    // dropped before the path prefix goes in front.
                    html.Append("<div class='dragbox drbox' xml:lang='" + id + "' id='DragControl" + id + "'><div class='box_top'><div><img src='" + prefix
                        + HttpUtility.HtmlAttributeEncode(widget["Icon"].ToString().TrimStart('/')) + "' height='16' width='16'/></div><span id='WTitle" + id + "'> "
                        + HttpUtility.HtmlEncode(widget["Controlname"].ToString()) + " </span><img class='DeleteWidget' src='" + prefix + "images/close.png' height='16' width='16'/>"
                        + ((bool)widget["Editable"] ? "<img class='editb' src='" + prefix + "images/edit.png'/>" : "") + "</div><div id='drbox" + id + "' class='box_main'></div></div>");
                    // Each widget's content is fetched from its URL with its TabControlID. $.now()
                    // adds the current time so that every load asks the server anew, and
                    // WidgetLoaded runs on the filled box.
                    loader.Append("$.get('" + HttpUtility.JavaScriptStringEncode(prefix + widget["URL"]) + "', { TabControlID: " + id + ", _: $.now() }, function (data) { $('#drbox"
                        + id + "').html(data); WidgetLoaded('drbox" + id + "'); });\n");
                }
                html.Append("</div>");
            }
            mainWidgets.InnerHtml = html.ToString();
            Loadertext = loader.ToString();
        }
    }
}
