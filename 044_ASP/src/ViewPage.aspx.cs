/*
 * Renders a dashboard tab as columns of widget boxes. It takes the tab list from the master page
 * and uses the tabID query value, or the first tab when that value is absent or not a number. It
 * then reads the tab's template and global flag, binds the catalogue of available controls, and
 * builds two strings: column HTML with a loading box per widget, and a jQuery script that fetches
 * each widget's content into its box. Both strings, along with the widget count, are left in
 * public fields or controls.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using LS;
using LS.Enums;
using LS.Models;

using DocumentationTools;

using Ralvorix.Data.Cached.Translations;
using Ralvorix.DOM;

public partial class ViewPage : LS.NoViewStatePage
{
    #region Fields

    public int NumberOfWidgets;

    public int tabID;

    public string Loadertext;

    public bool isGlobal;

    public DateTime? LastScan;

    public int TemplateID = 1;

    protected HtmlGenericControl Div1;

    protected HtmlGenericControl body;

    protected RadioButtonList template;

    protected DataList listDiv;

    protected HtmlGenericControl pageHeader;

    protected HtmlGenericControl mainWidgets;

    #endregion

    protected void Page_Load(object sender, EventArgs e)
    {
        System.Data.DataTable tabs = ((main)Master).dsTabs;
        // When parsing fails and the tab list is empty, tabID keeps the 0 that TryParse assigns,
        // so the selection and queries below simply match nothing.
        if (!int.TryParse(Request.QueryString["tabID"], out tabID) && tabs.Rows.Count > 0) tabID = (int)tabs.Rows[0]["tabid"];
        System.Data.DataRow[] tab = tabs.Select("tabid = " + tabID);
        // When no tab row matches, the tab is treated as not global.
        isGlobal = tab.Length > 0 && (bool)tab[0]["GlobalTabs"];
        // When the query returns no row, the scalar is null and the page falls back to template 1.
        TemplateID = Convert.ToInt32(LS.DB.ExecuteScalar("SELECT TemplateID FROM tsysWebTabs WHERE tabid = @tabID", LS.DB.NewDBParameter("@tabID", tabID)) ?? 1);
        template.SelectedValue = TemplateID.ToString();
        listDiv.DataSource = LS.DB.ExecuteDataset("SELECT ControlID, Controlname, Icon FROM tsysWebControls ORDER BY Controlname");
        listDiv.DataBind();

        // the tab's columns (its template) with a box for each widget, which the page's script loads from the widget's page
        System.Data.DataTable widgets = LS.DB.ExecuteDataset(@"SELECT tsysWebTabControls.TabControlID, tsysWebTabControls.col, tsysWebControls.Controlname,
            tsysWebControls.Icon, tsysWebControls.URL, tsysWebControls.Editable FROM tsysWebTabControls
            JOIN tsysWebControls ON tsysWebControls.ControlID = tsysWebTabControls.ControlID
            WHERE tsysWebTabControls.tabid = @tabID ORDER BY tsysWebTabControls.row, tsysWebTabControls.TabControlID", LS.DB.NewDBParameter("@tabID", tabID));
        NumberOfWidgets = widgets.Rows.Count;
        // TemplateID is 1-based here. Each entry's length is the column count, and its values are
        // column widths in percent.
        int[] widths = LS.WS.WidgetHandler.Templates[TemplateID - 1];
        string prefix = LS.General.PathPrefix();
        var html = new System.Text.StringBuilder();
        var loader = new System.Text.StringBuilder();
        for (int column = 1; column <= widths.Length; column++)
        {
            // One percent is taken off each width, so a template of {50, 50} gives two columns of
            // 49%. The column number is also written into xml:lang, just as the widget id is
            // below.
            html.Append("<div class=\"column\" id=\"column" + column + "\" xml:lang=\"" + column + "\" style=\"float:left;min-height:100px;width:" + (widths[column - 1] - 1) + "%;\">");
            // All widgets are scanned once per column. Because the query orders them by row and
            // then TabControlID, each column keeps that order.
            foreach (System.Data.DataRow widget in widgets.Rows)
            {
                // For example, with three columns a stored col of 0 becomes 1 and a col of 5
                // becomes 3.
                int col = Math.Min(Math.Max((int)widget["col"], 1), widths.Length);   // a widget of a column that the template lacks goes to the last
                if (col != column) continue;
                string id = widget["TabControlID"].ToString();
                string icon = widget["Icon"].ToString();
                // Leading slashes are trimmed from the icon so it joins the path prefix. The name
                // and icon are encoded, the button titles are translated, and the edit button
                // appears only for editable widgets.
                html.Append("<div class='dragbox drbox' xml:lang='" + id + "' id='DragControl" + id + "'><div class='box_top' style='padding-left:4px;'><div><img id='WIcon" + id
                    + "' src='" + prefix + HttpUtility.HtmlAttributeEncode(icon.TrimStart('/')) + "' height='16' width='16'/></div><span id='WTitle" + id + "'> "
                    + HttpUtility.HtmlEncode(widget["Controlname"].ToString()) + " </span><img class='DeleteWidget' src='" + prefix + "images/close.png' height='16' width='16' title='"
                    + LS.Tr.Do("Delete") + "'/><img class='arrow-4' src='" + prefix + "images/move.png' height='16' width='16' title='" + LS.Tr.Do("Move") + "'/>"
                    + ((bool)widget["Editable"] ? "<img class='editb' src='" + prefix + "images/edit.png' title='" + LS.Tr.Do("Edit") + "'/>" : "")
                    + "</div><div id='drbox" + id + "' class='box_main'><div style='text-align:center'><img src='" + prefix + "images/loading.gif' width='32' height='32'/></div></div></div>");
                // The _ parameter carries the current time so each fetch differs. The callback
                // replaces the loading image with the response and passes the box id to
                // WidgetLoaded.
                loader.Append("$.get('" + HttpUtility.JavaScriptStringEncode(LS.WS.WidgetHandler.WidgetUrl(widget["URL"])) + "', { TabControlID: " + id + ", _: $.now() }, function (data) { $('#drbox"
                    + id + "').html(data); WidgetLoaded('drbox" + id + "'); });\n");
            }
            html.Append("</div>");
        }
        mainWidgets.InnerHtml = html.ToString();
        Loadertext = loader.ToString();
    }
}
