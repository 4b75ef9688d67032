/*
 * Renders the Linux software installed on one asset inside the asset.master layout. The head
 * placeholder gets a script and styles; the script reloads the page with the chosen filter
 * whenever the filter drop-down changes, carrying over the AssetID from the current request. The
 * detail placeholder draws that drop-down with the current SoftwareFilter preselected. If
 * DsSoftware has rows, it then draws a table with export links and one striped row per software
 * entry, leaving out any optional column named in ColumnsToHide. The first constructor call
 * collects the dependency paths into static fields, and FrameworkInitialize builds the tree,
 * attaches them and turns on request validation.
 */
namespace ASP
{
    // ASP.softlinux_aspx
    public class softlinux_aspx : global::softlinux, System.Web.SessionState.IRequiresSessionState, System.Web.IHttpHandler
    {
        /// <summary>
        /// Static, so the first instance builds the dependency list and every later instance reuses
        /// it.
        /// </summary>
        private static bool __initialized;
        private static object __fileDependencies;

        [System.Diagnostics.DebuggerNonUserCode]
        public softlinux_aspx() 
        {
            this.AppRelativeVirtualPath = "~/softlinux.aspx";
            if (!__initialized)
            {
                string[] __fileDependency = new string[6];
                __fileDependency[0] = "~/softlinux.aspx";
                __fileDependency[1] = "~/asset.master";
                __fileDependency[2] = "~/asset.master.cs";
                __fileDependency[3] = "~/main.master";
                __fileDependency[4] = "~/main.master.cs";
                __fileDependency[5] = "~/softlinux.aspx.cs";
                // The six entries cover the page, its code file, and both master pages with their
                // code files.
                __fileDependencies = this.GetWrappedFileDependencies(__fileDependency);
                __initialized = true;
            }
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        private void __BuildControlContent1(System.Web.UI.Control __ctrl) {
            System.Web.UI.Control @__ctrl1 = __ctrl;
            // The head region gets no child controls; __RenderContent1 writes its script and style
            // block directly.
            @__ctrl1.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.__RenderContent1));
        }
        private void __RenderContent1(System.Web.UI.HtmlTextWriter __w, System.Web.UI.Control parameterContainer) {
            // The change handler is bound on document and matched by the #softwareFilter selector,
            // so it applies to the select that is written later in the detail region. The new URL
            // ends with the chosen option's value as filter; choosing the Snap option, for
            // example, reloads with filter set to that enum member's integer.
            __w.Write("\n    <script>\n        $(document).on(\"change\", \"#softwareFilter\", function (e) {\n            window.location.href = \"");
            __w.Write(LS.General.PathPrefix());
            __w.Write("softlinux.aspx?AssetID=");
            // AssetID is URL-encoded before it is placed inside the script string, so the reload
            // keeps the asset currently shown.
            __w.Write(System.Web.HttpUtility.UrlEncode(this.Request["AssetID"]));
            __w.Write("&filter=\" + e.target.value;\n            e.stopPropagation();\n        })\n    </script>\n    <style>\n        #softlinuxtable a \n        {\n            color: #0084b4;\n        }\n        #softlinuxtable a:hover \n        {\n            color: #ff6600;   \n        }\n        #softwareFilter {\n            margin: 5px;\n        }\n        \n        #softlinuxtable thead td {\n            border-top: #CCCCCC 1px solid;\n        }\n    </style>\n");
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        private void __BuildControlContent2(System.Web.UI.Control __ctrl) {
            System.Web.UI.Control @__ctrl2 = __ctrl;
            @__ctrl2.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.__RenderContent2));
        }
        private void __RenderContent2(System.Web.UI.HtmlTextWriter __w, System.Web.UI.Control parameterContainer) {
            // Each option's value is the integer of a LinuxSoftwareFilterType member, which is
            // what the head script sends back as filter.
            __w.Write("\n        <div>\n            <select id=\"softwareFilter\">\n                <option value=\"");
            __w.Write(System.Web.HttpUtility.HtmlEncode(((int)(LS.Enums.LinuxSoftwareFilterType.All))));
            __w.Write("\" ");
            // Writes "selected" only on the option equal to SoftwareFilter and an empty string on
            // the others. If SoftwareFilter is one of these five members, exactly one option is
            // preselected.
            __w.Write(System.Web.HttpUtility.HtmlEncode(SoftwareFilter == (LS.Enums.LinuxSoftwareFilterType.All) ? "selected" : ""));
            __w.Write(">\n                    Show All Software\n                </option>\n                <option value=\"");
            __w.Write(System.Web.HttpUtility.HtmlEncode(((int)(LS.Enums.LinuxSoftwareFilterType.Packages))));
            __w.Write("\" ");
            __w.Write(System.Web.HttpUtility.HtmlEncode(SoftwareFilter == (LS.Enums.LinuxSoftwareFilterType.Packages) ? "selected" : ""));
            __w.Write(">\n                    Show Packages Software\n                </option>\n                <option value=\"");
            __w.Write(System.Web.HttpUtility.HtmlEncode(((int)(LS.Enums.LinuxSoftwareFilterType.Flatpak))));
            __w.Write("\" ");
            __w.Write(System.Web.HttpUtility.HtmlEncode(SoftwareFilter == (LS.Enums.LinuxSoftwareFilterType.Flatpak) ? "selected" : ""));
            __w.Write(">\n                    Show Flatpak Software\n                </option>\n                <option value=\"");
            __w.Write(System.Web.HttpUtility.HtmlEncode(((int)(LS.Enums.LinuxSoftwareFilterType.Snap))));
            __w.Write("\" ");
            __w.Write(System.Web.HttpUtility.HtmlEncode(SoftwareFilter == (LS.Enums.LinuxSoftwareFilterType.Snap) ? "selected" : ""));
            __w.Write(">\n                    Show Snap Software\n                </option>\n                <option value=\"");
            __w.Write(System.Web.HttpUtility.HtmlEncode(((int)(LS.Enums.LinuxSoftwareFilterType.NonBundled))));
            __w.Write("\" ");
            __w.Write(System.Web.HttpUtility.HtmlEncode(SoftwareFilter == (LS.Enums.LinuxSoftwareFilterType.NonBundled) ? "selected" : ""));
            __w.Write(">\n                    Show Unbundled Software\n                </option>\n            </select>\n        </div>\n    ");
            // The filter drop-down has already been written. With no rows, only a message follows,
            // and the table, header and export links are skipped.
            if ((DsSoftware.Rows.Count == 0)) {
                __w.Write("\n    <div style=\"padding:8px\">No information found</div>\n ");
                return;
            }
            __w.Write("\n    <table id=\"softlinuxtable\" width=\"100%\" border=\"0\" cellpadding=\"2\" cellspacing=\"0\">\n        <thead>\n    <tr>\n        <td valign=\"middle\" class=\"tblcell\"></td>\n        <td valign=\"middle\" class=\"tblcell\"></td>\n        <td valign=\"middle\" class=\"tblcell\">Software</td>\n        <td valign=\"middle\" class=\"tblcell\">Version</td>\n            ");
            // Each optional header cell is written unless its key is in ColumnsToHide. The row
            // loop tests the same eight keys in the same order, so header and data cells stay
            // aligned.
            if ((ColumnsToHide.Contains("type") != true)) {
                __w.Write("<td valign=\"middle\" class=\"tblcell\">Type</td>");
            }
            if ((ColumnsToHide.Contains("description") != true)) {
                __w.Write("<td valign=\"middle\" class=\"tblcell\">Description</td>");
            }
            if ((ColumnsToHide.Contains("size") != true)) {
                __w.Write("<td valign=\"middle\" class=\"tblcell\">Size</td>");
            }
            if ((ColumnsToHide.Contains("publisher") != true)) {
                __w.Write("<td valign=\"middle\" class=\"tblcell\">Publisher</td>");
            }
            if ((ColumnsToHide.Contains("architecture") != true)) {
                __w.Write("<td valign=\"middle\" class=\"tblcell\">Architecture</td>");
            }
            if ((ColumnsToHide.Contains("applicationid") != true)) {
                __w.Write("<td valign=\"middle\" class=\"tblcell\">Application Id</td>");
            }
            if ((ColumnsToHide.Contains("path") != true)) {
                __w.Write("<td valign=\"middle\" class=\"tblcell\">Path</td>");
            }
            if ((ColumnsToHide.Contains("installdate") != true)) {
                __w.Write("<td valign=\"middle\" class=\"tblcell\">Installed</td>");
            }
            __w.Write("\n        <td valign=\"middle\" class=\"tblcell\"></td>\n        <td align=\"right\" valign=\"middle\" class=\"tblcell nowrap\">\n            &nbsp;\n            <a class=\"clicklink exportlink\" href=\"");
            __w.Write(LS.General.PathPrefix());
            // The xls, csv and xml links share one query: det from DbObject, the asset id from the
            // request, and the current filter as its integer, so every export carries the same
            // object, asset and filter as this view. The values sit in an href attribute, hence
            // HtmlEncode and the &amp; separators.
            __w.Write("export.aspx?export=xls&amp;det=");
            __w.Write(System.Web.HttpUtility.HtmlEncode(DbObject));
            __w.Write("&amp;@assetid=");
            __w.Write(System.Web.HttpUtility.HtmlEncode(this.Request["assetid"]));
            __w.Write("&amp;@type=");
            __w.Write(System.Web.HttpUtility.HtmlEncode(((int)(SoftwareFilter))));
            __w.Write("\">\n                <img src=\"");
            __w.Write(LS.General.PathPrefix());
            __w.Write("images/excel.png\" border=\"0\" align=\"absbottom\" title=\"Export to Excel\" />\n            </a>\n            &nbsp;\n            <a class=\"clicklink exportlink\" href=\"");
            __w.Write(LS.General.PathPrefix());
            __w.Write("export.aspx?export=csv&amp;det=");
            __w.Write(System.Web.HttpUtility.HtmlEncode(DbObject));
            __w.Write("&amp;@assetid=");
            __w.Write(System.Web.HttpUtility.HtmlEncode(this.Request["assetid"]));
            __w.Write("&amp;@type=");
            __w.Write(System.Web.HttpUtility.HtmlEncode(((int)(SoftwareFilter))));
            __w.Write("\">\n                <img src=\"");
            __w.Write(LS.General.PathPrefix());
            __w.Write("images/csv.png\" border=\"0\" align=\"absbottom\" title=\"Export to CSV\" />\n            </a>\n            &nbsp;\n            <a class=\"clicklink exportlink\" href=\"");
            __w.Write(LS.General.PathPrefix());
            __w.Write("export.aspx?export=xml&amp;det=");
            __w.Write(System.Web.HttpUtility.HtmlEncode(DbObject));
            __w.Write("&amp;@assetid=");
            __w.Write(System.Web.HttpUtility.HtmlEncode(this.Request["assetid"]));
            __w.Write("&amp;@type=");
            __w.Write(System.Web.HttpUtility.HtmlEncode(((int)(SoftwareFilter))));
            __w.Write("\" >\n                <img src=\"");
            __w.Write(LS.General.PathPrefix());
            __w.Write("images/xml.png\" border=\"0\" align=\"absbottom\" title=\"Export to XML\" />\n            </a>\n            &nbsp;&nbsp;\n        </td>\n    </tr>\n\n        </thead>\n      ");
            // The row counter starts at 1, so odd rows get no class and even rows get class "ne";
            // the second, fourth and later even rows are striped.
            int i = 1;
            
            foreach (System.Data.DataRow r in DsSoftware.Rows) {
                __w.Write("\n      <tr ");
                if (((i % 2) 
                            == 0)) {
                    __w.Write("class=\"ne\"");
                }
                __w.Write(">\n        <td width=\"10\" align=\"center\" valign=\"middle\" class=\"stippel\">");
                // The icon depends on the text of the approved column: "0" shows Unrated and "1"
                // shows Approved. Any other value shows Not approved, including DBNull, whose
                // ToString gives an empty string.
                if ((r["approved"].ToString() == "0")) {
                    __w.Write("\n          <img src=\"");
                    __w.Write(LS.General.PathPrefix());
                    __w.Write("images/neutral.png\" title=\"Unrated\" hspace=\"1\" vspace=\"2\" />\n          ");
                }
                else {
                    if ((r["approved"].ToString() == "1")) {
                        __w.Write("\n          <img src=\"");
                        __w.Write(LS.General.PathPrefix());
                        __w.Write("images/ok.png\" title=\"Approved\" hspace=\"1\" vspace=\"2\" />\n          ");
                    }
                    else {
                        __w.Write("\n          <img src=\"");
                        __w.Write(LS.General.PathPrefix());
                        __w.Write("images/nok.png\" title=\"Not approved\"  hspace=\"1\" vspace=\"2\"/>\n          ");
                    }
                }
                __w.Write("\n        </td>\n        <td width=\"10\" align=\"center\" valign=\"middle\" class=\"stippel\"><img src=\"");
                __w.Write(LS.General.PathPrefix());
                __w.Write("images/disc-blue.png\" hspace=\"1\" /></td>\n        <td class=\"stippel\" style=\"white-space: nowrap\"><a href=\"");
                __w.Write(LS.General.PathPrefix());
                // The name links to a report filtered by software name, and the version cell links
                // to one filtered by name and version. DataRow lookups fall back to a
                // case-insensitive match, so "software" and "Software" read the same column.
                __w.Write("Report/report.aspx?det=Web50FindsoftwareFullLinux&amp;@soft=");
                __w.Write(System.Web.HttpUtility.UrlEncode(r["software"].ToString()));
                __w.Write("&amp;title=Software report for ");
                __w.Write(System.Web.HttpUtility.UrlEncode(r["software"].ToString()));
                __w.Write("\" class=\"clicklink\">");
                __w.Write(System.Web.HttpUtility.HtmlEncode(r["Software"]));
                __w.Write("</a></td>\n        <td class=\"lef\" style=\"white-space: nowrap\"><a href=\"");
                __w.Write(LS.General.PathPrefix());
                __w.Write("Report/report.aspx?det=Web50FindsoftwareFullLinuxVersion&amp;@soft=");
                __w.Write(System.Web.HttpUtility.UrlEncode(r["software"].ToString()));
                __w.Write("&amp;@v=");
                __w.Write(System.Web.HttpUtility.UrlEncode(r["version"].ToString()));
                __w.Write("&amp;title=Software report for ");
                __w.Write(System.Web.HttpUtility.UrlEncode(r["software"].ToString()));
                __w.Write(" ");
                __w.Write(System.Web.HttpUtility.UrlEncode(r["Version"].ToString()));
                __w.Write("\" class=\"clicklink\">");
                __w.Write(System.Web.HttpUtility.HtmlEncode(r["Version"]));
                __w.Write("</a></td>\n        ");
                if ((ColumnsToHide.Contains("type") != true)) {
                    __w.Write("<td class=\"lef\" style=\"white-space: nowrap\">");
                    __w.Write(System.Web.HttpUtility.HtmlEncode(r["Type"]));
                    __w.Write("</td>");
                }
                if ((ColumnsToHide.Contains("description") != true)) {
                    __w.Write("<td class=\"lef\" style=\"white-space: nowrap\">");
                    __w.Write(System.Web.HttpUtility.HtmlEncode(r["Description"]));
                    __w.Write("</td>");
                }
                if ((ColumnsToHide.Contains("size") != true)) {
                    __w.Write("<td class=\"lef\" style=\"white-space: nowrap\">");
                    // A DBNull size gives an empty cell. Otherwise the value's text passes through
                    // ConvertSizeToHumanReadableFormat and then HtmlEncode.
                    __w.Write(System.Web.HttpUtility.HtmlEncode((((r["Size"] != System.DBNull.Value)) ? LS.General.ConvertSizeToHumanReadableFormat(r["Size"].ToString(), true) : "")));
                    __w.Write(" </td>");
                }
                if ((ColumnsToHide.Contains("publisher") != true)) {
                    __w.Write("<td class=\"lef\" style=\"white-space: nowrap\"><a href=\"");
                    __w.Write(LS.General.PathPrefix());
                    __w.Write("Report/report.aspx?det=Web50FindLinuxSoftwareByPublisher&amp;@publisher=");
                    // The publisher is written URL-encoded in the report query and title, and
                    // HTML-encoded as both tooltip and link text.
                    __w.Write(System.Web.HttpUtility.UrlEncode(r["Publisher"].ToString()));
                    __w.Write("&amp;title=Linux Software by publisher ");
                    __w.Write(System.Web.HttpUtility.UrlEncode(r["Publisher"].ToString()));
                    __w.Write("\" class=\"clicklink\" title=\"");
                    __w.Write(System.Web.HttpUtility.HtmlEncode(r["Publisher"]));
                    __w.Write("\">");
                    __w.Write(System.Web.HttpUtility.HtmlEncode(r["Publisher"]));
                    __w.Write("</a></td>");
                }
                if ((ColumnsToHide.Contains("architecture") != true)) {
                    __w.Write("<td class=\"lef\" style=\"white-space: nowrap\">");
                    __w.Write(System.Web.HttpUtility.HtmlEncode(r["Architecture"]));
                    __w.Write("</td>");
                }
                if ((ColumnsToHide.Contains("applicationid") != true)) {
                    __w.Write("<td class=\"lef\" style=\"white-space: nowrap\">");
                    __w.Write(System.Web.HttpUtility.HtmlEncode(r["ApplicationId"]));
                    __w.Write("</td>");
                }
                if ((ColumnsToHide.Contains("path") != true)) {
                    __w.Write("<td class=\"lef\" style=\"white-space: nowrap\">");
                    __w.Write(System.Web.HttpUtility.HtmlEncode(r["Path"]));
                    __w.Write("</td>");
                }
                if ((ColumnsToHide.Contains("installdate") != true)) {
                    __w.Write("<td class=\"lef\" style=\"white-space: nowrap\">");
                    // The date is written only when the value is neither DBNull nor an empty
                    // string. The cast to string throws if the column holds another type, and the
                    // empty catch lets the rest of the row render anyway.
                    try {
                        if (((r["installdate"] != System.DBNull.Value) 
                                    && (((string)(r["installdate"])) != ""))) {
                            __w.Write(System.Web.HttpUtility.HtmlEncode(r["installdate"].ToString()));
                            __w.Write("</td>");
                        }
                    }
                    catch {
                    }
                }
                // Each row ends with a search link for the software name that opens in a new tab,
                // followed by a filler cell set to 100% width.
                __w.Write("\n        <td width=\"10\" align=\"center\" valign=\"middle\" class=\"stippel\"><a href=\"https://www.google.com/search?q=");
                __w.Write(System.Web.HttpUtility.UrlEncode(r["software"].ToString()));
                __w.Write("\" target=\"_blank\"><img src=\"");
                __w.Write(LS.General.PathPrefix());
                __w.Write("images/google10.png\" title=\"Google software\" border=\"0\" /></a></td>\n        <td class=\"lef\" width=\"100%\">&nbsp;</td>\n      </tr>\n      ");
                // Advances the counter that drives the odd/even striping above.
                i = (i + 1);
            }
            __w.Write("\n  </table>");
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        private void __BuildControlTree(softlinux_aspx __ctrl) {
            __ctrl.Title = "";
            __ctrl.MasterPageFile = "~/asset.master";
            // View state is off. The two templates below fill the master's "assethead" placeholder
            // with the script and styles and its "assetdetail" placeholder with the filter and
            // table.
            __ctrl.EnableViewState = false;
            this.InitializeCulture();
            this.AddContentTemplate("assethead", new System.Web.UI.CompiledTemplateBuilder(new System.Web.UI.BuildTemplateMethod(__BuildControlContent1)));
            this.AddContentTemplate("assetdetail", new System.Web.UI.CompiledTemplateBuilder(new System.Web.UI.BuildTemplateMethod(__BuildControlContent2)));
            global::System.Web.UI.IParserAccessor @__parser = ((global::System.Web.UI.IParserAccessor)(__ctrl));
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\n"));
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\n"));
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        protected override void FrameworkInitialize() {
            base.FrameworkInitialize();
            // The base setup runs first, then the tree with its content templates, then dependency
            // registration. ValidateInput comes last, so request validation applies when values
            // such as AssetID are read during rendering.
            this.__BuildControlTree(this);
            this.AddWrappedFileDependencies(__fileDependencies);
            this.Request.ValidateInput();
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        public override int GetTypeHashCode() {
            // Returns a fixed constant, so every instance of this page type reports the same hash.
            return 1861206516;
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        public override void ProcessRequest(System.Web.HttpContext context) {
            // Hands the whole request to the base page's processing.
            base.ProcessRequest(context);
        }
    }
}
