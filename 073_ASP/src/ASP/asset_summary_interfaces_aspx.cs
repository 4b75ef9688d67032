/*
 * Renders the network part of an asset summary page by writing HTML tables straight to the
 * response writer, using data tables and a Type value inherited from Asset_Summary_Interfaces. The
 * constructor records the page's file dependencies once per type. FrameworkInitialize builds the
 * control tree, which turns off view state and hands all rendering to __Render__control1. At
 * render time that method writes at most one address table: Linux rows if any exist, otherwise
 * Macintosh rows, otherwise the IP-and-MAC-only rows. It then writes an interfaces table whenever
 * DsSNMPInterfaces has rows, with columns that depend on Type and on what the rows contain. Text
 * values are HTML-encoded before output, and LastSeen values are formatted as dates with the
 * current user's format.
 */
namespace ASP {
    
    
    /// <summary>
    /// Page handler for ~/Asset/Summary/Interfaces.aspx. IRequiresSessionState gives it read and
    /// write access to session state during the request, and IHttpHandler lets the runtime call
    /// ProcessRequest on it directly.
    /// </summary>
    public class asset_summary_interfaces_aspx : Asset_Summary_Interfaces, System.Web.SessionState.IRequiresSessionState, System.Web.IHttpHandler {
        
        /// <summary>
        /// Shared by every instance of this page type. It is false until the first constructor has
        /// built the dependency list, and true afterwards so later instances skip that work.
        /// </summary>
        private static bool @__initialized;
        
        /// <summary>
        /// Wrapped dependency list built once from the page's two source paths. FrameworkInitialize
        /// attaches it to every instance so that a change to either file invalidates the compiled
        /// page.
        /// </summary>
        private static object @__fileDependencies;
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public asset_summary_interfaces_aspx() {
            this.AppRelativeVirtualPath = "~/Asset/Summary/Interfaces.aspx";
            // Only the first construction of this type enters this block; the static flag is
            // checked before the shared field is written.
            if ((ASP.asset_summary_interfaces_aspx.@__initialized == false)) {
                string[] dependencies;
                // Two entries are needed: the markup file and its code-behind. Editing either one
                // must trigger a rebuild, so both are listed.
                dependencies = new string[2];
                dependencies[0] = "~/Asset/Summary/Interfaces.aspx";
                dependencies[1] = "~/Asset/Summary/Interfaces.aspx.cs";
                // The wrapped form is stored rather than the raw string array, because that is the
                // form AddWrappedFileDependencies expects later.
                ASP.asset_summary_interfaces_aspx.@__fileDependencies = this.GetWrappedFileDependencies(dependencies);
                // Set only after the field has been assigned, so an instance that sees the flag as
                // true also finds the dependency list in place.
                ASP.asset_summary_interfaces_aspx.@__initialized = true;
            }
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControlTree(asset_summary_interfaces_aspx @__ctrl) {
            // With view state off, nothing about these tables is kept between postbacks. Every
            // request rebuilds the whole output from the data tables.
            @__ctrl.EnableViewState = false;
            // Runs before rendering so that culture-dependent formatting, such as the
            // DateTime.ToString calls below, follows the culture the page sets.
            this.InitializeCulture();
            // From here on, rendering the page means calling __Render__control1 with the page's
            // writer.
            @__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.@__Render__control1));
        }
        
