/*
 * Renders the software tab of an asset detail page as a page class that builds on softcomp and
 * uses the asset master page. The constructor records the page's file dependencies once per type,
 * and FrameworkInitialize sets page options, registers two content templates and enables request
 * validation. The head template writes a filter script and styles. The detail template writes a
 * row of tab links and then one section (software, features, license keys, antivirus or SQL
 * Server) chosen by the maindet query value. The sections read data tables, lists, the filter
 * value and the licence check from members the class inherits. IRequiresSessionState gives each
 * request read and write access to session state.
 */
#pragma warning disable 1591

using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Web;

namespace ASP {
    
    
    /// <summary>
    ///softcomp_aspx 的类。
    ///</summary>
    [global::System.Runtime.CompilerServices.CompilerGlobalScopeAttribute()]
    public class softcomp_aspx : global::softcomp, System.Web.SessionState.IRequiresSessionState, System.Web.IHttpHandler {
        
        /// <summary>
        /// Static flag shared by every instance of this page type; once it is true, later
        /// constructors skip building the dependency list and reuse the stored one.
        /// </summary>
        private static bool @__initialized;
        
        /// <summary>
        /// Holds the wrapped dependency list built on first construction, in the form
        /// GetWrappedFileDependencies returns. FrameworkInitialize passes it to
        /// AddWrappedFileDependencies for every instance, so every request reuses this one object.
        /// </summary>
        private static object @__fileDependencies;
        
        /// <summary>
        ///softcomp_aspx 构造函数。
        ///</summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public softcomp_aspx() {
            // Sets the app-relative path the framework uses to resolve relative references, such
            // as the master page file, for this page.
            this.AppRelativeVirtualPath = "~/softcomp.aspx";
            // The dependency list is computed only for the first instance. No lock guards this
            // check, so two first requests can both build the list; the result is the same either
            // way.
            if ((global::ASP.softcomp_aspx.@__initialized == false)) {
                string[] dependencies;
                // Six entries: the page markup, both master pages with their code files, and the
                // page's own code file. Growing this list means changing the array size to match.
                dependencies = new string[6];
                dependencies[0] = "~/softcomp.aspx";
                dependencies[1] = "~/asset.master";
                dependencies[2] = "~/asset.master.cs";
                dependencies[3] = "~/main.master";
                dependencies[4] = "~/main.master.cs";
                dependencies[5] = "~/softcomp.aspx.cs";
                // The wrapped result is stored in the static field so FrameworkInitialize can
                // register it on each instance without rebuilding it.
                global::ASP.softcomp_aspx.@__fileDependencies = this.GetWrappedFileDependencies(dependencies);
                // Setting the flag after the field is assigned means a later instance never sees
                // the flag true while the field is still unset.
                global::ASP.softcomp_aspx.@__initialized = true;
            }
        }
        