        /// <summary>
        /// Writes all the page's HTML in two independent parts. The first is an address table
        /// picked by which source table is non-empty first. The second is the interfaces table,
        /// written whenever DsSNMPInterfaces has rows. Rows are indexed by column name. A DBNull
        /// value turns into an empty string through ToString, so the "is it empty" checks treat
        /// nulls and empty text alike.
        /// </summary>
        private void @__Render__control1(System.Web.UI.HtmlTextWriter @__w, System.Web.UI.Control parameterContainer) {
            // One counter is shared by the Linux and Macintosh loops as a 0-based row index. The
            // IP-and-MAC loop reuses it as a 1-based count of the rows it has written.
            int i;
            // Picks the address table. Linux wins whenever it has rows; Macintosh is checked only
            // when Linux is empty; IP-and-MAC only when both are empty. For example, with 0 Linux
            // rows, 3 Macintosh rows and 5 IP-and-MAC rows, only the Macintosh table is written.
            if ((this.DsLinuxNetwork.Rows.Count > 0)) {
                @__w.Write("\n    <table width=\"100%\" border=\"0\" cellpadding=\"0\" cellspacing=\"0\">\n      <tr" +
                        ">\n        <td width=\"50%\" valign=\"middle\" class=\"compmenu\" style=\"border-botto" +
                        "m:1px solid #CCCCCC;border-top:1px solid #CCCCCC;white-space: nowrap;\"><strong><i" +
                        "mg src=\"");
                // Every image and link URL on the page starts with LS.General.PathPrefix(), so all
                // asset links and icons share one base.
                @__w.Write(LS.General.PathPrefix());
                @__w.Write("images/network.png\" alt=\"\" width=\"16\" height=\"16\" hspace=\"1\" align=\"absbottom\" /> Network</st" +
                        "rong></td>\n      </tr>\n      <tr>\n      ");
                // Two column flags are computed before any header is written. The header and each
                // body row read the same flags, so the table keeps the same number of cells per
                // row.
                bool showNamecolumnLinux;
                showNamecolumnLinux = false;
                bool showMaskcolumnLinux;
                showMaskcolumnLinux = false;
                // A column is shown for every row as soon as one row has a value. For example, if
                // one row of ten has a name, the Name column appears and the other nine show empty
                // cells.
                foreach (System.Data.DataRow row2 in this.DsLinuxNetwork.Rows) {
                    if ((string.IsNullOrEmpty(row2["name"].ToString()) == false)) {
                        showNamecolumnLinux = true;
                    }
                    if ((string.IsNullOrEmpty(row2["subnetmask"].ToString()) == false)) {
                        showMaskcolumnLinux = true;
                    }
                }
                // Header row. The leading empty cell lines up with the icon cell in each body row,
                // and the last cell (width 100%) takes up the spare width.
                @__w.Write("\n        <td valign=\"top\"><table width=\"100%\" border=\"0\" cellpadding=\"2\" cellspacing" +
                        "=\"0\">\n          <thead>\n            <tr class=\"sml\">\n              <td vali" +
                        "gn=\"middle\" class=\"tblcellleft\">&nbsp;</td>\n              ");
                // The Name header depends on the same flag that writes the Name cell in each body
                // row.
                if (showNamecolumnLinux) {
                    @__w.Write("<td valign=\"middle\" class=\"tblcell\" style=\"white-space: nowrap\">Name<" +
                            "/td>");
                }
                @__w.Write("\n              <td valign=\"middle\" class=\"tblcell\" style=\"white-space: " +
                        "nowrap\">IP Address</td>\n              ");
                // The Mask header, like the Mask cells, appears only if some row has a non-empty
                // subnetmask.
                if (showMaskcolumnLinux) {
                    @__w.Write("<td valign=\"middle\" class=\"tblcell\" style=\"white-space: nowrap\">Mask<" +
                            "/td>");
                }
                @__w.Write("\n              <td valign=\"middle\" class=\"tblcell\" style=\"white-space: " +
                        "nowrap\">MAC Address</td>\n              <td valign=\"middle\" class=\"tblcell\" s" +
                        "tyle=\"white-space: nowrap\">Connection</td>\n              <td valign=\"middle\" " +
                        "class=\"tblcell\" style=\"white-space: nowrap\">Last Seen</td>\n              <td v" +
                        "align=\"middle\" class=\"tblcell\" width=\"100%\">&nbsp;</td>\n            </tr>\n        " +
                        "  </thead>\n          ");
                // An index loop is used instead of foreach because the duplicate check needs the
                // row just before the current one.
                for (i = 0; (i < this.DsLinuxNetwork.Rows.Count); i = (i + 1)) {
                    if (((((i > 0) 
                                && (this.DsLinuxNetwork.Rows[i]["LastSeen"].ToString() != "")) 
                                && (this.DsLinuxNetwork.Rows[i]["name"].ToString() == this.DsLinuxNetwork.Rows[(i - 1)]["name"].ToString())) 
                                && (this.DsLinuxNetwork.Rows[i]["ipaddress"].ToString() == this.DsLinuxNetwork.Rows[(i - 1)]["ipaddress"].ToString())) == false) {
                        @__w.Write("\n          <tr ");
                        // Rows at odd index i (the second, fourth, and so on) get class ne. The
                        // index counts every row in the table, including skipped ones.
                        if ((((i + 1) 
                                    % 2) 
                                    == 0)) {
                            @__w.Write("class=\"ne\" ");
                        }
                        @__w.Write(">\n            <td width=\"20\" align=\"center\" class=\"stippel\"><img src" +
                                "=\"");
                        @__w.Write(LS.General.PathPrefix());
                        @__w.Write("images/hardware.gif\" alt=\"\" width=\"16\" height=\"16\" /></td>\n            " +
                                "");
                        // The Name cell is written under the same flag as the Name header.
                        if (showNamecolumnLinux) {
                            @__w.Write("<td class=\"lef\" style=\"white-space: nowrap\">");
                            // HtmlEncode takes the raw cell object and encodes its string form, so
                            // markup characters in the data appear as text.
                            @__w.Write(System.Web.HttpUtility.HtmlEncode(this.DsLinuxNetwork.Rows[i]["name"]));
                            @__w.Write("</td>");
                        }
                        @__w.Write("\n            <td class=\"lef\" style=\"white-space: nowrap\">");
                        @__w.Write(System.Web.HttpUtility.HtmlEncode(this.DsLinuxNetwork.Rows[i]["ipaddress"]));
                        @__w.Write("</td>\n            ");
                        // The Mask cell follows showMaskcolumnLinux, just as the header did.
                        if (showMaskcolumnLinux) {
                            @__w.Write("<td class=\"lef\" style=\"white-space: nowrap\">");
                            @__w.Write(System.Web.HttpUtility.HtmlEncode(this.DsLinuxNetwork.Rows[i]["subnetmask"]));
                            @__w.Write("</td>");
                        }
                        @__w.Write("\n            <td class=\"lef\" style=\"white-space: nowrap\">");
                        @__w.Write(System.Web.HttpUtility.HtmlEncode(this.DsLinuxNetwork.Rows[i]["mac"]));
                        @__w.Write("</td>\n            <td class=\"lef\" style=\"white-space: nowrap\">\n      " +
                                "        ");
                        // A switch link is written only when switchassetid has a value. Otherwise
                        // the Connection cell is left empty, while the cell itself is still
                        // written so the columns stay aligned.
                        if ((this.DsLinuxNetwork.Rows[i]["switchassetid"].ToString() != "")) {
                            @__w.Write("\n                    <img src=\"");
                            @__w.Write(LS.General.PathPrefix());
                            @__w.Write("images/switch16.png\" width=\"16\" height=\"16\" align=\"absbottom\" /> " +
                                    "\n                    <a class=\"popup\" rel=\"");
                            // The switch asset id appears twice: in the rel attribute of the popup
                            // link and as the assetid query value of its href.
                            @__w.Write(System.Web.HttpUtility.HtmlEncode(this.DsLinuxNetwork.Rows[i]["switchassetid"]));
                            @__w.Write("\" href=\"");
                            @__w.Write(LS.General.PathPrefix());
                            @__w.Write("asset.aspx?assetid=");
                            // Spelled with a capital S here, but a DataRow column lookup ignores
                            // case when the name is unambiguous, so this reads the same
                            // switchassetid column.
                            @__w.Write(System.Web.HttpUtility.HtmlEncode(this.DsLinuxNetwork.Rows[i]["Switchassetid"]));
                            @__w.Write("\">");
                            @__w.Write(System.Web.HttpUtility.HtmlEncode(this.DsLinuxNetwork.Rows[i]["switchassetname"]));
                            @__w.Write("</a> \n                    <img src=\"");
                            @__w.Write(LS.General.PathPrefix());
                            @__w.Write("images/ethernet-connected.png\" height=\"12\" align=\"textbottom\" />\n    " +
                                    "                \n                    ");
                            // Picks the port label. When IfDescription is empty and Portname is
                            // set, it writes "port <Portname>". Otherwise it writes "<ifIndex> |
                            // <IfDescription>", with a name suffix below. For example,
                            // IfDescription "" and Portname "A12" give "port A12". ifIndex 3,
                            // IfDescription "eth1" and ifName "e1" give "3 | eth1 (e1)". If both
                            // IfDescription and Portname are empty, the second form is used with a
                            // blank description.
                            if (((string.IsNullOrEmpty(this.DsLinuxNetwork.Rows[i]["IfDescription"].ToString()) == true) 
                                        && (string.IsNullOrEmpty(this.DsLinuxNetwork.Rows[i]["Portname"].ToString()) == false))) {
                                @__w.Write("\n                        port ");
                                @__w.Write(System.Web.HttpUtility.HtmlEncode(this.DsLinuxNetwork.Rows[i]["Portname"]));
                                @__w.Write("\n                    ");
                            }
                            else {
                                @__w.Write(System.Web.HttpUtility.HtmlEncode(this.DsLinuxNetwork.Rows[i]["ifIndex"]));
                                @__w.Write(" | ");
                                @__w.Write(System.Web.HttpUtility.HtmlEncode(this.DsLinuxNetwork.Rows[i]["IfDescription"]));
                                @__w.Write(" ");
                                // The parentheses are written only when ifName has a value.
                                // ifAlias is added after " - " only inside them, so an alias
                                // without a name is never shown.
                                if ((string.IsNullOrEmpty(this.DsLinuxNetwork.Rows[i]["ifName"].ToString()) == false)) {
                                    @__w.Write("(");
                                    @__w.Write(System.Web.HttpUtility.HtmlEncode(this.DsLinuxNetwork.Rows[i]["ifName"]));
                                    if ((string.IsNullOrEmpty(this.DsLinuxNetwork.Rows[i]["ifAlias"].ToString()) == false)) {
                                        @__w.Write(" - ");
                                        @__w.Write(System.Web.HttpUtility.HtmlEncode(this.DsLinuxNetwork.Rows[i]["ifAlias"]));
                                    }
                                    @__w.Write(")");
                                }
                            }
                        }
                        @__w.Write("\n            </td>\n            <td class=\"lef\" style=\"white-space: no" +
                                "wrap;\">\n                ");
                        // LastSeen is cast to DateTime only when its text is non-empty. DBNull
                        // gives "", so null dates leave the cell blank. A non-empty value must
                        // really be a DateTime, or the cast throws.
                        if ((this.DsLinuxNetwork.Rows[i]["LastSeen"].ToString() != "")) {
                            @__w.Write("\n                    <span>");
                            // The date uses the current user's DateTimeFormat string, so two users
                            // may see the same time written differently.
                            @__w.Write(((System.DateTime)(this.DsLinuxNetwork.Rows[i]["LastSeen"])).ToString(LS.User.Current().DateTimeFormat));
                            @__w.Write("</span>\n                ");
                        }
                        @__w.Write("\n            </td>\n            <td class=\"lef\" style=\"white-space: no" +
                                "wrap\">&nbsp;</td>\n          </tr>\n          ");
                    }
                }
                // Closes the inner table, its cell and row, and the outer section table, then adds
                // a line break before the next section.
                @__w.Write("\n        </table></td>\n      </tr>\n    </table><br />\n");
            }
            else {
                // Reached only when DsLinuxNetwork has no rows. The Macintosh table always shows
                // every column, with no per-column scan.
                if ((this.DsMacintoshNetwork.Rows.Count > 0)) {
                    // The Macintosh header has fixed columns, including Gateway, which the Linux
                    // table lacks. Each body row writes exactly one cell per header.
                    @__w.Write("\n    <table width=\"100%\" border=\"0\" cellpadding=\"0\" cellspacing=\"0\">\n        <" +
                            "tr>\n            <td width=\"100%\" valign=\"middle\" class=\"compmenu\" style" +
                            "=\"border-bottom:1px solid #CCCCCC;border-top:1px solid #CCCCCC;white-space: nowrap;" +
                            "\"><strong><img src=\"");
                    @__w.Write(LS.General.PathPrefix());
                    @__w.Write("images/network.png\" alt=\"\" width=\"16\" height=\"16\" hspace=\"1\" align=\"abs" +
                            "bottom\" /> Network</strong></td>\n        </tr>\n        <tr>\n            <" +
                            "td valign=\"top\">\n                <table width=\"100%\" border=\"0\" cellpadding=" +
                            "\"2\" cellspacing=\"0\">\n                    <thead>\n                        <tr" +
                            " class=\"sml\">\n                            <td valign=\"middle\" class=\"tblce" +
                            "llleft\">&nbsp;</td>\n                            <td valign=\"middle\" class=\"" +
                            "tblcell\" style=\"white-space: nowrap\">Name</td>\n                            <td val" +
                            "ign=\"middle\" class=\"tblcell\" style=\"white-space: nowrap\">IP Address</td>\n        " +
                            "                    <td valign=\"middle\" class=\"tblcell\" style=\"white-space: n" +
                            "owrap\">Mask</td>\n                            <td valign=\"middle\" class=\"tblce" +
                            "ll\" style=\"white-space: nowrap\">Gateway</td>\n                            <td valign=\"middle" +
                            "\" class=\"tblcell\" style=\"white-space: nowrap\">MAC Address</td>\n                 " +
                            "           <td valign=\"middle\" class=\"tblcell\" style=\"white-space: nowrap\">Conn" +
                            "ection</td>\n                            <td valign=\"middle\" class=\"tblcell\" s" +
                            "tyle=\"white-space: nowrap\">Last Seen</td>\n                            <td valign=\"middle" +
                            "\" class=\"tblcell\" width=\"100%\">&nbsp;</td>\n                        </tr>\n                    </thead>\n                    ");
                    // Indexed for the same reason as the Linux loop: the duplicate check looks at
                    // row i - 1.
                    for (i = 0; (i < this.DsMacintoshNetwork.Rows.Count); i = (i + 1)) {
                        // Same skip rule as the Linux table: a row is dropped when it has a
                        // LastSeen and the same name and ipaddress as the row just before it.
                        if (((((i > 0) 
                                    && (this.DsMacintoshNetwork.Rows[i]["LastSeen"].ToString() != "")) 
                                    && (this.DsMacintoshNetwork.Rows[i]["name"].ToString() == this.DsMacintoshNetwork.Rows[(i - 1)]["name"].ToString())) 
                                    && (this.DsMacintoshNetwork.Rows[i]["ipaddress"].ToString() == this.DsMacintoshNetwork.Rows[(i - 1)]["ipaddress"].ToString())) == false) {
                            @__w.Write("\n                        <tr ");
                            // The stripe follows the raw row index, so rows at odd index i get
                            // class ne even when a row in between was skipped.
                            if ((((i + 1) 
                                        % 2) 
                                        == 0)) {
                                @__w.Write("class=\"ne\" ");
                            }
                            @__w.Write(">\n                            <td width=\"20\" align=\"center\" class=\"" +
                                    "stippel\"><img src=\"");
                            @__w.Write(LS.General.PathPrefix());
                            // The Name cell is capped at 180px and hides any overflow. The full
                            // name is also put in the span's title attribute, so the whole value
                            // can be read on hover.
                            @__w.Write("images/hardware.gif\" alt=\"\" width=\"16\" height=\"16\" /></td>\n          " +
                                    "                  <td class=\"lef\" style=\"max-width: 180px; text-overf" +
                                    "low: ellipsis; overflow: hidden;\"><span style=\"white-space: pre; text" +
                                    "-overflow: \'...\';\" title=\"");
                            @__w.Write(System.Web.HttpUtility.HtmlEncode(this.DsMacintoshNetwork.Rows[i]["Name"]));
                            @__w.Write("\">");
                            @__w.Write(System.Web.HttpUtility.HtmlEncode(this.DsMacintoshNetwork.Rows[i]["Name"]));
                            @__w.Write("</span></td>\n                            <td class=\"lef\" style=\"whit" +
                                    "e-space: nowrap\">");
                            @__w.Write(System.Web.HttpUtility.HtmlEncode(this.DsMacintoshNetwork.Rows[i]["ipaddress"]));
                            @__w.Write("</td>\n                            <td class=\"lef\" style=\"white-spac" +
                                    "e: nowrap\">");
                            // Subnetmask and Mac are looked up with other casings than in the
                            // Linux table. The case-insensitive column lookup still finds them,
                            // provided the table has no two columns that differ only in case.
                            @__w.Write(System.Web.HttpUtility.HtmlEncode(this.DsMacintoshNetwork.Rows[i]["Subnetmask"]));
                            @__w.Write("</td>\n                            <td class=\"lef\" style=\"white-space:" +
                                    " nowrap\">");
                            @__w.Write(System.Web.HttpUtility.HtmlEncode(this.DsMacintoshNetwork.Rows[i]["gateway"]));
                            @__w.Write("</td>\n                            <td class=\"lef\" style=\"white-space" +
                                    ": nowrap\">");
                            @__w.Write(System.Web.HttpUtility.HtmlEncode(this.DsMacintoshNetwork.Rows[i]["Mac"]));
                            @__w.Write("</td>\n                            <td class=\"lef\" style=\"white-space:" +
                                    " nowrap\">");
                            // Same connection rendering as the Linux table: a switch icon, a link
                            // to the switch asset, a connected icon, and then the port label.
                            if ((this.DsMacintoshNetwork.Rows[i]["Switchassetid"].ToString() != "")) {
                                @__w.Write("\n                                <img src=\"");
                                @__w.Write(LS.General.PathPrefix());
                                @__w.Write("images/switch16.png\" width=\"16\" height=\"16\" align=\"absbottom\" /> " +
                                        "\n                                <a class=\"popup\" rel=\"");
                                @__w.Write(System.Web.HttpUtility.HtmlEncode(this.DsMacintoshNetwork.Rows[i]["switchassetid"]));
                                @__w.Write("\" href=\"");
                                @__w.Write(LS.General.PathPrefix());
                                @__w.Write("asset.aspx?assetid=");
                                @__w.Write(System.Web.HttpUtility.HtmlEncode(this.DsMacintoshNetwork.Rows[i]["switchassetid"]));
                                @__w.Write("\">");
                                @__w.Write(System.Web.HttpUtility.HtmlEncode(this.DsMacintoshNetwork.Rows[i]["Switchassetname"]));
                                @__w.Write("</a> \n                                <img src=\"");
                                @__w.Write(LS.General.PathPrefix());
                                @__w.Write("images/ethernet-connected.png\" height=\"12\" align=\"textbot" +
                                        "tom\" />\n                    \n                                ");
                                // Same label rule: "port <Portname>" only when IfDescription is
                                // empty and Portname is set; otherwise "ifIndex | IfDescription"
                                // with an optional ifName and ifAlias suffix.
                                if (((string.IsNullOrEmpty(this.DsMacintoshNetwork.Rows[i]["IfDescription"].ToString()) == true) 
                                            && (string.IsNullOrEmpty(this.DsMacintoshNetwork.Rows[i]["Portname"].ToString()) == false))) {
                                    @__w.Write("\n                                    port ");
                                    @__w.Write(System.Web.HttpUtility.HtmlEncode(this.DsMacintoshNetwork.Rows[i]["Portname"]));
                                    @__w.Write("\n                                ");
                                }
                                else {
                                    @__w.Write(System.Web.HttpUtility.HtmlEncode(this.DsMacintoshNetwork.Rows[i]["ifIndex"]));
                                    @__w.Write(" | ");
                                    @__w.Write(System.Web.HttpUtility.HtmlEncode(this.DsMacintoshNetwork.Rows[i]["IfDescription"]));
                                    @__w.Write(" ");
                                    if ((string.IsNullOrEmpty(this.DsMacintoshNetwork.Rows[i]["ifName"].ToString()) == false)) {
                                        @__w.Write("(");
                                        @__w.Write(System.Web.HttpUtility.HtmlEncode(this.DsMacintoshNetwork.Rows[i]["ifName"]));
                                        if ((string.IsNullOrEmpty(this.DsMacintoshNetwork.Rows[i]["ifAlias"].ToString()) == false)) {
                                            @__w.Write(" - ");
                                            @__w.Write(System.Web.HttpUtility.HtmlEncode(this.DsMacintoshNetwork.Rows[i]["ifAlias"]));
                                        }
                                        @__w.Write(")");
                                    }
                                }
                            }
                            @__w.Write("</td>\n                            <td class=\"lef\" style=\"white-s" +
                                    "pace: nowrap;\">\n                                ");
                            // Blank unless LastSeen has a value. When it does, it must be a
                            // DateTime and is formatted with the user's DateTimeFormat.
                            if ((this.DsMacintoshNetwork.Rows[i]["LastSeen"].ToString() != "")) {
                                @__w.Write("\n                                    <span>");
                                @__w.Write(((System.DateTime)(this.DsMacintoshNetwork.Rows[i]["LastSeen"])).ToString(LS.User.Current().DateTimeFormat));
                                @__w.Write("</span>\n                                ");
                            }
                            @__w.Write("\n                            </td>\n                            <td cl" +
                                    "ass=\"lef\" style=\"white-space: nowrap\">&nbsp;</td>\n                        <" +
                                    "/tr>\n                        ");
                        }
                    }
                    // Closes the Macintosh section the same way the Linux one is closed.
                    @__w.Write("\n                </table>\n            </td>\n        </tr>\n    </tab" +
                            "le><br />\n");
                }
                else {
                    // The fallback table, used only when both the Linux and Macintosh tables are
                    // empty. It has no Name, Mask or Gateway columns.
                    if ((this.DsOnlyIpAndMac.Rows.Count > 0)) {
                        @__w.Write("\n<table width=\"100%\" border=\"0\" cellpadding=\"0\" cellspacing=\"0\">\n  <tr>\n" +
                                "    <td width=\"50%\" valign=\"middle\" class=\"compmenu\" style=\"border-bo" +
                                "ttom:1px solid #CCCCCC;border-top:1px solid #CCCCCC;white-space: nowrap;\"><str" +
                                "ong><img src=\"");
                        @__w.Write(LS.General.PathPrefix());
                        @__w.Write("images/network.png\" alt=\"\" width=\"16\" height=\"16\" hspace=\"1\" align=\"absb" +
                                "ottom\" /> Network </strong></td>\n  </tr>\n  <tr>\n    <td valign=\"top\"><t" +
                                "able width=\"100%\" border=\"0\" cellpadding=\"2\" cellspacing=\"0\">\n      <th" +
                                "ead>\n        <tr class=\"sml\">\n          <td valign=\"middle\" class=\"tb" +
                                "lcellleft\">&nbsp;</td>\n          <td valign=\"middle\" class=\"tblcell\" sty" +
                                "le=\"white-space: nowrap\">IP Address</td>\n          <td valign=\"middle\" c" +
                                "lass=\"tblcell\" style=\"white-space: nowrap\">MAC Address</td>\n          <td" +
                                " valign=\"middle\" class=\"tblcell\" style=\"white-space: nowrap\">Connection<" +
                                "/td>\n          <td valign=\"middle\" class=\"tblcell\" style=\"white-space: no" +
                                "wrap\">Last Seen</td>\n          <td valign=\"middle\" class=\"tblcell\" width=\"" +
                                "100%\">&nbsp;</td>\n        </tr>\n      </thead>\n      ");
                        // Here i starts at 1 and counts rows written, not rows visited. It goes up
                        // only inside the write block.
                        i = 1;
                        // A foreach is used here, so the earlier row is reached through
                        // DsOnlyIpAndMac.Rows[i - 1] instead of by the loop's own position.
                        foreach (System.Data.DataRow SummaryInterfacesRow in this.DsOnlyIpAndMac.Rows) {
                            // The row is written unless i is above 1, LastSeen is non-empty, and
                            // its IfDescription and ipaddress both equal those of Rows[i - 1].
                            // Here i is the written-row counter, not the loop position. This check
                            // compares IfDescription where the other two tables compare name.
                            if (((((i > 1) 
                                        && (SummaryInterfacesRow["LastSeen"].ToString() != "")) 
                                        && (SummaryInterfacesRow["IfDescription"].ToString() == this.DsOnlyIpAndMac.Rows[(i - 1)]["IfDescription"].ToString())) 
                                        && (SummaryInterfacesRow["ipaddress"].ToString() == this.DsOnlyIpAndMac.Rows[(i - 1)]["ipaddress"].ToString())) == false) {
                                @__w.Write("\n      <tr ");
                                // i is 1-based, so the second, fourth and later written rows get
                                // class ne. Skipped rows do not count here, because i only
                                // advances after a row is written.
                                if (((i % 2) 
                                            == 0)) {
                                    @__w.Write("class=\"ne\" ");
                                }
                                @__w.Write(">\n        <td width=\"20\" align=\"center\" class=\"stippel\"><img " +
                                        "src=\"");
                                @__w.Write(LS.General.PathPrefix());
                                @__w.Write("images/hardware.gif\" alt=\"\" width=\"16\" height=\"16\" /></td>\n   " +
                                        "     <td class=\"lef\" style=\"white-space: nowrap\">");
                                @__w.Write(System.Web.HttpUtility.HtmlEncode(SummaryInterfacesRow["ipaddress"]));
                                @__w.Write("</td>\n        <td class=\"lef\" style=\"white-space: nowrap\">");
                                @__w.Write(System.Web.HttpUtility.HtmlEncode(SummaryInterfacesRow["mac"]));
                                @__w.Write("</td>\n        <td class=\"lef\" style=\"white-space: nowrap\">" +
                                        "\n            ");
                                // A switch link appears only when switchassetid is set; otherwise
                                // the Connection cell stays empty.
                                if ((SummaryInterfacesRow["switchassetid"].ToString() != "")) {
                                    @__w.Write("\n                    <img src=\"");
                                    @__w.Write(LS.General.PathPrefix());
                                    @__w.Write("images/switch16.png\" width=\"16\" height=\"16\" align=\"absbottom\" /> " +
                                            "\n                    <a class=\"popup\" rel=\"");
                                    @__w.Write(System.Web.HttpUtility.HtmlEncode(SummaryInterfacesRow["switchassetid"]));
                                    @__w.Write("\" href=\"");
                                    @__w.Write(LS.General.PathPrefix());
                                    @__w.Write("asset.aspx?assetid=");
                                    @__w.Write(System.Web.HttpUtility.HtmlEncode(SummaryInterfacesRow["switchassetid"]));
                                    @__w.Write("\">");
                                    @__w.Write(System.Web.HttpUtility.HtmlEncode(SummaryInterfacesRow["switchassetname"]));
                                    @__w.Write("</a> \n                    <img src=\"");
                                    @__w.Write(LS.General.PathPrefix());
                                    @__w.Write("images/ethernet-connected.png\" height=\"12\" align=\"textbo" +
                                            "ttom\" />\n                    \n                    ");
                                    // Port label rule as above: "port <Portname>" when
                                    // IfDescription is empty and Portname is set, or else the
                                    // ifIndex | IfDescription form.
                                    if (((string.IsNullOrEmpty(SummaryInterfacesRow["IfDescription"].ToString()) == true) 
                                                && (string.IsNullOrEmpty(SummaryInterfacesRow["Portname"].ToString()) == false))) {
                                        @__w.Write("\n                        port ");
                                        @__w.Write(System.Web.HttpUtility.HtmlEncode(SummaryInterfacesRow["Portname"]));
                                        @__w.Write("\n                    ");
                                    }
                                    else {
                                        @__w.Write(System.Web.HttpUtility.HtmlEncode(SummaryInterfacesRow["ifIndex"]));
                                        @__w.Write(" | ");
                                        @__w.Write(System.Web.HttpUtility.HtmlEncode(SummaryInterfacesRow["IfDescription"]));
                                        @__w.Write(" ");
                                        if ((string.IsNullOrEmpty(SummaryInterfacesRow["ifName"].ToString()) == false)) {
                                            @__w.Write("(");
                                            @__w.Write(System.Web.HttpUtility.HtmlEncode(SummaryInterfacesRow["ifName"]));
                                            if ((string.IsNullOrEmpty(SummaryInterfacesRow["ifAlias"].ToString()) == false)) {
                                                @__w.Write(" - ");
                                                @__w.Write(System.Web.HttpUtility.HtmlEncode(SummaryInterfacesRow["ifAlias"]));
                                            }
                                            @__w.Write(")");
                                        }
                                    }
                                }
                                @__w.Write("\n            \n         \n        </td>\n        <td class=\"l" +
                                        "ef\" style=\"white-space: nowrap;\">\n            ");
                                // Same LastSeen rule: blank for empty or DBNull, otherwise cast to
                                // DateTime and formatted with the user's DateTimeFormat.
                                if ((SummaryInterfacesRow["LastSeen"].ToString() != "")) {
                                    @__w.Write("\n                <span>");
                                    @__w.Write(((System.DateTime)(SummaryInterfacesRow["LastSeen"])).ToString(LS.User.Current().DateTimeFormat));
                                    @__w.Write("</span>\n            ");
                                }
                                @__w.Write("\n        </td>\n        <td class=\"lef\" style=\"white-space: no" +
                                        "wrap\">&nbsp;</td>\n      </tr>\n      ");
                                // Counts this row as written. This moves both the stripe parity
                                // and the Rows[i - 1] row used by the next check.
                                i = (i + 1);
                            }
                        }
                        // Closes the fallback section, with no line break written after its final
                        // br element.
                        @__w.Write("\n    </table></td>\n  </tr>\n</table><br />");
                    }
                }
            }
            // The interfaces section does not depend on which address table was written. It
            // appears whenever DsSNMPInterfaces has rows, below whatever was rendered above.
            if ((this.DsSNMPInterfaces.Rows.Count > 0)) {
                @__w.Write("\n<table id=\"networkinterfaces\" width=\"100%\" border=\"0\" cellpadding=\"0\" cellsp" +
                        "acing=\"0\">\n  <tr>\n    <td width=\"50%\" valign=\"middle\" class=\"compmenu\" style=" +
                        "\"border-bottom:1px solid #CCCCCC;border-top:1px solid #CCCCCC;\"><strong><img src=" +
                        "\"");
                @__w.Write(LS.General.PathPrefix());
                @__w.Write("images/network.png\" alt=\"\" width=\"16\" height=\"16\" hspace=\"1\" align=\"absbot" +
                        "tom\" /></strong> <strong>Network interfaces</strong></td>\n    </tr>\n  <tr>\n    <" +
                        "td valign=\"top\">\n         ");
                // The Asset column is shown if any row has a non-empty AssetMacAddress or an
                // Uplink value that parses as true. The scan stops at the first such row.
                bool showUplink;
                showUplink = false;
                foreach (System.Data.DataRow row in this.DsSNMPInterfaces.Rows) {
                    bool _tmpBool;
                    _tmpBool = false;
                    // TryParse accepts "True" or "true", with surrounding spaces allowed. Any
                    // other text, including "" from DBNull, leaves the flag false instead of
                    // throwing.
                    bool.TryParse(row["Uplink"].ToString(), out _tmpBool);
                    if ((((row["AssetMacAddress"].ToString() != "") 
                                || _tmpBool) 
                                == true)) {
                        showUplink = true;
                        break;
                    }
                }
                // The Vlan column appears only if some row has a non-empty Vlan. Even then it is
                // written only when Type is 6 or 4.
                bool showVlan;
                showVlan = false;
                foreach (System.Data.DataRow row2 in this.DsSNMPInterfaces.Rows) {
                    if ((row2["Vlan"].ToString() != "")) {
                        showVlan = true;
                        break;
                    }
                }
                // Only checked when Type is 6 or 4. For any other Type it stays false, and the
                // Connection column is controlled by Type alone.
                bool showSwitchInterfaces;
                showSwitchInterfaces = false;
                if ((((this.Type == 6) 
                            || (this.Type == 4)) 
                            == true)) {
                    foreach (System.Data.DataRow row4 in this.DsSNMPInterfaces.Rows) {
                        if ((row4["switchassetid"].ToString() != "")) {
                            showSwitchInterfaces = true;
                            break;
                        }
                    }
                }
                // The header starts with an empty status column (16px wide) and the If column,
                // which every Type shows.
                @__w.Write("\n        <table width=\"100%\" border=\"0\" cellpadding=\"2\" cellspacing=\"0" +
                        "\" id=\"switchinterfaces\">\n      <thead>\n        <tr class=\"sml\">\n  " +
                        "          <th width=\"16\" valign=\"middle\" class=\"tblcellleft\">&nbsp;</th>\n" +
                        "            <th valign=\"middle\" class=\"tblcell\">If</th>\n           \n        ");
                // The first row is compared against this placeholder. ifindex is later read with
                // int.Parse, so numeric index text never equals it, and the first row always
                // starts a new group.
                string prevIndex;
                prevIndex = "*****";
                // Only Type 6 or 4 shows separate Name and Alias columns, matching the cells
                // written for each row under the same test.
                if ((((this.Type == 6) 
                            || (this.Type == 4)) 
                            == true)) {
                    @__w.Write("      \n            <th valign=\"middle\" class=\"tblcell\" style=\"whit" +
                            "e-space: nowrap\">Name</th>\n            <th valign=\"middle\" class=\"tblcell" +
                            "\" style=\"white-space: nowrap\">Alias</th>\n       ");
                }
                @__w.Write("\n            <th valign=\"middle\" class=\"tblcell\" style=\"white-space: no" +
                        "wrap\">Description</th>\n            <th valign=\"middle\" class=\"tblcell\" sty" +
                        "le=\"white-space: nowrap\">Type</th>\n            <th valign=\"middle\" class=\"tbl" +
                        "cell\" style=\"white-space: nowrap\">Admin</th>\n            <th valign=\"middle" +
                        "\" class=\"tblcell\" style=\"white-space: nowrap\">MTU</th>\n            <th valig" +
                        "n=\"middle\" class=\"tblcell\" style=\"white-space: nowrap\">Speed</th>\n        " +
                        "    <th valign=\"middle\" class=\"tblcell\" style=\"white-space: nowrap\">IP Addr" +
                        "ess</th>\n            <th valign=\"middle\" class=\"tblcell\" style=\"white-space" +
                        ": nowrap\">Mask</th>\n            <th valign=\"middle\" class=\"tblcell\" style=\"wh" +
                        "ite-space: nowrap\">MAC Address</th>\n            ");
                // The Asset header follows showUplink, the same flag that gates the Asset cell in
                // each row.
                if (showUplink) {
                    @__w.Write("\n                <th valign=\"middle\" class=\"tblcell\" style=\"white-space" +
                            ": nowrap\">Asset</th>\n            ");
                }
                // The Connection header is always shown when Type is neither 6 nor 4. When Type is
                // 6 or 4, it is shown only if some row has a switchassetid. The cells in each row
                // follow the same split.
                if ((((this.Type == 6) 
                            || (this.Type == 4)) == false) 
                            || (showSwitchInterfaces == true)) {
                    @__w.Write("\n                <th valign=\"middle\" class=\"tblcell\" style=\"white-space" +
                            ": nowrap\">Connection</th>\n            ");
                }
                // Last Seen is a column only for Type 6 or 4, and only when showUplink is true.
                // Other Types never show it.
                if ((((this.Type == 6) 
                            || (this.Type == 4)) 
                            == true)) {
                    if (showUplink) {
                        @__w.Write("                              \n                <th valign=\"middle\" class=" +
                                "\"tblcell\" style=\"white-space: nowrap\">Last Seen</th>\n            ");
                    }
                }
                // The Port name column is written for Type 6 or 4. Its cells carry data-ifindex
                // and a "Click to edit" title.
                if ((((this.Type == 6) 
                            || (this.Type == 4)) 
                            == true)) {
                    @__w.Write(" \n                <th valign=\"middle\" class=\"tblcell\" style=\"white-spa" +
                            "ce: nowrap;\">\n                    Port name\n                </th>\n   " +
                            "         ");
                }
                // Vlan needs both conditions: some row has a Vlan and Type is 6 or 4.
                if (showVlan) {
                    if ((((this.Type == 6) 
                                || (this.Type == 4)) 
                                == true)) {
                        @__w.Write("                              \n                <th valign=\"middle\" cla" +
                                "ss=\"tblcell\" style=\"white-space: nowrap\">Vlan</th>\n            ");
                    }
                }
                // The closing filler header takes the spare width, matching the filler cell at the
                // end of each row.
                @__w.Write("\n            <th valign=\"middle\" class=\"tblcell\" width=\"100%\">&nbsp;</th>" +
                        "\n        </tr>\n      </thead>\n      ");
                // Where the DsSNMPInterfaces2 scan starts. It only moves forward across rows, so
                // the interface rows are expected to come in ascending IfIndex order, and
                // DsSNMPInterfaces2 as well, as the break at the first larger IfIndex shows.
                int uplinkIndex;
                uplinkIndex = 0;
                // Counts distinct ifindex groups rather than rows. It drives striping, so every
                // row that shares an interface gets the same background.
                int rownr;
                rownr = 0;
                // True when this row repeats the ifindex of the row just before it. Such rows
                // leave most per-interface cells blank, so that one interface is shown as a single
                // block.
                bool ispreviousindex;
                foreach (System.Data.DataRow row5 in this.DsSNMPInterfaces.Rows) {
                    // Only adjacent rows are compared. For example, ifindex values 1, 2, 2, 3 give
                    // rownr 1, 2, 2, 3: the second 2 is a continuation row, and both rows with
                    // rownr 2 get class ne.
                    if ((row5["ifindex"].ToString() == prevIndex)) {
                        ispreviousindex = true;
                    }
                    else {
                        ispreviousindex = false;
                        rownr = (rownr + 1);
                    }
                    @__w.Write("\n    \n        <tr ");
                    if (((rownr % 2) 
                                == 0)) {
                        @__w.Write("class=\"ne\" ");
                    }
                    @__w.Write(">\n          <td width=\"20\" align=\"center\" class=\"stippel\">");
                    // The status icon appears only on a group's first row. ifoperstatus "1" shows
                    // ok.png, "2" shows nok.png, and any other value, including empty, shows
                    // neutral.png.
                    if ((ispreviousindex == false)) {
                        if ((row5["ifoperstatus"].ToString() == "1")) {
                            @__w.Write("<img src=\"");
                            @__w.Write(LS.General.PathPrefix());
                            @__w.Write("images/ok.png\" alt=\"\" width=\"10\" height=\"10\" />");
                        }
                        else {
                            if ((row5["ifoperstatus"].ToString() == "2")) {
                                @__w.Write("\n            <img src=\"");
                                @__w.Write(LS.General.PathPrefix());
                                @__w.Write("images/nok.png\" alt=\"\" width=\"10\" height=\"10\" />\n            ");
                            }
                            else {
                                @__w.Write("\n            <img src=\"");
                                @__w.Write(LS.General.PathPrefix());
                                @__w.Write("images/neutral.png\" alt=\"\" width=\"10\" height=\"10\" />\n            ");
                            }
                        }
                    }
                    @__w.Write("\n          </td>\n          <td class=\"lef\" style=\"white-space: nowrap" +
                            "\">");
                    // The index number is written once per group, so continuation rows leave the
                    // If cell empty.
                    if ((ispreviousindex == false)) {
                        @__w.Write(System.Web.HttpUtility.HtmlEncode(row5["ifindex"]));
                    }
                    @__w.Write("</td>\n       ");
                    if ((((this.Type == 6) 
                                || (this.Type == 4)) 
                                == true)) {
                        // In the Name and Alias cells the title attribute is filled even on
                        // continuation rows. Only the visible text is held back for them.
                        @__w.Write("    \n             <td class=\"lef\" style=\"max-width: 180px; text-overflow" +
                                ": ellipsis; overflow: hidden;\"><span style=\"white-space: pre; text-over" +
                                "flow: \'...\';\" title=\"");
                        @__w.Write(System.Web.HttpUtility.HtmlEncode(row5["ifName"]));
                        @__w.Write("\">");
                        if ((ispreviousindex == false)) {
                            @__w.Write(System.Web.HttpUtility.HtmlEncode(row5["ifName"]));
                        }
                        @__w.Write("</span></td>\n              <td class=\"lef\" style=\"max-width: 180px; t" +
                                "ext-overflow: ellipsis; overflow: hidden;\"><span style=\"white-space: pre" +
                                "; text-overflow: \'...\';\" title=\"");
                        @__w.Write(System.Web.HttpUtility.HtmlEncode(row5["ifAlias"]));
                        @__w.Write("\">");
                        if ((ispreviousindex == false)) {
                            @__w.Write(System.Web.HttpUtility.HtmlEncode(row5["ifAlias"]));
                        }
                        @__w.Write("</span></td>\n      ");
                    }
                    @__w.Write("\n\n          <td class=\"lef\" style=\"max-width: 180px; text-overflow: e" +
                            "llipsis; overflow: hidden;\"><span style=\"white-space: pre; text-overflow: \'.." +
                            ".\';\" title=\"");
                    // Description is capped at 180px like Name, with the full text in the title
                    // attribute, which is also written on continuation rows.
                    @__w.Write(System.Web.HttpUtility.HtmlEncode(row5["ifdescription"]));
                    @__w.Write("\">");
                    if ((ispreviousindex == false)) {
                        @__w.Write(System.Web.HttpUtility.HtmlEncode(row5["ifdescription"]));
                    }
                    @__w.Write("</span></td>\n          <td class=\"lef\" style=\"white-space: nowrap\">");
                    if ((ispreviousindex == false)) {
                        // Uses the readable iftypename when there is one, and falls back to the
                        // raw iftype value when iftypename is empty or DBNull.
                        if ((row5["iftypename"].ToString() == "")) {
                            @__w.Write(System.Web.HttpUtility.HtmlEncode(row5["iftype"]));
                        }
                        else {
                            @__w.Write(System.Web.HttpUtility.HtmlEncode(row5["iftypename"]));
                        }
                    }
                    @__w.Write("</td>\n          <td class=\"lef\" style=\"white-space: nowrap\">");
                    if ((ispreviousindex == false)) {
                        // ifadminstatus "1" shows Up and "2" shows Down. Every other value,
                        // including empty and DBNull, is shown as Testing.
                        if ((row5["ifadminstatus"].ToString() == "1")) {
                            @__w.Write("\n            Up\n            ");
                        }
                        else {
                            if ((row5["ifadminstatus"].ToString() == "2")) {
                                @__w.Write("\n            Down\n            ");
                            }
                            else {
                                @__w.Write("\n            Testing\n            ");
                            }
                        }
                    }
                    @__w.Write("</td>\n          <td class=\"lef\" style=\"white-space: nowrap\">");
                    if ((ispreviousindex == false)) {
                        @__w.Write(System.Web.HttpUtility.HtmlEncode(row5["ifmtu"]));
                    }
                    @__w.Write("</td>\n           <td class=\"lef\" style=\"white-space: nowrap\">");
                    if ((ispreviousindex == false)) {
                        // The raw ifspeed value goes through LS.General.GetSpeed, and its result
                        // is HTML-encoded like the other cells.
                        @__w.Write(System.Web.HttpUtility.HtmlEncode(LS.General.GetSpeed(row5["ifspeed"])));
                    }
                    @__w.Write("</td>\n                <td class=\"lef\" style=\"white-space: nowrap\">");
                    if ((ispreviousindex == false)) {
                        @__w.Write(System.Web.HttpUtility.HtmlEncode(row5["ifipaddress"]));
                    }
                    @__w.Write("</td>\n             <td class=\"lef\" style=\"white-space: nowrap\">");
                    if ((ispreviousindex == false)) {
                        @__w.Write(System.Web.HttpUtility.HtmlEncode(row5["ifmask"]));
                    }
                    @__w.Write("</td>\n             <td class=\"lef\" style=\"white-space: nowrap\">");
                    if ((ispreviousindex == false)) {
                        @__w.Write(System.Web.HttpUtility.HtmlEncode(row5["IfMacaddress"]));
                    }
                    @__w.Write("</td>\n              ");
                    // Written only when the Asset column exists, so the row has one cell for each
                    // header.
                    if (showUplink) {
                        @__w.Write("\n                    <td class=\"lef\" style=\"white-space: nowrap\">\n  " +
                                "                  ");
                        bool _tmpBool2;
                        _tmpBool2 = false;
                        // Each row's own Uplink flag decides the label. A value that parses as
                        // true shows the uplink icon and the word Uplink, and no asset lookup is
                        // done.
                        bool.TryParse(row5["Uplink"].ToString(), out _tmpBool2);
                        if ((_tmpBool2 == true)) {
                            @__w.Write("<img src=\"");
                            @__w.Write(LS.General.PathPrefix());
                            @__w.Write("images/networkclient.png\" alt=\"\" width=\"16\" height=\"16\" align=\"absbotto" +
                                    "m\"/> Uplink");
                        }
                        else {
                            // For a non-uplink row, an asset is looked up only when
                            // AssetMacAddress is set. Otherwise the Asset cell is left empty.
                            if (((showUplink == true) 
                                        && (row5["AssetMacAddress"].ToString() != ""))) {
                                bool foundAsset;
                                foundAsset = false;
                                // Searches DsSNMPInterfaces2 from uplinkIndex for a row with the
                                // same AssetMacAddress and stops at the first IfIndex larger than
                                // this row's. For example, with IfIndex values 1, 1, 2, 3, a
                                // current IfIndex of 2 and uplinkIndex 0: both 1s move uplinkIndex
                                // to 2, the 2 is checked for a match, and 3 ends the loop.
                                for (int j = uplinkIndex; (j < this.DsSNMPInterfaces2.Rows.Count); j = (j + 1)) {
                                    // Both IfIndex values go through int.Parse, so they must be
                                    // integer text. Empty text or DBNull makes it throw.
                                    if ((int.Parse(this.DsSNMPInterfaces2.Rows[j]["IfIndex"].ToString()) > int.Parse(row5["IfIndex"].ToString()))) {
                                        break;
                                    }
                                    if ((this.DsSNMPInterfaces2.Rows[j]["AssetMacAddress"].ToString() == row5["AssetMacAddress"].ToString())) {
                                        @__w.Write("\n                                        <img src=\"");
                                        @__w.Write(LS.General.PathPrefix());
                                        @__w.Write("images/");
                                        // The icon file name comes from deviceAssetTypeIcon16
                                        // under images/. The linked asset is the matched row's
                                        // deviceassetid and deviceassetname.
                                        @__w.Write(System.Web.HttpUtility.HtmlEncode(this.DsSNMPInterfaces2.Rows[j]["deviceAssetTypeIcon16"]));
                                        @__w.Write("\" alt=\"\" width=\"16\" height=\"16\" align=\"absbottom\"/> <a class=\"p" +
                                                "opup\" rel=\"");
                                        @__w.Write(System.Web.HttpUtility.HtmlEncode(this.DsSNMPInterfaces2.Rows[j]["deviceassetid"]));
                                        @__w.Write("\" href=\"");
                                        @__w.Write(LS.General.PathPrefix());
                                        @__w.Write("asset.aspx?assetid=");
                                        @__w.Write(System.Web.HttpUtility.HtmlEncode(this.DsSNMPInterfaces2.Rows[j]["deviceassetid"]));
                                        @__w.Write("\">");
                                        @__w.Write(System.Web.HttpUtility.HtmlEncode(this.DsSNMPInterfaces2.Rows[j]["deviceassetname"]));
                                        @__w.Write("</a>\n                                    ");
                                        // Stops at the first match, so an interface links to one
                                        // device even if several rows in DsSNMPInterfaces2 share
                                        // its MAC.
                                        foundAsset = true;
                                        break;
                                    }
                                    // Rows with a smaller IfIndex than the current one can never
                                    // match a later interface row. Moving the start past them
                                    // keeps the next search short.
                                    if ((int.Parse(this.DsSNMPInterfaces2.Rows[j]["IfIndex"].ToString()) < int.Parse(row5["IfIndex"].ToString()))) {
                                        uplinkIndex = (uplinkIndex + 1);
                                    }
                                }
                                // With no matching device, the cell shows the client icon and the
                                // raw AssetMacAddress text instead of a link.
                                if ((foundAsset == false)) {
                                    @__w.Write("\n                                    <img src=\"");
                                    @__w.Write(LS.General.PathPrefix());
                                    @__w.Write("images/networkclient.png\" alt=\"\" width=\"16\" height=\"16\" ali" +
                                            "gn=\"absbottom\"/> ");
                                    @__w.Write(System.Web.HttpUtility.HtmlEncode(row5["AssetMacAddress"]));
                                    @__w.Write("\n                                ");
                                }
                            }
                            @__w.Write("\n                </td>\n            ");
                        }
                    }
                    // For Type 6 or 4, the Connection cell appears only when showSwitchInterfaces
                    // is set, and the Last Seen cell only when showUplink is set. Both match the
                    // header tests.
                    if ((((this.Type == 6) 
                                || (this.Type == 4)) 
                                == true)) {
                        if ((showSwitchInterfaces == true)) {
                            @__w.Write("  \n                    <td class=\"lef\" style=\"white-space: nowra" +
                                    "p\">\n                        \n                ");
                            if ((row5["switchassetid"].ToString() != "")) {
                                @__w.Write("\n                    <img src=\"");
                                @__w.Write(LS.General.PathPrefix());
                                @__w.Write("images/switch16.png\" width=\"16\" height=\"16\" align=\"absbottom\" /> " +
                                        "\n                    <a class=\"popup\" rel=\"");
                                @__w.Write(System.Web.HttpUtility.HtmlEncode(row5["switchassetid"]));
                                @__w.Write("\" href=\"");
                                @__w.Write(LS.General.PathPrefix());
                                @__w.Write("asset.aspx?assetid=");
                                @__w.Write(System.Web.HttpUtility.HtmlEncode(row5["switchassetid"]));
                                @__w.Write("\">");
                                @__w.Write(System.Web.HttpUtility.HtmlEncode(row5["switchassetname"]));
                                @__w.Write("</a> \n                    <img src=\"");
                                @__w.Write(LS.General.PathPrefix());
                                @__w.Write("images/ethernet-connected.png\" height=\"12\" align=\"textbotto" +
                                        "m\" />\n                    \n                    ");
                                // Same port label rule as the address tables, using this row's
                                // ifIndex and IfDescription in the fallback form.
                                if (((string.IsNullOrEmpty(row5["IfDescription"].ToString()) == true) 
                                            && (string.IsNullOrEmpty(row5["Portname"].ToString()) == false))) {
                                    @__w.Write("\n                        port ");
                                    @__w.Write(System.Web.HttpUtility.HtmlEncode(row5["Portname"]));
                                    @__w.Write("\n                    ");
                                }
                                else {
                                    @__w.Write(System.Web.HttpUtility.HtmlEncode(row5["ifIndex"]));
                                    @__w.Write(" | ");
                                    @__w.Write(System.Web.HttpUtility.HtmlEncode(row5["IfDescription"]));
                                    @__w.Write(" ");
                                    if ((string.IsNullOrEmpty(row5["ifName"].ToString()) == false)) {
                                        @__w.Write("(");
                                        @__w.Write(System.Web.HttpUtility.HtmlEncode(row5["ifName"]));
                                        if ((string.IsNullOrEmpty(row5["ifAlias"].ToString()) == false)) {
                                            @__w.Write(" - ");
                                            @__w.Write(System.Web.HttpUtility.HtmlEncode(row5["ifAlias"]));
                                        }
                                        @__w.Write(")");
                                    }
                                }
                            }
                            else {
                                // A non-breaking space keeps the cell from collapsing when this
                                // interface has no switch.
                                @__w.Write("&nbsp;");
                            }
                            @__w.Write("\n\n                    </td>                       \n               " +
                                    " ");
                        }
                        if (showUplink) {
                            @__w.Write("  \n                <td class=\"lef\" style=\"white-space: nowrap\">\n  " +
                                    "                      ");
                            // Here LastSeen is formatted with the user's DateFormat plus "
                            // HH:mm:ss", not the DateTimeFormat used in the address tables. An
                            // empty value gives an empty string, so nothing is cast.
                            @__w.Write(System.Web.HttpUtility.HtmlEncode(((row5["LastSeen"].ToString() != "") ? ((System.DateTime)(row5["LastSeen"])).ToString((LS.User.Current().DateFormat + " HH:mm:ss")) : "")));
                            @__w.Write("\n                </td>\n                ");
                        }
                    }
                    else {
                        // For Types other than 6 or 4, the Connection cell is always written to
                        // match the header. Its fallback label reads SwitchIfIndex and
                        // descriptionpn, but the choice still checks IfDescription and Portname.
                        @__w.Write("\n                <td class=\"lef\" style=\"white-space: nowrap\">\n       " +
                                "    ");
                        if ((row5["switchassetid"].ToString() != "")) {
                            @__w.Write("\n                    <img src=\"");
                            @__w.Write(LS.General.PathPrefix());
                            @__w.Write("images/switch16.png\" width=\"16\" height=\"16\" align=\"absbottom\" /> " +
                                    "\n                    <a class=\"popup\" rel=\"");
                            @__w.Write(System.Web.HttpUtility.HtmlEncode(row5["switchassetid"]));
                            @__w.Write("\" href=\"");
                            @__w.Write(LS.General.PathPrefix());
                            @__w.Write("asset.aspx?assetid=");
                            @__w.Write(System.Web.HttpUtility.HtmlEncode(row5["switchassetid"]));
                            @__w.Write("\">");
                            @__w.Write(System.Web.HttpUtility.HtmlEncode(row5["switchassetname"]));
                            @__w.Write("</a> \n                    <img src=\"");
                            @__w.Write(LS.General.PathPrefix());
                            @__w.Write("images/ethernet-connected.png\" height=\"12\" align=\"textbottom\" />" +
                                    "\n                    \n                    ");
                            if (((string.IsNullOrEmpty(row5["IfDescription"].ToString()) == true) 
                                        && (string.IsNullOrEmpty(row5["Portname"].ToString()) == false))) {
                                @__w.Write("\n                        port ");
                                @__w.Write(System.Web.HttpUtility.HtmlEncode(row5["Portname"]));
                                @__w.Write("\n                    ");
                            }
                            else {
                                @__w.Write(System.Web.HttpUtility.HtmlEncode(row5["SwitchIfIndex"]));
                                @__w.Write(" | ");
                                @__w.Write(System.Web.HttpUtility.HtmlEncode(row5["descriptionpn"]));
                                @__w.Write(" ");
                                if ((string.IsNullOrEmpty(row5["ifName"].ToString()) == false)) {
                                    @__w.Write("(");
                                    @__w.Write(System.Web.HttpUtility.HtmlEncode(row5["ifName"]));
                                    if ((string.IsNullOrEmpty(row5["ifAlias"].ToString()) == false)) {
                                        @__w.Write(" - ");
                                        @__w.Write(System.Web.HttpUtility.HtmlEncode(row5["ifAlias"]));
                                    }
                                    @__w.Write(")");
                                }
                            }
                        }
                        @__w.Write("\n                  \n\n                </td>\n            ");
                    }
                    if ((((this.Type == 6) 
                                || (this.Type == 4)) 
                                == true)) {
                        // The portname class is added only to a group's first row. Continuation
                        // rows keep the cell and its data-ifindex but show no text.
                        @__w.Write(" \n                \n                <td class=\"lef ");
                        if ((ispreviousindex == false)) {
                            @__w.Write("portname");
                        }
                        @__w.Write("\" data-ifindex=\"");
                        @__w.Write(System.Web.HttpUtility.HtmlEncode(row5["ifindex"]));
                        @__w.Write("\" style=\"white-space: nowrap; ");
                        // The edit-arrow background appears only on a group's first row, and only
                        // when the current user has the NetworkTopology permission. The "Click to
                        // edit" title is written on every such cell regardless.
                        if (((ispreviousindex == false) 
                                    && LS.User.Current().IsInRole(LS.Enums.Permission.NetworkTopology))) {
                            @__w.Write("background: url(\'/images/editArrow.png\') no-repeat scroll right botto" +
                                    "m transparent;");
                        }
                        @__w.Write("\" title=\"Click to edit\">");
                        if ((ispreviousindex == false)) {
                            @__w.Write(System.Web.HttpUtility.HtmlEncode(row5["Portname"]));
                        }
                        @__w.Write("</td>\n            \n            ");
                    }
                    // The Vlan cell uses the same two conditions as its header, so column counts
                    // match.
                    if (showVlan) {
                        if ((((this.Type == 6) 
                                    || (this.Type == 4)) 
                                    == true)) {
                            @__w.Write("                              \n                <td class=\"lef\" styl" +
                                    "e=\"white-space: nowrap\">");
                            if ((ispreviousindex == false)) {
                                @__w.Write(System.Web.HttpUtility.HtmlEncode(row5["Vlan"]));
                            }
                            @__w.Write("</td>\n            ");
                        }
                    }
                    @__w.Write("\n          <td class=\"lef\" style=\"white-space: nowrap\">&nbsp;</td>\n   " +
                            "     </tr>\n    \n      ");
                    // Updated at the end of each row, so each comparison is with the row just
                    // before it. A repeated ifindex that is not adjacent starts a new group and a
                    // new stripe.
                    prevIndex = row5["ifindex"].ToString();
                }
                // Closes the interfaces table and its outer section, then adds a trailing line
                // break.
                @__w.Write("\n    </table>\n    </td>\n    </tr>\n</table><br />\n");
            }
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void FrameworkInitialize() {
            base.FrameworkInitialize();
            this.@__BuildControlTree(this);
            this.AddWrappedFileDependencies(ASP.asset_summary_interfaces_aspx.@__fileDependencies);
            this.Request.ValidateInput();
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override int GetTypeHashCode() {
            return 1120146254;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override void ProcessRequest(System.Web.HttpContext context) {
            base.ProcessRequest(context);
        }
    }
}