        /// <summary>
        ///BuildControl__ctrl2 方法。
        ///</summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControl__ctrl2(System.Web.UI.Control @__ctrl) {
            // The assethead template gets no child controls, only a render delegate, so its whole
            // output comes from __Render__ctrl2 when the master page renders that placeholder.
            @__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.@__Render__ctrl2));
        }
        
        /// <summary>
        ///Render__ctrl2 方法。
        ///</summary>
        private void @__Render__ctrl2(System.Web.UI.HtmlTextWriter @__w, System.Web.UI.Control parameterContainer) {
            // The script attaches a delegated change handler at document level, so it still works
            // if the #softwareFilter select is written later into the detail section. On change it
            // reloads this page with maindet=software and the chosen option value as filter.
            __w.Write("\n    <script>\n        $(document).on(\"change\", \"#softwareFilter\", function (e) {\n            window.location.href = \"");
            // The path prefix goes in front of every relative URL this page writes, so links and
            // images resolve from the same base.
            __w.Write(LS.General.PathPrefix());
            __w.Write("softcomp.aspx?AssetID=");
            // The asset id is URL-encoded before it goes into the JavaScript string, so characters
            // such as & or spaces stay part of the AssetID value rather than splitting the query.
            // Request lookups ignore case, so AssetID here and assetid elsewhere read the same
            // parameter.
            __w.Write(System.Web.HttpUtility.UrlEncode(Request["AssetID"]));
            // The query ends with filter= and the script appends the select's value at run time.
            // That value is one of the integer option values written in the software section. The
            // styles cover link colours in the software and features tables, the SQL Server
            // sub-tables, the 300px ellipsis width for software titles and publishers, and the
            // select's margin.
            __w.Write("&maindet=software&Title=Software%20:%20Software&filter=\" + e.target.value;\n" +
                    "            e.stopPropagation();\n        })\n    </script>\n    <style type=\"text/css\">\n" +
                    "        #softtbl a \n        {\n            color: #0084b4;\n        }\n" +
                    "        #softtbl a:hover \n        {\n            color: #ff6600;   \n        }\n" +
                    "        #tblfeat a {\n            color: #0084b4;\n        }\n" +
                    "        #tblfeat a:hover{\n            color: #ff6600;   \n        }\n" +
                    "        .sqlServerTableTr {\n            border-right: 1px dotted #E1E1E1;\n            border-bottom: none;\n        }\n" +
                    "        .sqlServerTable {\n            margin-top: 10px; \n            border-top:1px solid #CCCCCC;\n            border-right: 1px dotted #E1E1E1;\n        }\n" +
                    "        .popup:hover {\n            color: #ff6600 !important;\n        }\n" +
                    "        .softwareTitle, .softwarePublisher {\n            white-space: nowrap;\n            width: 300px;\n            text-overflow: ellipsis;\n            overflow: hidden;\n            display: inline-block;\n        }\n" +
                    "        #softwareFilter {\n            margin: 5px;\n        }\n    </style>\n");
        }
        
        /// <summary>
        ///BuildControl__ctrl3 方法。
        ///</summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControl__ctrl3(System.Web.UI.Control @__ctrl) {
            // Like the head template, the assetdetail template is filled only through a render
            // delegate, so the whole tab body comes from __Render__ctrl3.
            @__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.@__Render__ctrl3));
        }
        
        /// <summary>
        ///Render__ctrl3 方法。
        ///</summary>
        private void @__Render__ctrl3(System.Web.UI.HtmlTextWriter @__w, System.Web.UI.Control parameterContainer) {
            // The tab bar is a nested table. Each cell holds an icon and a link back to this page
            // with a different maindet value. The Software and Antivirus links, the SQL Server
            // link and the closing markup are written for every request. The Features and License
            // Keys cells depend on the checks below.
            __w.Write("\n    <table width=\"100%\">\n        <tr>\n            <td>\n" +
                    "                <table width=\"100%\" border=\"0\" cellpadding=\"0\" cellspacing=\"0\">\n                    <tr>\n                        <td>\n" +
                    "                            <table border=\"0\" cellpadding=\"1\" cellspacing=\"0\">\n                                <tr>\n" +
                    "                                    <td align=\"left\" valign=\"middle\">\n                                        <img src=\"");
            // Image sources and link targets both take the path prefix. Each tab cell therefore
            // calls PathPrefix twice, once for the icon and once for the href.
            __w.Write(LS.General.PathPrefix());
            __w.Write("images/software.png\" width=\"16\" height=\"16\" hspace=\"2\" align=\"absbottom\" /><a href=\"");
            __w.Write(LS.General.PathPrefix());
            __w.Write("softcomp.aspx?AssetID=");
            // Each tab link URL-encodes the current asset id, so every tab stays on the same
            // asset.
            __w.Write(System.Web.HttpUtility.UrlEncode(Request["assetid"]));
            // Inside an HTML attribute, &amp; is decoded by the browser to a plain &, so the link
            // carries separate maindet, cfgname, subdet, long, Title and filter parameters. Only
            // the Software link sends filter=1.
            __w.Write("&amp;maindet=software&amp;cfgname=Software&amp;subdet=Pointing&amp;long=1&amp;Title=Software : Software&amp;filter=1\" class=\"");
            // LS.General.getSubclass is called with the tab's maindet key, and its result becomes
            // the link's CSS class. Each tab passes its own key.
            __w.Write(LS.General.getSubclass("software"));
            __w.Write("\">Software</a></td>\n                                    ");
            // The Features tab is added only when the master page, cast to assetmaster, reports
            // IsVistaOrLater. The cast throws if the page runs under a different master type.
            if (((assetmaster)Master).IsVistaOrLater) {
                __w.Write("\n                                    <td align=\"left\" valign=\"middle\">\n                                        <img src=\"");
                __w.Write(LS.General.PathPrefix());
                __w.Write("images/features.png\" width=\"16\" height=\"16\" hspace=\"2\" align=\"absbottom\" /><a href=\"");
                __w.Write(LS.General.PathPrefix());
                __w.Write("softcomp.aspx?AssetID=");
                __w.Write(System.Web.HttpUtility.UrlEncode(Request["assetid"]));
                __w.Write("&amp;maindet=features&amp;cfgname=Features&amp;subdet=Pointing&amp;long=1&amp;Title=Features : Features\" class=\"");
                __w.Write(LS.General.getSubclass("features"));
                __w.Write("\">Features</a></td>\n                                    ");
            }
            // The License Keys tab is added only for users holding the ReadProductKeys permission.
            // Users without it see the Software, Features (if applicable), Antivirus and SQL
            // Server tabs only.
            if (LS.User.Current().IsInRole(LS.Enums.Permission.ReadProductKeys)) {
                __w.Write("\n                                    <td align=\"left\" valign=\"middle\">\n                                        <img src=\"");
                __w.Write(LS.General.PathPrefix());
                __w.Write("images/key.png\" width=\"16\" height=\"16\" hspace=\"2\" align=\"absbottom\" /><a href=\"");
                __w.Write(LS.General.PathPrefix());
                __w.Write("softcomp.aspx?AssetID=");
                __w.Write(System.Web.HttpUtility.UrlEncode(Request["assetid"]));
                __w.Write("&amp;maindet=licenses&amp;cfgname=Licenses&amp;subdet=Pointing&amp;long=1&amp;Title=Licenses : Licenses\" class=\"");
                __w.Write(LS.General.getSubclass("licenses"));
                __w.Write("\">License Keys</a></td>\n                                    ");
            }
            // The Antivirus cell has no condition and is written for every request, as is the SQL
            // Server cell that follows.
            __w.Write("\n                                    <td align=\"left\" valign=\"middle\">\n                                        <img src=\"");
            __w.Write(LS.General.PathPrefix());
            __w.Write("images/bug16.png\" width=\"16\" height=\"16\" hspace=\"2\" align=\"absbottom\" /><a href=\"");
            __w.Write(LS.General.PathPrefix());
            __w.Write("softcomp.aspx?AssetID=");
            __w.Write(System.Web.HttpUtility.UrlEncode(Request["assetid"]));
            __w.Write("&amp;maindet=antivirus&amp;cfgname=Antivirus&amp;subdet=Pointing&amp;long=1&amp;Title=Antivirus : Antivirus\" class=\"");
            __w.Write(LS.General.getSubclass("antivirus"));
            // The antivirus link is closed and the SQL Server cell opened in one literal, so no
            // condition can appear between these two tabs.
            __w.Write("\">Antivirus</a></td>\n                                    <td align=\"left\" valign=\"middle\">\n                                        <img src=\"");
            __w.Write(LS.General.PathPrefix());
            __w.Write("images/sqlserver16.png\" width=\"16\" height=\"16\" hspace=\"2\" align=\"absbottom\" /><a href=\"");
            __w.Write(LS.General.PathPrefix());
            __w.Write("softcomp.aspx?AssetID=");
            __w.Write(System.Web.HttpUtility.UrlEncode(Request["assetid"]));
            __w.Write("&amp;maindet=sqlserverinfo&amp;cfgname=Sqlserverinfo&amp;subdet=Pointing&amp;long=1&amp;Title=SQL Server Info : SQL Server Info\" class=\"");
            __w.Write(LS.General.getSubclass("sqlserverinfo"));
            // This literal closes the inner tab table and the outer table opened at the start of
            // the method. The section chosen by maindet follows after it.
            __w.Write("\">SQL Server Information</a></td>\n                                </tr>\n                            </table>\n" +
                    "                        </td>\n                    </tr>\n                </table>\n            </td>\n        </tr>\n    </table>\n\n    ");
            
            // The maindet value is URL-decoded and compared with exact, case-sensitive string
            // equality. Only one section can match per request, and a missing or unknown value
            // writes no section at all.
            if (HttpUtility.UrlDecode(Request["maindet"]) == "software") {
                __w.Write("\n    <div>\n        <select id=\"softwareFilter\">\n            <option value=\"");
                // Each option's value is the integer form of a WindowsSoftwareFilterType member,
                // which is what the head script sends back as filter. For example, if NoFilter is
                // 0, choosing it reloads the page with filter=0.
                __w.Write(HttpUtility.HtmlEncode((int)LS.Enums.WindowsSoftwareFilterType.NoFilter));
                __w.Write("\" ");
                // The selected attribute is written for the option that matches the inherited
                // SoftwareFilter value, so the select shows the filter already applied. The other
                // options get an empty string.
                __w.Write(HttpUtility.HtmlEncode(SoftwareFilter == LS.Enums.WindowsSoftwareFilterType.NoFilter ? "selected" : ""));
                __w.Write(">Show All Software\n            </option>\n            <option value=\"");
                __w.Write(HttpUtility.HtmlEncode((int)LS.Enums.WindowsSoftwareFilterType.ShowNormalSoftware));
                __w.Write("\" ");
                __w.Write(HttpUtility.HtmlEncode(SoftwareFilter == LS.Enums.WindowsSoftwareFilterType.ShowNormalSoftware ? "selected" : ""));
                __w.Write(">Show desktop apps\n            </option>\n            <option value=\"");
                __w.Write(HttpUtility.HtmlEncode((int)LS.Enums.WindowsSoftwareFilterType.ShowMsStoreApps));
                __w.Write("\" ");
                __w.Write(HttpUtility.HtmlEncode(SoftwareFilter == LS.Enums.WindowsSoftwareFilterType.ShowMsStoreApps ? "selected" : ""));
                // The select comes before the software table, so it is shown even when no rows are
                // found.
                __w.Write(">Show Microsoft Store apps\n            </option>\n        </select>\n    </div>\n" +
                        "    <table width=\"100%\" border=\"0\" cellpadding=\"1\" cellspacing=\"0\" id=\"softtbl\">\n        <tr>\n" +
                        "            <td width=\"50%\" valign=\"middle\" class=\"compmenu\" style=\"border-bottom: 1px solid #CCCCCC; border-top: 1px solid #CCCCCC; white-space: nowrap;\"><strong><span class=\"stippel\">\n" +
                        "                <img src=\"");
                __w.Write(LS.General.PathPrefix());
                __w.Write("images/software.png\" hspace=\"1\" align=\"absbottom\" /></span>Installed software </strong></td>\n        </tr>\n        <tr>\n" +
                        "            <td valign=\"top\">\n                <table width=\"100%\" border=\"0\" cellpadding=\"1\" cellspacing=\"0\">\n                    ");
                // With one or more rows, a header row with export links is written, followed by
                // one row per DsSoftware record. With none, a single No information found row
                // takes its place.
                if (DsSoftware.Rows.Count > 0) {
                    __w.Write("\n                    <tr>\n                        <td valign=\"middle\" class=\"tblcell\">&nbsp;</td>\n" +
                            "                        <td valign=\"middle\" class=\"tblcell\"></td>\n" +
                            "                        <td valign=\"middle\" class=\"tblcell\">&nbsp;</td>\n" +
                            "                        <td valign=\"middle\" class=\"tblcell\">Software</td>\n" +
                            "                        <td valign=\"middle\" class=\"tblcell\">Version</td>\n" +
                            "                        <td valign=\"middle\" class=\"tblcell\">Type</td>\n" +
                            "                        <td valign=\"middle\" class=\"tblcell\">Publisher</td>\n" +
                            "                        <td valign=\"middle\" class=\"tblcell\" style=\"min-width: 66px;\">Install Date</td>\n" +
                            "                        <td valign=\"middle\" class=\"tblcell\">&nbsp;</td>\n\n" +
                            "                        <td align=\"right\" valign=\"middle\" class=\"tblcell\">&nbsp;\n" +
                            "                        <a class=\"clicklink exportlink\" href=\"");
                    // The three export links (Excel, CSV, XML) differ only in the export value and
                    // the icon. All of them pass the same det name and the asset id to
                    // export.aspx.
                    __w.Write(LS.General.PathPrefix());
                    __w.Write("export.aspx?export=xls&amp;det=web50softwarescreen&amp;@assetid=");
                    // The assetid request value goes into the export URL under the parameter name
                    // @assetid, which the export page receives as a query key.
                    __w.Write(HttpUtility.HtmlEncode(Request["assetid"]));
                    __w.Write("\">\n                            <img src=\"");
                    __w.Write(LS.General.PathPrefix());
                    __w.Write("images/excel.png\" border=\"0\" align=\"absbottom\" title=\"Export to Excel\" />\n                        </a>\n" +
                            "                            &nbsp;\n                        <a class=\"clicklink exportlink\" href=\"");
                    __w.Write(LS.General.PathPrefix());
                    __w.Write("export.aspx?export=csv&amp;det=web50softwarescreen&amp;@assetid=");
                    __w.Write(HttpUtility.HtmlEncode(Request["assetid"]));
                    __w.Write("\">\n                            <img src=\"");
                    __w.Write(LS.General.PathPrefix());
                    __w.Write("images/csv.png\" border=\"0\" align=\"absbottom\" title=\"Export to CSV\" />\n                        </a>\n" +
                            "                            &nbsp;\n                        <a class=\"clicklink exportlink\" href=\"");
                    __w.Write(LS.General.PathPrefix());
                    __w.Write("export.aspx?export=xml&amp;det=web50softwarescreen&amp;@assetid=");
                    __w.Write(HttpUtility.HtmlEncode(Request["assetid"]));
                    __w.Write("\">\n                            <img src=\"");
                    __w.Write(LS.General.PathPrefix());
                    __w.Write("images/xml.png\" border=\"0\" align=\"absbottom\" title=\"Export to XML\" />\n                        </a>\n" +
                            "                            &nbsp;&nbsp;\n                        </td>\n                    </tr>\n                    ");
                    // The row counter starts at 1, so the first data row is plain and the second
                    // gets class ne. For three rows, only row 2 is striped.
                    int ceven = 1;
                    // Each DataRow produces one table row: search icon, approval icon,
                    // installer-type icon, name, version, type, publisher, install date, per-user
                    // marker and a filler cell.
                    foreach (DataRow DrSoft in DsSoftware.Rows) {
                        __w.Write("\n                    <tr ");
                        // An even counter adds class ne to the row, which gives the alternating
                        // row striping.
                        if (ceven % 2 == 0) {
                            __w.Write("class=\"ne\"\n                        ");
                        }
                        // The first cell links the software name to an external web search in a
                        // new tab. The name is URL-encoded so it arrives as a single q value.
                        __w.Write(">\n                        <td class=\"lef\" style=\"white-space: nowrap\"><span class=\"stippel\"><a href=\"https://www.google.com/search?q=");
                        // DataRow column lookup falls back to a case-insensitive match, so
                        // software here and Software below read the same column.
                        __w.Write(HttpUtility.UrlEncode(DrSoft["software"].ToString()));
                        __w.Write("\" target=\"_blank\">\n                            <img src=\"");
                        __w.Write(LS.General.PathPrefix());
                        __w.Write("images/google10.png\" title=\"Google software\" border=\"0\" width=\"14px\" /></a></span></td>\n" +
                                "                        <td class=\"lef\" style=\"white-space: nowrap\">");
                        // The approved column is compared as text: "0" shows the unrated icon, "1"
                        // approved and "2" not approved.
                        if (DrSoft["approved"].ToString() == "0") {
                            __w.Write("\n                            <img src=\"");
                            __w.Write(LS.General.PathPrefix());
                            __w.Write("images/neutral.png\" title=\"Unrated\" hspace=\"1\" vspace=\"2\" />\n                            ");
                        }
                        else if (DrSoft["approved"].ToString() == "1") {
                            __w.Write("\n                            <img src=\"");
                            __w.Write(LS.General.PathPrefix());
                            __w.Write("images/ok.png\" title=\"Approved\" hspace=\"1\" vspace=\"2\" />\n                            ");
                        }
                        else if (DrSoft["approved"].ToString() == "2") {
                            __w.Write("\n                            <img src=\"");
                            __w.Write(LS.General.PathPrefix());
                            __w.Write("images/nok.png\" title=\"Not approved\" hspace=\"1\" vspace=\"2\" />\n                            ");
                        }
                        else {
                            // Any other approved value lands here, including DBNull, whose
                            // ToString is an empty string. Such a row therefore shows the Unwanted
                            // icon.
                            __w.Write("\n                          <img src=\"");
                            __w.Write(LS.General.PathPrefix());
                            __w.Write("images/orange.png\" title=\"Unwanted\" hspace=\"1\" vspace=\"2\" />\n                        ");
                        }
                        __w.Write("\n                        </td>\n                        <td width=\"16\" align=\"center\" valign=\"middle\" class=\"stippel\">\n                            ");
                        // The column check comes first because indexing a DataRow by a missing
                        // column name throws. The && short-circuit skips the indexer when
                        // DsSoftware has no MsStore column.
                        if (DsSoftware.Columns.Contains("MsStore") && LS.Utils.FixDbNull<bool>(DrSoft["MsStore"])) {
                            __w.Write("\n                            <img src=\"");
                            __w.Write(LS.General.PathPrefix());
                            __w.Write("images/windows-store-app.png\" title=\"Microsoft Store app\" hspace=\"1\" width=\"16\" height=\"16\" />\n                            ");
                        }
                        else if ((DrSoft["msi"] != DBNull.Value) && ((bool)DrSoft["msi"])) {
                            __w.Write("\n                            <img src=\"");
                            __w.Write(LS.General.PathPrefix());
                            __w.Write("images/msi.png\" title=\"Windows (MSI) installer\" hspace=\"1\" width=\"16\" height=\"16\" />\n                            ");
                        }
                        else {
                            // A row that is neither a Store app nor an MSI install gets the
                            // generic software icon with the custom installer title.
                            __w.Write("\n                            <img src=\"");
                            __w.Write(LS.General.PathPrefix());
                            __w.Write("images/software.png\" title=\"Custom (non-MSI) installer\" hspace=\"1\" width=\"16\" height=\"16\" />\n                            ");
                        }
                        __w.Write("\n                        </td>\n                        <td class=\"stippel\"><a href=\"");
                        __w.Write(LS.General.PathPrefix());
                        // The software name links to a report of every asset with this software.
                        // The name is URL-encoded both as the @soft parameter and inside the
                        // report title.
                        __w.Write("Report/report.aspx?det=Web50FindsoftwareFull&amp;@soft=");
                        __w.Write(System.Web.HttpUtility.UrlEncode(DrSoft["software"].ToString()));
                        __w.Write("&amp;title=Software report for ");
                        __w.Write(System.Web.HttpUtility.UrlEncode(DrSoft["software"].ToString()));
                        __w.Write("\" class=\"clicklink softwareTitle\" title=\"");
                        // The full name is also written HTML-encoded into the title attribute. The
                        // softwareTitle class clips the visible text at 300px with an ellipsis,
                        // and the tooltip still shows the whole name.
                        __w.Write(HttpUtility.HtmlEncode(DrSoft["Software"]));
                        __w.Write("\">");
                        __w.Write(HttpUtility.HtmlEncode(DrSoft["Software"]));
                        __w.Write("</a></td>\n                        <td class=\"lef\" style=\"white-space: nowrap\"><a href=\"");
                        __w.Write(LS.General.PathPrefix());
                        // The version link opens a report filtered by both name (@soft) and
                        // version (@v). Its title joins the URL-encoded name and version with a
                        // space.
                        __w.Write("Report/report.aspx?det=Web50FindsoftwareFullVersion&amp;@soft=");
                        __w.Write(System.Web.HttpUtility.UrlEncode(DrSoft["software"].ToString()));
                        __w.Write("&amp;@v=");
                        __w.Write(System.Web.HttpUtility.UrlEncode(DrSoft["version"].ToString()));
                        __w.Write("&amp;title=Software report for ");
                        __w.Write(System.Web.HttpUtility.UrlEncode(DrSoft["software"].ToString()));
                        __w.Write(" ");
                        __w.Write(System.Web.HttpUtility.UrlEncode(DrSoft["Version"].ToString()));
                        __w.Write("\" class=\"clicklink\">");
                        __w.Write(HttpUtility.HtmlEncode(DrSoft["Version"]));
                        __w.Write("</a></td>\n                        <td class=\"lef\" style=\"white-space: nowrap\">");
                        // The Type value is written as it comes from the row, through the writer's
                        // object overload.
                        __w.Write(DrSoft["Type"]);
                        __w.Write("</td>\n                        <td class=\"lef\" style=\"white-space: nowrap\"><a href=\"");
                        __w.Write(LS.General.PathPrefix());
                        // The publisher links to a report of all software from that publisher, and
                        // the same publisher text goes into the report title.
                        __w.Write("Report/report.aspx?det=Web50FindSoftwareByPublisher&amp;@publisher=");
                        __w.Write(System.Web.HttpUtility.UrlEncode(DrSoft["Publisher"].ToString()));
                        __w.Write("&amp;title=Software by publisher ");
                        __w.Write(System.Web.HttpUtility.UrlEncode(DrSoft["Publisher"].ToString()));
                        __w.Write("\" class=\"clicklink softwarePublisher\" title=\"");
                        __w.Write(HttpUtility.HtmlEncode(DrSoft["Publisher"]));
                        __w.Write("\">");
                        __w.Write(HttpUtility.HtmlEncode(DrSoft["Publisher"]));
                        __w.Write("</a></td>\n                        <td class=\"lef\" style=\"white-space: nowrap\">");
                        // Casting the install date throws when the cell is DBNull or not a
                        // DateTime. The empty catch swallows that, so the cell stays blank and
                        // rendering goes on with the next column.
                        try {
                            // The date is formatted with the DateFormat of the current user, so
                            // the same row can appear differently to different users.
                            __w.Write(((DateTime)DrSoft["install date"]).ToString(LS.User.Current().DateFormat));
                        }
                        catch {}
                        __w.Write("</td>\n                        <td class=\"lef\" style=\"white-space: nowrap\">\n                            ");
                        // The per-user icon appears only when LS.Utils.FixDbNull<bool> returns
                        // true for the CurrentUser column. Otherwise the cell stays empty.
                        if (LS.Utils.FixDbNull<bool>(DrSoft["CurrentUser"])) {
                            __w.Write("\n                            <img src=\"");
                            __w.Write(LS.General.PathPrefix());
                            __w.Write("images/user.png\" title=\"This software is not installed for the whole computer but only for specific user accounts on the computer.\" hspace=\"1\" />\n                            ");
                        }
                        // The last cell has width 100%, so it takes up the spare width and the
                        // data columns stay as narrow as their content.
                        __w.Write("\n                        </td>\n                        <td class=\"lef\" width=\"100%\">&nbsp;</td>\n                    </tr>\n                    ");
                        // The counter goes up after each row, so the striping alternates row by
                        // row.
                        ceven++;
                    }
                } else {
                    // This notice row takes the place of both the header and the data rows when
                    // DsSoftware has no rows.
                    __w.Write("\n                    <tr>\n                        <td>\n                            <br />\n" +
                            "                            &nbsp;No information found<br />\n                        </td>\n                    </tr>\n                    ");
                }
                // Closes the inner table, its cell and row, and the softtbl table opened at the
                // start of the software section.
                __w.Write("\n                </table>\n            </td>\n        </tr>\n    </table>\n    <br />\n\n    ");
            }
            // The features section uses the same decoded maindet comparison. It is written only
            // when the value is exactly features, whether or not the Features tab was shown.
            if (HttpUtility.UrlDecode(Request["maindet"]) == "features") {
                __w.Write("\n\n    <table width=\"100%\" border=\"0\" cellpadding=\"1\" cellspacing=\"0\" id=\"tblfeat\">\n        <tr>\n" +
                        "            <td width=\"50%\" valign=\"middle\" class=\"compmenu\" style=\"border-bottom: 1px solid #CCCCCC; border-top: 1px solid #CCCCCC; white-space: nowrap;\"><strong><span class=\"stippel\">\n" +
                        "                <img src=\"");
                __w.Write(LS.General.PathPrefix());
                __w.Write("images/features.png\" hspace=\"1\" align=\"absbottom\" /></span>Installed features</strong></td>\n        </tr>\n        <tr>\n" +
                        "            <td valign=\"top\">\n                <table width=\"100%\" border=\"0\" cellpadding=\"1\" cellspacing=\"0\">\n                    ");
                // The features table has a header and export links like the software table but no
                // row counter, so its rows are never striped.
                if (DsFeatures.Rows.Count > 0) {
                    __w.Write("\n                    <tr>\n                        <td valign=\"middle\" class=\"tblcell\"></td>\n" +
                            "                        <td valign=\"middle\" class=\"tblcell\">Feature name</td>\n" +
                            "                        <td valign=\"middle\" class=\"tblcell\">Feature caption</td>\n" +
                            "                        <td align=\"right\" valign=\"middle\" class=\"tblcell\">&nbsp;\n" +
                            "                        <a class=\"clicklink exportlink\" href=\"");
                    __w.Write(LS.General.PathPrefix());
                    // The feature exports use the det name web50hwfeatures with the asset id, and
                    // a title parameter that differs per format.
                    __w.Write("export.aspx?export=xls&amp;det=web50hwfeatures&amp;@assetid=");
                    __w.Write(HttpUtility.HtmlEncode(Request["assetid"]));
                    __w.Write("&amp;title=ExportFeaturesXLS\">\n                            <img src=\"");
                    __w.Write(LS.General.PathPrefix());
                    __w.Write("images/excel.png\" border=\"0\" align=\"absbottom\" title=\"Export to Excel\" />\n                        </a>\n" +
                            "                            &nbsp;\n                        <a class=\"clicklink exportlink\" href=\"");
                    __w.Write(LS.General.PathPrefix());
                    __w.Write("export.aspx?export=csv&amp;det=web50hwfeatures&amp;@assetid=");
                    __w.Write(HttpUtility.HtmlEncode(Request["assetid"]));
                    __w.Write("&amp;title=ExportFeaturesCSV\">\n                            <img src=\"");
                    __w.Write(LS.General.PathPrefix());
                    __w.Write("images/csv.png\" border=\"0\" align=\"absbottom\" title=\"Export to CSV\" />\n                        </a>\n" +
                            "                            &nbsp;\n                        <a class=\"clicklink exportlink\" href=\"");
                    __w.Write(LS.General.PathPrefix());
                    __w.Write("export.aspx?export=xml&amp;det=web50hwfeatures&amp;@assetid=");
                    __w.Write(HttpUtility.HtmlEncode(Request["assetid"]));
                    __w.Write("&amp;title=ExportFeaturesXML\">\n                            <img src=\"");
                    __w.Write(LS.General.PathPrefix());
                    __w.Write("images/xml.png\" border=\"0\" align=\"absbottom\" title=\"Export to XML\" />\n                        </a>\n" +
                            "                            &nbsp;&nbsp;\n                        </td>\n                    </tr>\n                    ");
                    // Each feature record becomes a row with an icon and two report links.
                    foreach (DataRow DrFeat in DsFeatures.Rows) {
                        __w.Write("\n                    <tr>\n                        <td class=\"lef\" style=\"white-space: nowrap\">\n                            <img src=\"");
                        __w.Write(LS.General.PathPrefix());
                        __w.Write("images/feature.png\" alt=\"feature\" width=\"16px\" height=\"16px\" /></td>\n" +
                                "                        <td class=\"lef\" style=\"white-space: nowrap\"><a href=\"");
                        __w.Write(LS.General.PathPrefix());
                        __w.Write("Report/report.aspx?det=web50FeaturesRep&amp;@feat=");
                        // The first link's report parameter is the feature name while its visible
                        // text is the caption. The next column does the reverse, linking by
                        // caption and showing the name.
                        __w.Write(HttpUtility.UrlEncode(DrFeat["featurename"].ToString()));
                        __w.Write("&amp;title=Feature report for ");
                        __w.Write(HttpUtility.UrlEncode(DrFeat["featureCaption"].ToString()));
                        __w.Write("\" class=\"clicklink\">");
                        __w.Write(HttpUtility.HtmlEncode(DrFeat["featureCaption"]));
                        __w.Write("</a></td>\n                        <td class=\"lef\" style=\"white-space: nowrap\"><a href=\"");
                        __w.Write(LS.General.PathPrefix());
                        __w.Write("Report/report.aspx?det=web50FeaturesRepCapt&amp;@feat=");
                        // The second report is keyed by featureCaption and titled with
                        // featurename, so the two links open different reports for the same row.
                        __w.Write(HttpUtility.UrlEncode(DrFeat["featureCaption"].ToString()));
                        __w.Write("&amp;title=Feature report for ");
                        __w.Write(HttpUtility.UrlEncode(DrFeat["featurename"].ToString()));
                        __w.Write("\" class=\"clicklink\">");
                        __w.Write(HttpUtility.HtmlEncode(DrFeat["featureName"]));
                        __w.Write("</a></td>\n                        <td class=\"lef\" width=\"100%\">&nbsp;</td>\n                    </tr>\n\n                    ");
                    }
                    // When rows exist, this closes the inner table and its wrapping cell and row.
                    // The empty branch below writes a single notice row instead.
                    __w.Write("\n                </table>\n            </td>\n        </tr>\n        ");
                } else {
                    // When DsFeatures is empty, only this notice row is written before the
                    // section's outer table closes.
                    __w.Write("<tr>\n        <td>\n            <br />\n            &nbsp;No information found<br />\n        </td>\n    </tr>\n        ");
                }
                __w.Write("\n    </table>\n\n    ");
            }
            // The license key section shows recovered product keys from DsSerials, with striped
            // rows and export links.
            if (HttpUtility.UrlDecode(Request["maindet"]) == "licenses") {
                __w.Write("\n\n    <table width=\"100%\" border=\"0\" cellpadding=\"0\" cellspacing=\"0\">\n        <tr>\n" +
                        "            <td width=\"50%\" valign=\"middle\" class=\"compmenu\" style=\"border-bottom: 1px solid #CCCCCC; border-top: 1px solid #CCCCCC; white-space: nowrap;\"><strong><span class=\"stippel\">\n" +
                        "                <img src=\"");
                __w.Write(LS.General.PathPrefix());
                __w.Write("images/key.png\" hspace=\"1\" align=\"absbottom\" /></span> Recovered license keys</strong></td>\n        </tr>\n        <tr>\n" +
                        "            <td valign=\"top\">\n                <table width=\"100%\" border=\"0\" cellpadding=\"1\" cellspacing=\"0\">\n                    ");
                // The counter is declared before the row check so it exists in this section's
                // scope. As in the software table, counting starts at 1, so the second row is the
                // first striped one.
                int ceven = 1;
                // Rows present means a header with three exports that pass the asset id as @comp
                // under the det name web50hwSerials. No rows means a single notice row.
                if (DsSerials.Rows.Count > 0) {
                    __w.Write("\n                    <tr>\n                        <td valign=\"middle\" class=\"tblcell\">&nbsp;</td>\n" +
                            "                        <td valign=\"middle\" class=\"tblcell\">Product</td>\n" +
                            "                        <td valign=\"middle\" class=\"tblcell\" style=\"white-space: nowrap\">Product ID</td>\n" +
                            "                        <td valign=\"middle\" class=\"tblcell\" style=\"white-space: nowrap\">Product Key</td>\n" +
                            "                        <td valign=\"middle\" class=\"tblcell\" style=\"white-space: nowrap\">Last Changed</td>\n" +
                            "                        <td align=\"right\" valign=\"middle\" class=\"tblcell\">&nbsp;\n" +
                            "                                <a class=\"clicklink exportlink\" href=\"");
                    __w.Write(LS.General.PathPrefix());
                    __w.Write("export.aspx?export=xls&amp;det=web50hwSerials&amp;@comp=");
                    __w.Write(HttpUtility.HtmlEncode(Request["assetid"]));
                    __w.Write("&amp;title=ExportFeaturesXLS\">\n                                    <img src=\"");
                    __w.Write(LS.General.PathPrefix());
                    __w.Write("images/excel.png\" border=\"0\" align=\"absbottom\" title=\"Export to Excel\" />\n                                </a>\n" +
                            "                            &nbsp;\n                                <a class=\"clicklink exportlink\" href=\"");
                    __w.Write(LS.General.PathPrefix());
                    __w.Write("export.aspx?export=csv&amp;det=web50hwSerials&amp;@comp=");
                    __w.Write(HttpUtility.HtmlEncode(Request["assetid"]));
                    __w.Write("&amp;title=ExportFeaturesCSV\">\n                                    <img src=\"");
                    __w.Write(LS.General.PathPrefix());
                    __w.Write("images/csv.png\" border=\"0\" align=\"absbottom\" title=\"Export to CSV\" />\n                                </a>\n" +
                            "                            &nbsp;\n                                <a class=\"clicklink exportlink\" href=\"");
                    __w.Write(LS.General.PathPrefix());
                    __w.Write("export.aspx?export=xml&amp;det=web50hwSerials&amp;@comp=");
                    __w.Write(HttpUtility.HtmlEncode(Request["assetid"]));
                    __w.Write("&amp;title=ExportFeaturesXML\">\n                                    <img src=\"");
                    __w.Write(LS.General.PathPrefix());
                    __w.Write("images/xml.png\" border=\"0\" align=\"absbottom\" title=\"Export to XML\" />\n                                </a>\n" +
                            "                            &nbsp;&nbsp;\n                        </td>\n                    </tr>\n                    ");
                    // Each serial record gives one row with a key icon, product, product ID,
                    // product key and last-changed date.
                    foreach (DataRow DrPro in DsSerials.Rows) {
                        __w.Write("\n                    <tr ");
                        if (ceven % 2 == 0) {
                            __w.Write("class=\"ne\"\n                        ");
                        }
                        __w.Write(">\n                        <td width=\"16\" align=\"center\" valign=\"middle\" class=\"stippel\">\n                            <img src=\"");
                        __w.Write(LS.General.PathPrefix());
                        __w.Write("images/key.png\" align=\"absbottom\" /></td>\n                        <td class=\"stippel\" style=\"white-space: nowrap\">");
                        // Product, product ID and key are HTML-encoded, and each is followed by a
                        // non-breaking space, so an empty value still leaves a visible cell.
                        __w.Write(HttpUtility.HtmlEncode(DrPro["Product"]));
                        __w.Write("&nbsp;</td>\n                        <td class=\"lef\" style=\"white-space: nowrap\">");
                        __w.Write(HttpUtility.HtmlEncode(DrPro["ProductID"]));
                        __w.Write("&nbsp;</td>\n                        <td class=\"lef\" style=\"white-space: nowrap\">");
                        __w.Write(HttpUtility.HtmlEncode(DrPro["Productkey"]));
                        __w.Write("&nbsp;</td>\n                        <td align=\"right\" class=\"lef\">");
                        // A DBNull or non-date lastchanged value throws on the cast and is
                        // swallowed, leaving the date cell empty.
                        try {
                            __w.Write(((DateTime)DrPro["lastchanged"]).ToString(LS.User.Current().DateFormat));
                            __w.Write("\n                            ");
                        } catch {
                        }
                        __w.Write("</td>\n                        <td width=\"100%\" class=\"lef\">&nbsp;</td>\n                    </tr>\n                    ");
                        // Incrementing per record keeps the striping in step with the rows
                        // written.
                        ceven++;
                    }
                } else {
                    __w.Write("\n                    <tr>\n                        <td>\n                            <br />\n" +
                            "                            &nbsp;No information found<br />\n                        </td>\n                    </tr>\n                    ");
                }
                // After the table, an italic note about the limited default key scan is always
                // written in this section.
                __w.Write("\n                </table>\n            </td>\n        </tr>\n    </table>\n" +
                        "    <span style=\"font-style: italic; display: inline-block; margin-top: 10px; color: rgb(0, 90, 255)\">\n        <img src=\"");
                __w.Write(LS.General.PathPrefix());
                __w.Write("images/evinformation.png\" style=\"margin: 0 3px; vertical-align: bottom;\" />Only a limited number of keys are scanned by default. You can manually enable scanning of additional keys </span>\n    ");
                // The link to the ProductKeys settings page is added only for users holding
                // ReadProductKeys; other users see the note without a link.
                if (LS.User.Current().IsInRole(LS.Enums.Permission.ReadProductKeys)) {
                    __w.Write("\n    <a href=\"");
                    __w.Write(LS.General.PathPrefix());
                    __w.Write("Software/ProductKeys\" style=\"color: orange; text-decoration: underline; font-style: italic;\">here</a>\n    ");
                }
                __w.Write("\n    <br />\n    <br />\n    ");
            }
            // The antivirus section merges two sources: DsAntivirus records listed by DisplayName
            // and DsAntivirusSoftware records listed by SoftwareName.
            if (HttpUtility.UrlDecode(Request["maindet"]) == "antivirus") {
                __w.Write("\n    <table width=\"100%\" border=\"0\" cellpadding=\"0\" cellspacing=\"0\">\n        <tr>\n" +
                        "            <td width=\"50%\" valign=\"middle\" class=\"compmenu\" style=\"border-bottom: 1px solid #CCCCCC; border-top: 1px solid #CCCCCC; white-space: nowrap;\"><strong><span class=\"stippel\">\n" +
                        "                <img src=\"");
                __w.Write(LS.General.PathPrefix());
                __w.Write("images/bug16.png\" hspace=\"1\" align=\"absbottom\" /></span> Antivirus</strong></td>\n        </tr>\n        <tr>\n" +
                        "            <td valign=\"top\">\n                <table width=\"100%\" border=\"0\" cellpadding=\"1\" cellspacing=\"0\">\n\n                    ");
                // The notice is shown only when both tables are empty. If either has rows, the
                // header, export links and rows from both are written.
                if (DsAntivirus.Rows.Count == 0 && DsAntivirusSoftware.Rows.Count == 0) {
                    __w.Write("\n                    <tr>\n                        <td>\n                            <br />\n" +
                            "                            &nbsp;No information found<br />\n                        </td>\n                    </tr>\n                    ");
                } else {
                    // The header has columns Name and Last Changed. The export links pass the
                    // asset id as @assetid under the det name web50hwantivirus.
                    __w.Write("\n                    <tr>\n                        <td valign=\"middle\" class=\"tblcell\">&nbsp;</td>\n" +
                            "                        <td valign=\"middle\" class=\"tblcell\" style=\"white-space: nowrap\">Name</td>\n" +
                            "                        <td valign=\"middle\" class=\"tblcell\" style=\"white-space: nowrap\">Last Changed</td>\n" +
                            "                        <td align=\"right\" valign=\"middle\" class=\"tblcell\">&nbsp;\n" +
                            "                                <a class=\"clicklink exportlink\" href=\"");
                    __w.Write(LS.General.PathPrefix());
                    __w.Write("export.aspx?export=xls&amp;det=web50hwantivirus&amp;@assetid=");
                    __w.Write(HttpUtility.HtmlEncode(Request["assetid"]));
                    __w.Write("&amp;title=ExportFeaturesXLS\">\n                                    <img src=\"");
                    __w.Write(LS.General.PathPrefix());
                    __w.Write("images/excel.png\" border=\"0\" align=\"absbottom\" title=\"Export to Excel\" />\n                                </a>\n" +
                            "                            &nbsp;\n                                <a class=\"clicklink exportlink\" href=\"");
                    __w.Write(LS.General.PathPrefix());
                    __w.Write("export.aspx?export=csv&amp;det=web50hwantivirus&amp;@assetid=");
                    __w.Write(HttpUtility.HtmlEncode(Request["assetid"]));
                    __w.Write("&amp;title=ExportFeaturesCSV\">\n                                    <img src=\"");
                    __w.Write(LS.General.PathPrefix());
                    __w.Write("images/csv.png\" border=\"0\" align=\"absbottom\" title=\"Export to CSV\" />\n                                </a>\n" +
                            "                            &nbsp;\n                                <a class=\"clicklink exportlink\" href=\"");
                    __w.Write(LS.General.PathPrefix());
                    __w.Write("export.aspx?export=xml&amp;det=web50hwantivirus&amp;@assetid=");
                    __w.Write(HttpUtility.HtmlEncode(Request["assetid"]));
                    __w.Write("&amp;title=ExportFeaturesXML\">\n                                    <img src=\"");
                    __w.Write(LS.General.PathPrefix());
                    __w.Write("images/xml.png\" border=\"0\" align=\"absbottom\" title=\"Export to XML\" />\n                                </a>\n" +
                            "                            &nbsp;&nbsp;\n                        </td>\n                    </tr>\n                    ");
                    // One counter covers both loops, so the striping carries on across the two
                    // sources. For example, after three antivirus rows the first
                    // antivirus-software row has counter 4 and is striped.
                    int ceven = 1;
                    // Rows from DsAntivirus get the bug icon and show DisplayName with the
                    // LastChanged date.
                    foreach (DataRow DrAntivirus in DsAntivirus.Rows) {
                        __w.Write("\n                    <tr ");
                        if (ceven % 2 == 0) {
                            __w.Write("class=\"ne\"\n                        ");
                        }
                        __w.Write(">\n                        <td width=\"16\" align=\"center\" valign=\"middle\" class=\"stippel\">\n                            <img src=\"");
                        __w.Write(LS.General.PathPrefix());
                        __w.Write("images/bug16.png\" align=\"absbottom\" />\n                        </td>\n" +
                                "                        <td class=\"stippel\" style=\"white-space: nowrap\">");
                        __w.Write(HttpUtility.HtmlEncode(DrAntivirus["DisplayName"]));
                        __w.Write("&nbsp;</td>\n                        <td align=\"right\" class=\"lef\">");
                        // The cast throws for DBNull or non-date values, and the empty catch
                        // leaves the date cell blank.
                        try {
                            __w.Write(((DateTime)DrAntivirus["LastChanged"]).ToString(LS.User.Current().DateFormat));
                            __w.Write("\n                            ");
                        } catch {
                        }
                        __w.Write("</td>\n                        <td width=\"100%\" class=\"lef\">&nbsp;</td>\n                    </tr>\n                    ");
                        ceven++;
                    }
                    // Rows from DsAntivirusSoftware follow those from DsAntivirus and get the
                    // software icon, so the two kinds can be told apart.
                    foreach (DataRow DrAntivirusSoftware in DsAntivirusSoftware.Rows) {
                        __w.Write("\n                    <tr ");
                        if (ceven % 2 == 0) {
                            __w.Write("class=\"ne\"\n                        ");
                        }
                        __w.Write(">\n                        <td width=\"16\" align=\"center\" valign=\"middle\" class=\"stippel\">\n                            <img src=\"");
                        __w.Write(LS.General.PathPrefix());
                        __w.Write("images/software.png\" align=\"absbottom\" /></td>\n" +
                                "                        <td class=\"stippel\" style=\"white-space: nowrap\">");
                        __w.Write(HttpUtility.HtmlEncode(DrAntivirusSoftware["SoftwareName"]));
                        __w.Write("&nbsp;</td>\n                        <td align=\"right\" class=\"lef\">");
                        try {
                            __w.Write(((DateTime)DrAntivirusSoftware["Lastchanged"]).ToString(LS.User.Current().DateFormat));
                            __w.Write("\n                            ");
                        } catch {
                        }
                        __w.Write("</td>\n                        <td width=\"100%\" class=\"lef\">&nbsp;</td>\n                    </tr>\n                    ");
                        // The counter goes up after each software row as well, keeping the
                        // striping alternating across the merged list.
                        ceven++;
                    }
                    __w.Write("\n                </table>\n            </td>\n        </tr>\n        ");
                }
                __w.Write("\n    </table>\n\n    ");
            }
            // The SQL Server section lists each distinct instance in SqlServers, with details,
            // services, databases and cluster nodes. Several fields are replaced by an Information
            // not scanned link when License.HasAccessToFeatures returns false.
            if (HttpUtility.UrlDecode(Request["maindet"]) == "sqlserverinfo") {
                __w.Write("\n    <div style=\"height: 4px\"></div>\n" +
                        "    <table width=\"100%\" border=\"0\" cellpadding=\"0\" cellspacing=\"0\" id=\"sqlServerTable\">\n        <tr>\n" +
                        "            <td valign=\"middle\" class=\"compmenu\" style=\"border-bottom: 1px solid #CCCCCC; border-top: 1px solid #CCCCCC; white-space: nowrap;\">\n" +
                        "                <img src=\"");
                __w.Write(LS.General.PathPrefix());
                __w.Write("images/sqlserver16.png\" alt=\"\" width=\"16\" height=\"16\" hspace=\"1\" align=\"absbottom\" />\n" +
                        "                <strong>SQL Server Information</strong>\n            </td>\n        </tr>\n        <tr>\n" +
                        "            <td valign=\"top\">\n                ");
                // Style stays empty when the licence check passes. Otherwise it adds a top border
                // to the details table.
                string Style = "";
                // Without feature access, FeatureError.aspx runs in-process through Server.Execute
                // with assetpage=1 and a fixed feature number in its query.
                if (!License.HasAccessToFeatures()) {
                    Style = "border-top:1px solid #CCCCCC;";
                    this.Server.Execute(LS.General.PathPrefix() + "FeatureError.aspx?assetpage=1&feature=" + 25);
                }
                __w.Write("\n\n                <table width=\"100%\" border=\"0\" cellpadding=\"2\" cellspacing=\"0\" style=\"");
                // The style text is HTML-encoded into the attribute. An empty Style writes
                // style="".
                __w.Write(HttpUtility.HtmlEncode(Style));
                __w.Write("\">\n                    ");
                // With no SQL Server entries, a notice is written and the loop below runs zero
                // times, so the table stays empty apart from the notice.
                if (SqlServers.Count == 0) {
                    __w.Write("\n                    <br />\n                    &nbsp; No SQL server information found\n                    ");
                }
                // Tracks the SqlServerId values already written, as strings, so each instance
                // appears once even when SqlServers holds several entries with the same id.
                List<string> Processed = new List<string>();
                // i runs from 0 to Count-1 inclusive. When Count is 0 the upper bound is -1, so
                // the loop does not run.
                for (int i = 0; i <= SqlServers.Count - 1; i++) {
                    var SS = SqlServers[i];
                    // Only the first entry with a given id is rendered. For ids 5, 5, 7 in that
                    // order, two instance blocks are written and the second entry with id 5 is
                    // skipped.
                    if (Processed.Contains(SS.SqlServerId.ToString()) == false) {
                        Processed.Add(SS.SqlServerId.ToString());
                        __w.Write("\n                    <tr class=\"sml\">\n                        <td valign=\"middle\" class=\"tblcellleft\">&nbsp;</td>\n" +
                                "                        <td valign=\"middle\" class=\"tblcell\" style=\"white-space: nowrap\">SQL Instance</td>\n\n" +
                                "                        <td valign=\"middle\" class=\"tblcell\" width=\"100%\">&nbsp;</td>\n                    </tr>\n" +
                                "                    <tr>\n                        <td width=\"20\" align=\"center\" valign=\"top\">\n                            <img src=\"");
                        __w.Write(LS.General.PathPrefix());
                        __w.Write("images/server_database.png\" alt=\"\" width=\"16\" height=\"16\" /></td>\n" +
                                "                        <td class=\"lef sqlServerTableTr\" style=\"white-space: nowrap\">\n" +
                                "                            <table border=\"0\" cellspacing=\"0\" cellpadding=\"2\">\n                                <tr>\n" +
                                "                                    <td align=\"right\"><strong>Edition:&nbsp;</strong></td>\n" +
                                "                                    <td class=\"stippel\">");
                        // The Edition line joins DisplayVersion and SkuName with a space. The
                        // License line below shows SkuName again.
                        __w.Write(HttpUtility.HtmlEncode(SS.DisplayVersion));
                        __w.Write(" ");
                        __w.Write(HttpUtility.HtmlEncode(SS.SkuName));
                        __w.Write("</td>\n                                </tr>\n                                <tr>\n" +
                                "                                    <td align=\"right\"><strong>License:&nbsp;</strong></td>\n" +
                                "                                    <td class=\"stippel\">");
                        __w.Write(HttpUtility.HtmlEncode(SS.SkuName));
                        __w.Write("</td>\n                                </tr>\n                                <tr>\n" +
                                "                                    <td align=\"right\"><strong>Service name:&nbsp;</strong></td>\n" +
                                "                                    <td class=\"stippel\">");
                        __w.Write(HttpUtility.HtmlEncode(SS.ServiceName));
                        __w.Write("</td>\n                                </tr>\n                                ");
                        // The row labelled Cluster network name, holding InstanceName, is written
                        // only when InstanceName is non-empty. Its value is shown only with
                        // feature access.
                        if (!string.IsNullOrEmpty(SS.InstanceName)) {
                            __w.Write("\n                                <tr>\n" +
                                    "                                    <td align=\"right\"><strong>Cluster network name:&nbsp;</strong></td>\n                                    ");
                            // The licence check is repeated for every gated field in every
                            // instance block, rather than being read once into a local.
                            if (License.HasAccessToFeatures()) {
                                __w.Write("\n                                    <td class=\"stippel\">");
                                __w.Write(HttpUtility.HtmlEncode(SS.InstanceName));
                                __w.Write("</td>\n                                    ");
                            } else {
                                __w.Write("\n                                    <td><a href=\"https://vendor.example/sql-server-cluster-scanning/?data=");
                                __w.Write(HttpUtility.HtmlEncode(FeatureGatingQuerystring));
                                __w.Write("\" target=\"_blank\"><b style=\"color: #FF8A00;\">Information not scanned</b></a></td>\n                                    ");
                            }
                            __w.Write("\n                                </tr>\n                                ");
                        }
                        // The Instance ID row follows the same rule: written only when InstanceId
                        // has text, and gated by the licence check.
                        if (!string.IsNullOrEmpty(SS.InstanceId)) {
                            __w.Write("\n                                <tr>\n" +
                                    "                                    <td align=\"right\"><strong>Instance ID:&nbsp;</strong></td>\n                                    ");
                            if (License.HasAccessToFeatures()) {
                                __w.Write("\n                                    <td class=\"stippel\">");
                                __w.Write(HttpUtility.HtmlEncode(SS.InstanceId));
                                __w.Write("</td>\n                                    ");
                            } else {
                                __w.Write("\n                                    <td><a href=\"https://vendor.example/sql-server-cluster-scanning/?data=");
                                __w.Write(HttpUtility.HtmlEncode(FeatureGatingQuerystring));
                                __w.Write("\" target=\"_blank\"><b style=\"color: #FF8A00;\">Information not scanned</b></a></td>\n                                    ");
                            }
                            __w.Write("\n                                </tr>\n                                ");
                        }
                        __w.Write("\n                                <tr>\n" +
                                "                                    <td align=\"right\"><strong>Version:&nbsp;</strong></td>\n" +
                                "                                    <td class=\"stippel\">");
                        // Version and Service Pack are always written, even when empty. File
                        // version, language, install path and data path rows are left out when
                        // their strings are null or empty.
                        __w.Write(HttpUtility.HtmlEncode(SS.Version));
                        __w.Write("</td>\n                                </tr>\n                                ");
                        if (!string.IsNullOrEmpty(SS.FileVersion)) {
                            __w.Write("\n                                <tr>\n" +
                                    "                                    <td align=\"right\"><strong>File version:&nbsp;</strong></td>\n" +
                                    "                                    <td class=\"stippel\">");
                            __w.Write(HttpUtility.HtmlEncode(SS.FileVersion));
                            __w.Write("</td>\n                                </tr>\n                                ");
                        }
                        __w.Write("\n                                <tr>\n" +
                                "                                    <td align=\"right\"><strong>Service Pack:&nbsp;</strong></td>\n" +
                                "                                    <td class=\"stippel\">");
                        __w.Write(HttpUtility.HtmlEncode(SS.SpLevel));
                        __w.Write("</td>\n                                </tr>\n                                ");
                        // IsWow64 compared against null is a nullable value, so the Wow64 row
                        // appears only when the value is known.
                        if (SS.IsWow64 != null) {
                            __w.Write("\n                                <tr>\n" +
                                    "                                    <td align=\"right\"><strong>Wow64:&nbsp;</strong></td>\n" +
                                    "                                    <td class=\"stippel\">");
                            // A value of 1 prints True and any other known value prints False. For
                            // example, 0 or 2 both print False.
                            if (SS.IsWow64 == 1 && SS.IsWow64 != null) {
                                __w.Write("True");
                            } else {
                                __w.Write("False");
                            }
                            __w.Write("</td>\n                                </tr>\n                                ");
                        }
                        // Language, install path and data path are each written only when they are
                        // non-empty, so instances with partial data get shorter detail tables.
                        if (!string.IsNullOrEmpty(SS.LanguageName)) {
                            __w.Write("\n                                <tr>\n" +
                                    "                                    <td align=\"right\"><strong>Language:&nbsp;</strong></td>\n" +
                                    "                                    <td class=\"stippel\">");
                            __w.Write(HttpUtility.HtmlEncode(SS.LanguageName));
                            __w.Write("</td>\n                                </tr>\n                                ");
                        }
                        if (!string.IsNullOrEmpty(SS.InstallPath)) {
                            __w.Write("\n                                <tr>\n" +
                                    "                                    <td align=\"right\"><strong>Install path:&nbsp;</strong></td>\n" +
                                    "                                    <td class=\"stippel\">");
                            __w.Write(HttpUtility.HtmlEncode(SS.InstallPath));
                            __w.Write("</td>\n                                </tr>\n                                ");
                        }
                        if (!string.IsNullOrEmpty(SS.DataPath)) {
                            __w.Write("\n                                <tr>\n" +
                                    "                                    <td align=\"right\"><strong>Data path:&nbsp;</strong></td>\n" +
                                    "                                    <td class=\"stippel\">");
                            __w.Write(HttpUtility.HtmlEncode(SS.DataPath));
                            __w.Write("</td>\n                                </tr>\n                                ");
                        }
                        __w.Write("\n                                <tr>\n" +
                                "                                    <td align=\"right\"><strong>Authentication:&nbsp;</strong></td>\n                                    ");
                        // Authentication and Clustered rows are always written. With feature
                        // access they show values, and without it they show the not-scanned link.
                        if (License.HasAccessToFeatures()) {
                            __w.Write("\n                                    <td class=\"stippel\">");
                            // Authentication 1 is shown as the description of
                            // WindowsAuthentication, and any other value as
                            // MixedModeAuthentication. For example, 0 or 2 both print the
                            // mixed-mode description. The text from GetDescription is written
                            // without HTML encoding.
                            __w.Write(SS.Authentication == 1
                                ? LS.Extensions.EnumExtension.GetDescription(LS.Enums.SqlServerAuthentication.WindowsAuthentication)
                                : LS.Extensions.EnumExtension.GetDescription(LS.Enums.SqlServerAuthentication.MixedModeAuthentication));
                            __w.Write("</td>\n                                    ");
                        } else {
                            __w.Write("\n                                    <td><a href=\"https://vendor.example/sql-server-cluster-scanning/?data=");
                            __w.Write(HttpUtility.HtmlEncode(FeatureGatingQuerystring));
                            __w.Write("\" target=\"_blank\"><b style=\"color: #FF8A00;\">Information not scanned</b></a></td>\n                                    ");
                        }
                        __w.Write("\n                                </tr>\n                                <tr>\n" +
                                "                                    <td align=\"right\"><strong>Clustered:&nbsp;</strong></td>\n                                    ");
                        // The bool IsClustered is HTML-encoded through its string form, so the
                        // cell reads True or False.
                        if (License.HasAccessToFeatures()) {
                            __w.Write("\n                                    <td class=\"stippel\">");
                            __w.Write(HttpUtility.HtmlEncode(SS.IsClustered));
                            __w.Write("</td>\n                                    ");
                        } else {
                            __w.Write("\n                                    <td><a href=\"https://vendor.example/sql-server-cluster-scanning/?data=");
                            __w.Write(HttpUtility.HtmlEncode(FeatureGatingQuerystring));
                            __w.Write("\" target=\"_blank\"><b style=\"color: #FF8A00;\">Information not scanned</b></a></td>\n                                    ");
                        }
                        __w.Write("\n                                </tr>\n                                ");
                        // The cluster name row needs both a Cluster object and IsClustered true,
                        // so an instance with cluster data but IsClustered false shows no cluster
                        // name.
                        if (SS.Cluster != null && SS.IsClustered) {
                            __w.Write("\n                                <tr>\n" +
                                    "                                    <td align=\"right\"><strong>Cluster name:&nbsp;</strong></td>\n                                    ");
                            if (License.HasAccessToFeatures()) {
                                __w.Write("\n                                    <td class=\"stippel\">");
                                __w.Write(HttpUtility.HtmlEncode(SS.Cluster.Name));
                                __w.Write("</td>\n                                    ");
                            } else {
                                __w.Write("\n                                    <td><a href=\"https://vendor.example/sql-server-cluster-scanning/?data=");
                                __w.Write(HttpUtility.HtmlEncode(FeatureGatingQuerystring));
                                __w.Write("\" target=\"_blank\"><b style=\"color: #FF8A00;\">Information not scanned</b></a></td>\n                                    ");
                            }
                            __w.Write("\n                                </tr>\n                                ");
                        }
                        __w.Write("\n                            </table>\n                        </td>\n                    </tr>\n\n                    ");
                        // A nested services table, with name, start mode and state, is written
                        // only when the instance has at least one service.
                        if (SS.Services.Any()) {
                            __w.Write("\n                    <tr>\n                        <td align=\"center\">&nbsp;</td>\n" +
                                    "                        <td class=\"lef sqlServerTableTr\" style=\"white-space: nowrap\">\n" +
                                    "                            <table border=\"0\" cellspacing=\"0\" cellpadding=\"2\" class=\"sqlServerTable\">\n" +
                                    "                                <tr>\n" +
                                    "                                    <td valign=\"middle\" class=\"tblcellleft\">&nbsp;</td>\n" +
                                    "                                    <td valign=\"middle\" class=\"tblcell\" style=\"white-space: nowrap\">Service Name</td>\n" +
                                    "                                    <td valign=\"middle\" class=\"tblcell\" style=\"white-space: nowrap\">Start Mode</td>\n" +
                                    "                                    <td valign=\"middle\" class=\"tblcell\" style=\"white-space: nowrap\">State</td>\n" +
                                    "                                </tr>\n\n                                ");
                            // Each service gives one row. Null names and unset nullable values are
                            // turned into empty strings before encoding, so the cells stay empty.
                            foreach (var Service in SS.Services) {
                                __w.Write("\n                                <tr>\n                                    <td>\n                                        <img src=\"");
                                __w.Write(LS.General.PathPrefix());
                                __w.Write("images/services.png\" alt=\"\" width=\"16\" height=\"16\" /></td>\n" +
                                        "                                    <td class=\"stippel\">");
                                __w.Write(HttpUtility.HtmlEncode(Service.Name != null ? Service.Name : ""));
                                __w.Write("</td>\n                                    <td class=\"stippel\" align=\"right\">");
                                // StartupType and State are nullable. When set, their ToString
                                // output, such as an enum member name, is shown; when unset the
                                // cell is empty.
                                __w.Write(HttpUtility.HtmlEncode(Service.StartupType.HasValue ? Service.StartupType.ToString() : ""));
                                __w.Write("</td>\n                                    <td class=\"stippel\" align=\"right\">");
                                __w.Write(HttpUtility.HtmlEncode(Service.State.HasValue ? Service.State.ToString() : ""));
                                __w.Write("</td>\n                                </tr>\n                                ");
                            }
                            __w.Write("\n                            </table>\n                        </td>\n                    </tr>\n                    ");
                        }
                        // The databases table appears only when Databases has any entries. Entries
                        // whose name LS.Strings.IsDBNullOrEmpty accepts are skipped, so the table
                        // can end up with only its header row.
                        if (SS.Databases.Any()) {
                            __w.Write("\n                    <tr>\n                        <td align=\"center\">&nbsp;</td>\n" +
                                    "                        <td class=\"lef sqlServerTableTr\" style=\"white-space: nowrap\">\n" +
                                    "                            <table border=\"0\" cellspacing=\"0\" cellpadding=\"2\" class=\"sqlServerTable\">\n" +
                                    "                                <tr>\n" +
                                    "                                    <td valign=\"middle\" class=\"tblcellleft\">&nbsp;</td>\n" +
                                    "                                    <td valign=\"middle\" class=\"tblcell\" style=\"white-space: nowrap\">Database</td>\n" +
                                    "                                    <td valign=\"middle\" class=\"tblcell\" style=\"white-space: nowrap\">Data size (Kb)</td>\n" +
                                    "                                    <td valign=\"middle\" class=\"tblcell\" style=\"white-space: nowrap\">Log size (Kb)</td>\n" +
                                    "                                    <td valign=\"middle\" class=\"tblcell\" style=\"white-space: nowrap\">Log used (Kb)</td>\n" +
                                    "                                </tr>\n\n                                ");
                            foreach (var Database in SS.Databases) {
                                // A database entry with an empty name is skipped entirely, so it
                                // takes up no row.
                                if (LS.Strings.IsDBNullOrEmpty(Database.Name) == false) {
                                    __w.Write("\n                                <tr>\n                                    <td>\n                                        <img src=\"");
                                    __w.Write(LS.General.PathPrefix());
                                    __w.Write("images/database_SQL.png\" alt=\"\" width=\"16\" height=\"16\" /></td>\n" +
                                            "                                    <td class=\"stippel\">");
                                    __w.Write(HttpUtility.HtmlEncode(Database.Name));
                                    __w.Write("</td>\n                                    <td class=\"stippel\" align=\"right\">");
                                    // Each size is converted to double and formatted separately
                                    // inside its own try. A failed conversion leaves only that
                                    // cell blank and the other sizes still show.
                                    try {
                                        // The format "##,#" adds group separators from the current
                                        // culture. For example, 1234567 becomes 1,234,567, while 0
                                        // becomes an empty string because every digit placeholder
                                        // is optional.
                                        __w.Write(HttpUtility.HtmlEncode(Convert.ToDouble(Database.DataFilesSizeKb).ToString("##,#")));
                                    } catch {}
                                    __w.Write("</td>\n                                    <td class=\"stippel\" align=\"right\">");
                                    try {
                                        __w.Write(HttpUtility.HtmlEncode(Convert.ToDouble(Database.LogFilesSizeKb).ToString("##,#")));
                                    } catch {}
                                    __w.Write("</td>\n                                    <td class=\"stippel\" align=\"right\">");
                                    try {
                                        __w.Write(HttpUtility.HtmlEncode(Convert.ToDouble(Database.LogFilesUsedSizeKb).ToString("##,#")));
                                    } catch {}
                                    __w.Write("</td>\n                                </tr>\n                                ");
                                }
                            }
                            __w.Write("\n                            </table>\n                        </td>\n                    </tr>\n                    ");
                        }
                        // The cluster node table needs a Cluster object with at least one node.
                        // This check is independent of IsClustered, unlike the cluster name row
                        // above.
                        if (SS.Cluster != null && SS.Cluster.ClusterNodes.Any()) {
                            __w.Write("\n                    <tr>\n                        <td align=\"center\">&nbsp;</td>\n" +
                                    "                        <td class=\"lef sqlServerTableTr\" style=\"white-space: nowrap; border-bottom: 1px dotted #E1E1E1;\">\n" +
                                    "                            <table border=\"0\" cellspacing=\"0\" cellpadding=\"2\" class=\"sqlServerTable\">\n" +
                                    "                                <tr>\n" +
                                    "                                    <td valign=\"middle\" class=\"tblcellleft\">&nbsp;</td>\n" +
                                    "                                    <td valign=\"middle\" class=\"tblcell\" style=\"white-space: nowrap\">Cluster node</td>\n" +
                                    "                                </tr>\n                                ");
                            // With feature access, every node is listed. Without it, a single row
                            // holds the not-scanned link in place of all nodes.
                            if (License.HasAccessToFeatures()) {
                                foreach (var ClusterNode in SS.Cluster.ClusterNodes) {
                                    __w.Write("\n                                <tr>\n                                    <td>\n                                        <img src=\"");
                                    __w.Write(LS.General.PathPrefix());
                                    __w.Write("images/cluster16.png\" alt=\"\" width=\"16\" height=\"16\" /></td>\n                                    ");
                                    // LinkedAssetId is nullable. A node becomes a link to its
                                    // asset page only when it has a value greater than 0;
                                    // otherwise its name is plain text.
                                    if (ClusterNode.LinkedAssetId.HasValue && ClusterNode.LinkedAssetId > 0) {
                                        __w.Write("\n                                    <td class=\"stippel\">\n                                        <a href=\"");
                                        __w.Write(LS.General.PathPrefix());
                                        __w.Write("asset.aspx?AssetId=");
                                        // The linked asset id goes into both the URL and the rel
                                        // attribute of the link, which has class popup and the
                                        // hover colour set in the head styles.
                                        __w.Write(HttpUtility.HtmlEncode(ClusterNode.LinkedAssetId));
                                        __w.Write("\" class=\"popup\" rel=\"");
                                        __w.Write(HttpUtility.HtmlEncode(ClusterNode.LinkedAssetId));
                                        __w.Write("\">");
                                        __w.Write(HttpUtility.HtmlEncode(ClusterNode.Name));
                                        __w.Write("</a>\n                                    </td>\n                                    ");
                                    } else {
                                        __w.Write("\n                                    <td class=\"stippel\">");
                                        __w.Write(HttpUtility.HtmlEncode(ClusterNode.Name));
                                        __w.Write("</td>\n                                    ");
                                    }
                                    __w.Write("\n                                </tr>\n                                ");
                                }
                            } else {
                                // Only one placeholder row is written here, however many nodes the
                                // cluster has.
                                __w.Write("\n                                <tr>\n                                    <td>\n                                        <img src=\"");
                                __w.Write(LS.General.PathPrefix());
                                __w.Write("images/cluster16.png\" alt=\"\" width=\"16\" height=\"16\" /></td>\n" +
                                        "                                    <td>\n" +
                                        "                                        <a href=\"https://vendor.example/sql-server-cluster-scanning/?data=");
                                __w.Write(HttpUtility.HtmlEncode(FeatureGatingQuerystring));
                                __w.Write("\" target=\"_blank\"><b style=\"color: #FF8A00;\">Information not scanned</b></a>\n" +
                                        "                                    </td>\n                                </tr>\n                                ");
                            }
                            __w.Write("\n                            </table>\n                        </td>\n                    </tr>\n                    ");
                        }
                    }// Check if it's a new server

                }// End loop over SQL Servers
                // Closes the details table opened with the Style attribute after all instances are
                // written.
                __w.Write("\n                </table>\n                ");
            }// End SqlServerInfo
            // Written for every section. It closes the cell, row and table opened at the start of
            // the SQL Server section.
            __w.Write("\n            </td>\n        </tr>\n    </table>\n");
        }
        
        /// <summary>
        ///BuildTree__ctrl0 方法。
        ///</summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildTree__ctrl0(softcomp_aspx @__ctrl) {
            // Setting MasterPageFile here, during tree building, makes the page render inside
            // asset.master. The casts to assetmaster in the detail template depend on this.
            @__ctrl.MasterPageFile = "~/asset.master";
            // The response is encoded as UTF-8, which applies to every literal and value written
            // by the render delegates.
            @__ctrl.ResponseEncoding = "utf-8";
            // With view state off, no view state is saved or restored. The page keeps no state
            // between requests apart from the query string and the session.
            @__ctrl.EnableViewState = false;
            // Event validation is turned off for this page, so postback arguments are not checked
            // against values registered during rendering.
            @__ctrl.EnableEventValidation = false;
            // InitializeCulture runs before the templates are added, so the culture it sets
            // applies to the later formatting, such as number grouping and date output.
            this.InitializeCulture();
            // The template name must match a ContentPlaceHolder ID in the master page. assethead
            // gets the script and styles from __Render__ctrl2.
            this.AddContentTemplate("assethead", new global::System.Web.UI.CompiledTemplateBuilder(new global::System.Web.UI.BuildTemplateMethod(this.@__BuildControl__ctrl2)));
            // assetdetail gets the tab bar and the selected section from __Render__ctrl3.
            this.AddContentTemplate("assetdetail", new global::System.Web.UI.CompiledTemplateBuilder(new global::System.Web.UI.BuildTemplateMethod(this.@__BuildControl__ctrl3)));
            // The page is treated as a parser accessor so literal controls can be added as its
            // direct children.
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            // Two newline literals are added as direct children of the page, one per call.
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\n"));
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\n"));
        }
        
        /// <summary>
        ///FrameworkInitialize 方法。
        ///</summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void FrameworkInitialize() {
            // The base class runs its own setup first, and the control tree is built on top of
            // that.
            base.FrameworkInitialize();
            // Building the tree here sets the master page, encoding and content templates before
            // the page lifecycle reaches the master page setup.
            this.@__BuildTree__ctrl0(this);
            // Registers the dependency list that the constructor built once for this page type.
            this.AddWrappedFileDependencies(global::ASP.softcomp_aspx.@__fileDependencies);
            // ValidateInput marks the request collections so that later reads, such as the Request
            // lookups in the render delegates, are checked for unsafe input and throw when they
            // fail.
            this.Request.ValidateInput();
        }
        
        /// <summary>
        ///GetTypeHashCode 方法。
        ///</summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override int GetTypeHashCode() {
            // Returns a fixed value that is the same for every instance of this page type.
            return 571421136;
        }
        
        /// <summary>
        ///ProcessRequest 方法。
        ///</summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override void ProcessRequest(System.Web.HttpContext context) {
            // Passes the request to the base page, which runs the lifecycle that calls
            // FrameworkInitialize and then renders the templates through their delegates.
            base.ProcessRequest(context);
        }
    }
}

#pragma warning restore 1591
