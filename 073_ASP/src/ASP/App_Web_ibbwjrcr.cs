/*
 * Three page classes render asset summary sections (warranty service, relations and partition
 * information) by writing HTML straight to the response. On first construction, each class stores
 * its wrapped file-dependency list in static fields that later instances share.
 * FrameworkInitialize then builds the control tree, adds those cached dependencies and turns on
 * request input validation. The control tree disables view state and installs __Render__control1
 * as the render delegate, so that method alone produces the page's markup. Each render method
 * reads a DataTable from its base class and writes nothing at all when the table has no rows; body
 * rows alternate a "ne" class.
 */
namespace ASP {
    using System;
    using System.Linq;
    using System.Linq.Expressions;
    using System.Web;
    using System.Web.Caching;
    using System.Web.DynamicData;
    using System.Web.Security;
    using System.Web.Profile;
    using System.Web.UI;
    using System.Web.UI.WebControls;
    using System.Web.UI.WebControls.WebParts;
    using System.Web.UI.HtmlControls;
    using System.Diagnostics;
    
    
    /// <summary>
    /// Serves ~/Asset/Summary/WarrantySummaryData.aspx on top of Asset_Summary_WarrantySummaryData,
    /// and the IRequiresSessionState marker gives the request read and write access to session
    /// state.
    /// </summary>
    public class asset_summary_warrantysummarydata_aspx : global::Asset_Summary_WarrantySummaryData, System.Web.SessionState.IRequiresSessionState, System.Web.IHttpHandler {
        
        /// <summary>
        /// Static, so it is shared by every instance in the application domain; once true, later
        /// constructors skip rebuilding the dependency list.
        /// </summary>
        private static bool __initialized;
        
        /// <summary>
        /// Holds the wrapped dependency object for the markup file and its code-behind; every
        /// instance passes it on in FrameworkInitialize.
        /// </summary>
        private static object __fileDependencies;
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public asset_summary_warrantysummarydata_aspx() {
            // Set on every instance, whether or not the one-time block below runs.
            this.AppRelativeVirtualPath = "~/Asset/Summary/WarrantySummaryData.aspx";
            if ((global::ASP.asset_summary_warrantysummarydata_aspx.__initialized == false)) {
                string[] fileDependencies = new string[] {
                        "~/Asset/Summary/WarrantySummaryData.aspx",
                        "~/Asset/Summary/WarrantySummaryData.aspx.cs"};
                global::ASP.asset_summary_warrantysummarydata_aspx.__fileDependencies = this.GetWrappedFileDependencies(fileDependencies);
                // The flag is raised only after the field is assigned, so a later pass on the same
                // thread never finds the flag true with the field still unset.
                global::ASP.asset_summary_warrantysummarydata_aspx.__initialized = true;
            }
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void __BuildControlTree(asset_summary_warrantysummarydata_aspx __ctrl) {
            // With view state off, nothing from this page is round-tripped in a hidden field.
            __ctrl.EnableViewState = false;
            // Runs the page's culture hook before the render delegate is wired and before any
            // output is written.
            this.InitializeCulture();
            // The page's whole markup comes from __Render__control1 through this delegate, not
            // from child controls.
            __ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.__Render__control1));
        }
        
        /// <summary>
        /// Writes the warranty section from DsWarranty: an optional ship date and purchase country
        /// block taken from the first row only, then one table row per warranty entry. With zero
        /// rows nothing is written, not even the heading.
        /// </summary>
        private void __Render__control1(System.Web.UI.HtmlTextWriter __w, System.Web.UI.Control parameterContainer) {
            if ((this.DsWarranty.Rows.Count > 0)) {
                // This 0 is overwritten with 1 before the row loop, so only the later value
                // decides the row shading.
                int rowCounter = 0;
                __w.Write("\n  <table width=\"100%\" border=\"0\" cellpadding=\"0\" cellspacing=\"0\">\n    <tr>\n " +
                        "     <td width=\"50%\" valign=\"middle\" class=\"compmenu\" style=\"border-bottom:1p" +
                        "x solid #CCCCCC;border-top:1px solid #CCCCCC;white-space: nowrap;\"><strong><im" +
                        "g src=\"");
                // Image sources are built as PathPrefix() followed by a path under images/.
                __w.Write(((string)(global::LS.General.PathPrefix())));
                __w.Write("images/warranty.png\" alt=\"\" width=\"16\" height=\"16\" hspace=\"1\" align=\"absbottom" +
                        "\" /> Warranty Service</strong></td>\n    </tr>\n    <tr>\n      <td valign=\"top" +
                        "\">\n        ");
                // Only row 0 is consulted for these two columns. ToString on a DBNull gives an
                // empty string, so a NULL counts as absent, and the block appears when either
                // value is present.
                if (((string.IsNullOrEmpty(this.DsWarranty.Rows[0]["shipdate"].ToString()) 
                            == false) 
                            || (string.IsNullOrEmpty(this.DsWarranty.Rows[0]["purchasecountry"].ToString()) == false))) {
                    __w.Write("\n          <div style=\"margin:4px;\">\n              <table border=\"0\" cellspaci" +
                            "ng=\"0\" cellpadding=\"2\">\n                  ");
                    // Each value gets its own row, so a ship date can appear without a purchase
                    // country and the reverse.
                    if ((string.IsNullOrEmpty(this.DsWarranty.Rows[0]["shipdate"].ToString()) == false)) {
                        __w.Write("\n                      <tr>\n                        <td  align=\"right\"><stron" +
                                "g>Ship date:&nbsp;</strong></td>\n                        <td class=\"stip" +
                                "pel\">");
                        // A non-empty shipdate is cast straight to DateTime with no try block, so
                        // the column must hold a DateTime whenever it is not null; it is formatted
                        // with the current user's DateFormat.
                        __w.Write(((System.DateTime)(this.DsWarranty.Rows[0]["shipdate"])).ToString(LS.User.Current().DateFormat));
                        __w.Write("</td>\n                      </tr>\n                  ");
                    }
                    if ((string.IsNullOrEmpty(this.DsWarranty.Rows[0]["purchasecountry"].ToString()) == false)) {
                        __w.Write("\n                      <tr>\n                        <td align=\"right\"><str" +
                                "ong>Purchase country:&nbsp;</strong></td>\n                        <td cla" +
                                "ss=\"stippel\">");
                        // The country is HTML-encoded before it is written.
                        __w.Write(System.Web.HttpUtility.HtmlEncode(this.DsWarranty.Rows[0]["purchasecountry"]));
                        __w.Write("</td>\n                      </tr>\n                  ");
                    }
                    __w.Write("\n            </table>\n          </div>\n        ");
                }
                __w.Write("\n\n            <table width=\"100%\" border=\"0\" cellpadding=\"2\" cellspacing=" +
                        "\"0\"\n                   ");
                // Same test as the block above: when that info block was written, the service
                // table gets a grey top border that separates it from the block.
                if (((string.IsNullOrEmpty(this.DsWarranty.Rows[0]["shipdate"].ToString()) 
                            == false) 
                            || (string.IsNullOrEmpty(this.DsWarranty.Rows[0]["purchasecountry"].ToString()) == false))) {
                    __w.Write("style=\"border-top:1px solid #CCCCCC\"");
                }
                __w.Write(">\n              <thead>\n                <tr class=\"sml\">\n                  <" +
                        "td valign=\"middle\" class=\"tblcellleft\">&nbsp;</td>\n                   ");
                // Scans the rows and stops at the first non-empty Warrantystartdate; one such row
                // is enough to add a Start date column for the whole table.
                bool showStartDate = false;
                foreach (System.Data.DataRow dr in this.DsWarranty.Rows) {
                    if ((string.IsNullOrEmpty(dr["Warrantystartdate"].ToString()) == false)) {
                        showStartDate = true;
                        break;
                    }
                }
                // Header and body use the same flag, so column counts match: rows without a start
                // date still get an empty cell.
                if (showStartDate) {
                    __w.Write("<td width=\"40\" valign=\"middle\" class=\"tblcell\" style=\"white-space: nowrap\">S" +
                            "tart date</td>");
                }
                __w.Write("\n                  <td width=\"40\" valign=\"middle\" class=\"tblcell\" style=\"whi" +
                        "te-space: nowrap\">End date</td>\n                  <td width=\"400\" valign=\"mi" +
                        "ddle\" class=\"tblcell\" style=\"white-space: nowrap\">Service</td>\n                 " +
                        " <td valign=\"middle\" class=\"tblcell\">&nbsp;</td>\n                </tr>\n       " +
                        "       </thead>\n              ");
                // Counting from 1 gives rows 2, 4, 6 and so on the "ne" class; with three rows,
                // only the middle one is shaded.
                rowCounter = 1;
                foreach (System.Data.DataRow dr in this.DsWarranty.Rows) {
                    __w.Write("\n                  <tr ");
                    if (((rowCounter % 2) 
                                == 0)) {
                        __w.Write("class=\"ne\" ");
                    }
                    __w.Write(">\n                    <td width=\"20\" align=\"center\" valign=\"top\" clas" +
                            "s=\"stippel\"><img src=\"");
                    __w.Write(((string)(global::LS.General.PathPrefix())));
                    __w.Write("images/warranty.png\" alt=\"\" width=\"16\" height=\"16\" /></td>\n              " +
                            "      ");
                    if (showStartDate) {
                        __w.Write("\n                        <td valign=\"top\" class=\"lef\" style=\"white-s" +
                                "pace: nowrap\"> ");
                        // Within the start-date column, an empty value writes an empty cell, and a
                        // value that fails the DateTime cast is caught and also leaves the cell
                        // empty.
                        if ((string.IsNullOrEmpty(dr["Warrantystartdate"].ToString()) == false)) {
                            try {
                                __w.Write(((System.DateTime)(dr["Warrantystartdate"])).ToString(LS.User.Current().DateFormat));
                            }
                            catch (System.Exception ex) {
                            }
                        }
                        __w.Write("</td>\n                    ");
                    }
                    __w.Write("\n                    <td valign=\"top\" class=\"lef\" style=\"white-space: n" +
                            "owrap\">");
                    try {
                        // End date has no emptiness check: a DBNull or a non-date value throws on
                        // the cast, the catch leaves the cell blank, and the rest of the row still
                        // renders.
                        __w.Write(((System.DateTime)(dr["Warrantyenddate"])).ToString(LS.User.Current().DateFormat));
                    }
                    catch (System.Exception ex) {
                    }
                    __w.Write("</td>\n                    <td width=\"400\" valign=\"top\" class=\"lef\" styl" +
                            "e=\"white-space: wrap;\">");
                    // Servicetype is HTML-encoded; a DBNull writes as empty text.
                    __w.Write(System.Web.HttpUtility.HtmlEncode(dr["Servicetype"]));
                    __w.Write("</td>\n                    <td class=\"lef\" style=\"white-space: nowrap\">&nbsp;</td>\n        " +
                            "          </tr>\n                    ");
                    // Advanced once per written row, which drives the shading parity of the next
                    // row.
                    rowCounter = (rowCounter + 1);
                }
                __w.Write("\n            </table>\n          </td>\n        </tr>\n    </table>\n");
            }
        }
        
        /// <summary>
        /// Order matters here: base setup, then the control tree (culture and render delegate),
        /// then the dependencies cached by the constructor, and finally ValidateInput so request
        /// collections read afterwards are checked by request validation.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void FrameworkInitialize() {
            base.FrameworkInitialize();
            this.__BuildControlTree(this);
            this.AddWrappedFileDependencies(global::ASP.asset_summary_warrantysummarydata_aspx.__fileDependencies);
            this.Request.ValidateInput();
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override int GetTypeHashCode() {
            return -1634411751;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override void ProcessRequest(System.Web.HttpContext context) {
            // Hands the request to the base page's processing unchanged.
            base.ProcessRequest(context);
        }
    }
    
    /// <summary>
    /// Serves ~/Asset/Summary/ShowRelations.aspx on top of Asset_Summary_ShowRelations with session
    /// access, using the same one-time dependency setup and initialization order as the warranty
    /// page.
    /// </summary>
    public class asset_summary_showrelations_aspx : global::Asset_Summary_ShowRelations, System.Web.SessionState.IRequiresSessionState, System.Web.IHttpHandler {
        
        /// <summary>
        /// Static flag shared by all instances so the dependency list is built once.
        /// </summary>
        private static bool __initialized;
        
        /// <summary>
        /// Wrapped dependency object for ShowRelations.aspx and its code-behind, added to each
        /// instance during FrameworkInitialize.
        /// </summary>
        private static object __fileDependencies;
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public asset_summary_showrelations_aspx() {
            this.AppRelativeVirtualPath = "~/Asset/Summary/ShowRelations.aspx";
            // Only the first construction in the application domain builds and stores the
            // dependency list.
            if ((global::ASP.asset_summary_showrelations_aspx.__initialized == false)) {
                string[] fileDependencies = new string[] {
                        "~/Asset/Summary/ShowRelations.aspx",
                        "~/Asset/Summary/ShowRelations.aspx.cs"};
                global::ASP.asset_summary_showrelations_aspx.__fileDependencies = this.GetWrappedFileDependencies(fileDependencies);
                global::ASP.asset_summary_showrelations_aspx.__initialized = true;
            }
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void __BuildControlTree(asset_summary_showrelations_aspx __ctrl) {
            // View state is disabled; output depends only on the data read during this request.
            __ctrl.EnableViewState = false;
            this.InitializeCulture();
            // Routes all rendering to __Render__control1.
            __ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.__Render__control1));
        }
        
        /// <summary>
        /// Writes the relations table from CombinedRelations: a heading, a fixed header row, then
        /// one row per relation with start and end date, a type icon and type, a target cell and
        /// the comments. The target cell's content depends on isuser and the identifying columns
        /// present.
        /// </summary>
        private void __Render__control1(System.Web.UI.HtmlTextWriter __w, System.Web.UI.Control parameterContainer) {
            if ((this.CombinedRelations.Rows.Count > 0)) {
                __w.Write("\n    <br />\n    ");
                // Starting at 0 shades the first, third, fifth rows and so on, the opposite parity
                // from the warranty and partition tables.
                int rowCounter = 0;
                __w.Write(
                    "\n    <table class=\"relationstable\" width=\"100%\" border=\"0\" cellpadding=\"0\" " +
                        "cellspacing=\"0\">\n        <tr>\n            <td width=\"50%\" valign=\"middle\" cl" +
                        "ass=\"compmenu\" style=\"border-bottom:1px solid #CCCCCC;border-top:1px solid #CCC" +
                        "CCC;\">\n                <strong>\n                    <img src=\"");
                __w.Write(((string)(global::LS.General.PathPrefix())));
                __w.Write(
                    "images/relationalmapping.png\" alt=\"\" width=\"16\" height=\"16\" hspace=\"1\" align" +
                        "=\"absbottom\" />\n                </strong> \n                <strong>Relat" +
                        "ions</strong>\n            </td>\n        </tr>\n    </table>\n    <table id=\"us" +
                        "erRelationsTable\" border=\"0\" cellpadding=\"2\" cellspacing=\"0\" style=\"width: 1" +
                        "00%; margin-bottom: 15px;\">\n        <tr id=\"relationsHeader\" class=\"sml\">\n " +
                        "           <td valign=\"middle\" class=\"tblcell\" style=\"white-space: nowrap;\">Start" +
                        " Date</td>\n            <td valign=\"middle\" class=\"tblcell\" style=\"white-space" +
                        ": nowrap;\">End Date</td>\n            <td width=\"16\" valign=\"middle\" class=\"tbl" +
                        "cell\">&nbsp;</td>\n            <td valign=\"middle\" class=\"tblcell\" style=\"white-" +
                        "space: nowrap;\">Type</td>\n            <td width=\"16\" valign=\"middle\" class=\"tbl" +
                        "cell\">&nbsp;</td>\n            <td valign=\"middle\" class=\"tblcell\" style=\"white-" +
                        "space: nowrap;\">Asset / User / OU / AD group</td>\n            <td valign=\"middle" +
                        "\" class=\"tblcell\" style=\"white-space: nowrap;\">Comments</td>\n            <td vali" +
                        "gn=\"middle\" class=\"tblcell\" style=\"width: 100%\">&nbsp;</td>\n        </tr>\n        ");
                // Declared outside the loop; it is assigned and read only in the local-user
                // branch.
                string adUserName;
                foreach (System.Data.DataRow dr in this.CombinedRelations.Rows) {
                    // The class attribute combines two independent flags: "ne " on even counters
                    // and greyRelation when greyed reads "1". Row 0 greyed gives class="ne
                    // greyRelation", and row 1 not greyed gives class="".
                    __w.Write("\n            <tr class=\"");
                    if (((rowCounter % 2) 
                                == 0)) {
                        __w.Write("ne ");
                    }
                    if ((dr["greyed"].ToString() == "1")) {
                        __w.Write("greyRelation");
                    }
                    __w.Write("\">\n                <td align=\"left\" class=\"lef\" style=\"white-space: no" +
                            "wrap; padding-right: 30px;\">\n                    ");
                    // startDate and EndDate are cast inside try blocks; a DBNull or a non-date
                    // value throws, and the catch leaves that cell empty so open-ended relations
                    // still render.
                    try {
                        __w.Write(System.Web.HttpUtility.HtmlEncode(((System.DateTime)(dr["startDate"])).ToString(LS.User.Current().DateFormat)));
                    }
                    catch (System.Exception ex) {
                    }
                    __w.Write("\n                </td>\n                <td align=\"left\" class=\"lef\" sty" +
                            "le=\"white-space: nowrap; padding-right: 30px;\">\n                    ");
                    try {
                        __w.Write(System.Web.HttpUtility.HtmlEncode(((System.DateTime)(dr["EndDate"])).ToString(LS.User.Current().DateFormat)));
                    }
                    catch (System.Exception ex) {
                    }
                    __w.Write(
                        "\n                </td>\n                <td width=\"20\" height=\"16\" align=\"c" +
                            "enter\" class=\"stippel\">\n                    <img width=\"16\" height=\"16\" v" +
                            "align=\"top\" style=\"margin-top: 2px\" \n                        src=\"");
                    __w.Write(((string)(global::LS.General.PathPrefix())));
                    __w.Write("images/");
                    // Falls back to link.png when iconType is DBNull or only whitespace; otherwise
                    // the stored file name is HTML-encoded and appended after images/.
                    __w.Write(System.Web.HttpUtility.HtmlEncode(((((dr["iconType"] != System.DBNull.Value) 
                                        && !(string.IsNullOrWhiteSpace(dr["iconType"].ToString())))
                                        ? dr["iconType"]
                                        : "link.png"))));
                    __w.Write(
                        "\" />\n                </td>\n                <td align=\"left\" class=\"lef\" st" +
                            "yle=\"white-space: nowrap; padding-right: 30px;\">\n                    ");
                    __w.Write(System.Web.HttpUtility.HtmlEncode(dr["Type"]));
                    __w.Write("\n                </td>\n                ");
                    // For user rows, the first match wins in this order: OU, AD object, local
                    // user, a row with both upn and displayName, then a generic user link. A row
                    // that has both Ou and AdObjectId is therefore shown as an OU.
                    if ((dr["isuser"].ToString() == "1")) {
                        // The OU text is URL-encoded for both query values (title and @OU) and
                        // HTML-encoded for the tooltip and the link text.
                        if ((string.IsNullOrEmpty(dr["Ou"].ToString()) == false)) {
                            __w.Write("\n                        <td width=\"20\" align=\"center\" clas" +
                                    "s=\"stippel\" style=\"border-left: 1px dotted #E1E1E1;\">\n           " +
                                    "                 <img width=\"16\" height=\"16\" valign=\"top\" style=" +
                                    "\"margin-top: 2px\" src=\"");
                            __w.Write(((string)(global::LS.General.PathPrefix())));
                            __w.Write("images/ou.gif\" />\n                        </td>\n               " +
                                    "         <td class=\"lef\" style=\"white-space: nowrap; padding-righ" +
                                    "t: 30px;\">\n                            <a href=\"");
                            __w.Write(((string)(global::LS.General.PathPrefix())));
                            __w.Write("Report/report.aspx?det=web50findusersbyOU&title=");
                            __w.Write(System.Web.HttpUtility.UrlEncode(dr["Ou"].ToString()));
                            __w.Write("&@OU=");
                            __w.Write(System.Web.HttpUtility.UrlEncode(dr["Ou"].ToString()));
                            __w.Write("\" title=\"");
                            __w.Write(System.Web.HttpUtility.HtmlEncode(dr["Ou"].ToString()));
                            __w.Write("\">");
                            __w.Write(System.Web.HttpUtility.HtmlEncode(dr["Ou"].ToString()));
                            __w.Write("</a>\n                        </td>\n                    ");
                        }
                        else if ((string.IsNullOrEmpty(dr["AdObjectId"].ToString()) == false)) {
                            __w.Write("\n                        <td width=\"20\" align=\"center\" clas" +
                                    "s=\"stippel\" style=\"border-left: 1px dotted #E1E1E1;\">\n           " +
                                    "                 <img width=\"16\" height=\"16\" valign=\"top\" style=" +
                                    "\"margin-top: 2px\" src=\"");
                            __w.Write(((string)(global::LS.General.PathPrefix())));
                            __w.Write("images/user2.png\" />\n                        </td>\n               " +
                                    "         <td class=\"lef\" style=\"white-space: nowrap; padding-righ" +
                                    "t: 30px;\">\n                            <a href=\"");
                            __w.Write(((string)(global::LS.General.PathPrefix())));
                            __w.Write("Report/report.aspx?det=web50usersbyadgroup&title=");
                            __w.Write(System.Web.HttpUtility.UrlEncode(dr["AdGroupName"].ToString()));
                            __w.Write("&@id=");
                            __w.Write(System.Web.HttpUtility.HtmlEncode(dr["AdObjectId"]));
                            __w.Write("\" title=\"");
                            __w.Write(System.Web.HttpUtility.HtmlEncode(dr["AdGroupName"]));
                            __w.Write("\">");
                            __w.Write(System.Web.HttpUtility.HtmlEncode(dr["AdGroupName"]));
                            __w.Write("</a>\n                        </td>\n                    ");
                        }
                        else if ((dr["IsLocalUser"].ToString() == "1")) {
                            __w.Write("\n                        <td width=\"20\" align=\"center\" clas" +
                                    "s=\"stippel\" style=\"border-left: 1px dotted #E1E1E1;\">\n           " +
                                    "                 <img width=\"16\" height=\"16\" valign=\"top\" style=" +
                                    "\"margin-top: 2px\" src=\"");
                            __w.Write(((string)(global::LS.General.PathPrefix())));
                            __w.Write(
                                "images/user.png\" />\n                        </td>\n                  " +
                                    "      <td class=\"lef\" style=\"white-space: nowrap;\">\n               " +
                                    "             <div class=\"relationSelectionLink\">\n                    " +
                                    "            ");
                            // Joins domain and name with a backslash for display only; the link
                            // itself carries them as separate parameters.
                            adUserName = ((string)((((dr["udom"] + "\\")
                                            + dr["uname"]))));
                            __w.Write("\n                                <a style=\"color: #0084B4;\" class=\"p" +
                                    "opup\" rel=\"u||");
                            __w.Write(System.Web.HttpUtility.UrlEncode(dr["udom"].ToString()));
                            __w.Write("||");
                            __w.Write(System.Web.HttpUtility.UrlEncode(dr["uname"].ToString()));
                            __w.Write("\" href=\"");
                            __w.Write(((string)(global::LS.General.PathPrefix())));
                            __w.Write("user.aspx?username=");
                            __w.Write(System.Web.HttpUtility.HtmlEncode(dr["uname"].ToString()));
                            __w.Write("&amp;userdomain=");
                            __w.Write(System.Web.HttpUtility.HtmlEncode(dr["udom"].ToString()));
                            __w.Write("\">");
                            // Names longer than 22 characters are cut to their first 20 plus
                            // "...". A 25-character name becomes 23 characters, while a
                            // 22-character name is shown whole.
                            __w.Write(System.Web.HttpUtility.HtmlEncode(((adUserName.Length > 22)
                                            ? (adUserName.Substring(0, 20) + "...")
                                            : adUserName)));
                            __w.Write(
                                "</a>\n                            </div>\n                        </td>\n   " +
                                    "                 ");
                        }
                        else if (((dr["upn"] != System.DBNull.Value) 
                                    && (dr["displayName"] != System.DBNull.Value))) {
                            __w.Write("\n                        <td width=\"20\" align=\"center\" clas" +
                                    "s=\"stippel\" style=\"border-left: 1px dotted #E1E1E1;\">\n           " +
                                    "                 <img width=\"16\" height=\"16\" valign=\"top\" style=" +
                                    "\"margin-top: 2px\" src=\"");
                            __w.Write(((string)(global::LS.General.PathPrefix())));
                            __w.Write("images/azureAd16.png\" />\n                        </td>\n          " +
                                    "              <td class=\"lef\" style=\"white-space: nowrap; padding" +
                                    "-right: 30px;\">\n                            <a style=\"color: #0" +
                                    "084B4;\" class=\"popup\" rel=\"upn||");
                            // The upn is URL-encoded for the rel value and then HTML-encoded
                            // because it sits inside an attribute.
                            __w.Write(System.Web.HttpUtility.HtmlEncode(System.Web.HttpUtility.UrlEncode(dr["upn"].ToString())));
                            __w.Write("\" href=\"");
                            __w.Write(((string)(global::LS.General.PathPrefix())));
                            __w.Write("user.aspx?upn=");
                            __w.Write(System.Web.HttpUtility.HtmlEncode(dr["upn"].ToString()));
                            __w.Write("\">");
                            __w.Write(System.Web.HttpUtility.HtmlEncode(dr["displayName"].ToString()));
                            __w.Write("</a>\n                        </td>\n                    ");
                        }
                        else {
                            // Fallback for user rows that match none of the cases above, shown
                            // with the users icon.
                            __w.Write("\n                        <td width=\"20\" align=\"center\" clas" +
                                    "s=\"stippel\" style=\"border-left: 1px dotted #E1E1E1;\">\n           " +
                                    "                 <img width=\"16\" height=\"16\" valign=\"top\" style=" +
                                    "\"margin-top: 2px\" src=\"");
                            __w.Write(((string)(global::LS.General.PathPrefix())));
                            __w.Write(
                                "images/users.png\" />\n                        </td>\n                  " +
                                    "      <td class=\"lef\" style=\"white-space: nowrap; padding-right:" +
                                    " 30px;\">\n                            ");
                            // The pair ".." and "Unauthenticated" gets a plain Built-in Admin
                            // label with no link; every other pair gets a popup link to user.aspx
                            // labelled with assetname.
                            if ((((dr["udom"].ToString() == "..")
                                        && (dr["uname"].ToString() == "Unauthenticated")) == false)) {
                                __w.Write("\n                                <a style=\"color: #0084B4;\" class=\"pop" +
                                        "up\" rel=\"u||");
                                __w.Write(System.Web.HttpUtility.HtmlEncode(System.Web.HttpUtility.UrlEncode(dr["udom"].ToString())));
                                __w.Write("||");
                                __w.Write(System.Web.HttpUtility.HtmlEncode(System.Web.HttpUtility.UrlEncode(dr["uname"].ToString())));
                                __w.Write("\" href=\"");
                                __w.Write(((string)(global::LS.General.PathPrefix())));
                                __w.Write("user.aspx?username=");
                                __w.Write(System.Web.HttpUtility.HtmlEncode(dr["uname"]));
                                __w.Write("&amp;userdomain=");
                                __w.Write(System.Web.HttpUtility.HtmlEncode(dr["udom"]));
                                __w.Write("\">\n                                    ");
                                __w.Write(System.Web.HttpUtility.HtmlEncode(dr["assetname"]));
                                __w.Write("</a>\n                            ");
                            }
                            else {
                                __w.Write("\n                                <span>Built-in Admin</s" +
                                        "pan>\n                            ");
                            }
                            __w.Write("\n                        </td>\n                    ");
                        }
                    }
                    else {
                        // Rows that are not user rows point to another asset: an icon from the
                        // icon column and a popup link to asset.aspx keyed by otherassetid,
                        // labelled with assetname.
                        __w.Write(
                            "\n                    <td width=\"20\" align=\"center\" class=\"stippel\" styl" +
                                "e=\"border-left: 1px dotted #E1E1E1;\">\n                        <img wi" +
                                "dth=\"16\" height=\"16\" valign=\"top\" style=\"margin-top: 2px\" src=\"");
                        __w.Write(((string)(global::LS.General.PathPrefix())));
                        __w.Write("images/");
                        __w.Write(dr["icon"]);
                        __w.Write(
                            "\" />\n                    </td>\n                    <td class=\"lef\">\n      " +
                                "                  <a class=\"popup\" style=\"padding-right: 30px;\" re" +
                                "l=\"");
                        __w.Write(System.Web.HttpUtility.HtmlEncode(dr["otherassetid"]));
                        __w.Write("\" href=\"");
                        __w.Write(((string)(global::LS.General.PathPrefix())));
                        __w.Write("asset.aspx?assetid=");
                        __w.Write(System.Web.HttpUtility.HtmlEncode(dr["otherassetid"]));
                        __w.Write(
                            "\">\n                            ");
                        __w.Write(System.Web.HttpUtility.HtmlEncode(dr["assetname"]));
                        __w.Write("\n                        </a>\n                    </td>\n                " +
                                "");
                    }
                    __w.Write(
                        "\n                <td class=\"lef\" style=\"width: 100%;\">\n                    " +
                            "");
                    // Comments are HTML-encoded; a DBNull writes as empty text.
                    __w.Write(System.Web.HttpUtility.HtmlEncode(dr["Comments"]));
                    __w.Write(
                        "\n                </td>\n                <td style=\"width: 100%;\">&nbsp;</" +
                            "td>\n            </tr>\n            ");
                    // Incremented per row so the next row takes the opposite shading.
                    rowCounter = (rowCounter + 1);
                }
                __w.Write("\n    </table>\n");
            }
        }
        
        /// <summary>
        /// Same sequence as the other pages: base setup, control tree, cached dependencies, then
        /// input validation.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void FrameworkInitialize() {
            base.FrameworkInitialize();
            this.__BuildControlTree(this);
            this.AddWrappedFileDependencies(global::ASP.asset_summary_showrelations_aspx.__fileDependencies);
            this.Request.ValidateInput();
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override int GetTypeHashCode() {
            return 548547934;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override void ProcessRequest(System.Web.HttpContext context) {
            // Hands the request to the base page's processing unchanged.
            base.ProcessRequest(context);
        }
    }
    
    /// <summary>
    /// Serves ~/Asset/Summary/SshVolumes.aspx on top of Asset_Summary_SshVolumes with session
    /// access, following the same construction and initialization pattern.
    /// </summary>
    public class asset_summary_sshvolumes_aspx : global::Asset_Summary_SshVolumes, System.Web.SessionState.IRequiresSessionState, System.Web.IHttpHandler {
        
        /// <summary>
        /// Static flag so the dependency list is built only on the first construction.
        /// </summary>
        private static bool __initialized;
        
        /// <summary>
        /// Wrapped dependency object for SshVolumes.aspx and its code-behind.
        /// </summary>
        private static object __fileDependencies;
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public asset_summary_sshvolumes_aspx() {
            this.AppRelativeVirtualPath = "~/Asset/Summary/SshVolumes.aspx";
            // Only the first instance in the application domain enters this block.
            if ((global::ASP.asset_summary_sshvolumes_aspx.__initialized == false)) {
                string[] fileDependencies = new string[] {
                        "~/Asset/Summary/SshVolumes.aspx",
                        "~/Asset/Summary/SshVolumes.aspx.cs"};
                global::ASP.asset_summary_sshvolumes_aspx.__fileDependencies = this.GetWrappedFileDependencies(fileDependencies);
                global::ASP.asset_summary_sshvolumes_aspx.__initialized = true;
            }
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void __BuildControlTree(asset_summary_sshvolumes_aspx __ctrl) {
            __ctrl.EnableViewState = false;
            this.InitializeCulture();
            // All markup for this page comes from __Render__control1.
            __ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.__Render__control1));
        }
        
        /// <summary>
        /// Writes the partition table from DsSSHvolumes. Each row shows the filesystem, the size,
        /// available and used figures, a usage bar, the percentage text and the mount point.
        /// </summary>
        private void __Render__control1(System.Web.UI.HtmlTextWriter __w, System.Web.UI.Control parameterContainer) {
            if ((this.DsSSHvolumes.Rows.Count > 0)) {
                __w.Write("\n    <table width=\"100%\" border=\"0\" cellpadding=\"0\" cellspacing=\"0\">\n    " +
                        "    <tr>\n          <td width=\"50%\" valign=\"middle\" class=\"compmenu\" styl" +
                        "e=\"border-bottom:1px solid #CCCCCC;border-top:1px solid #CCCCCC;white-space: n" +
                        "owrap;\"><strong><img src=\"");
                __w.Write(((string)(global::LS.General.PathPrefix())));
                __w.Write(
                    "images/diskpartition.png\" alt=\"\" width=\"16\" height=\"16\" hspace=\"1\" align=" +
                        "\"absbottom\" /> Partition information</strong></td>\n        </tr>\n        <t" +
                        "r>\n          <td valign=\"top\">\n            <table width=\"100%\" border=\"0\" c" +
                        "ellpadding=\"2\" cellspacing=\"0\">\n                <tr class=\"sml\">\n            " +
                        "      <td valign=\"middle\" class=\"tblcell\">&nbsp;</td>\n                  <t" +
                        "d valign=\"middle\" class=\"tblcell\">Name</td>\n                  <td valign=\"m" +
                        "iddle\" class=\"tblcell\" style=\"white-space: nowrap\">Size</td>\n                 " +
                        " <td valign=\"middle\" class=\"tblcell\" style=\"white-space: nowrap\">Available</" +
                        "td>\n                  <td valign=\"middle\" class=\"tblcell\" style=\"white-space:" +
                        " nowrap\">Used</td>\n                  <td colspan=\"2\" valign=\"middle\" class=\"" +
                        "tblcell\" style=\"white-space: nowrap\">Space used</td>\n                  <td valig" +
                        "n=\"middle\" class=\"tblcell\" style=\"white-space: nowrap\">Mounted on</td>\n        " +
                        "          <td valign=\"middle\" class=\"tblcell\" width=\"100%\">&nbsp;</td>\n         " +
                        "       </tr>\n              \n              ");
                // Starting at 1 gives the second, fourth and later even rows the "ne" class.
                int rowCounter = 1;
                // These scratch variables are reused for every row and every column.
                string columnName;
                float sizeInKb;
                int usedPercentage;
                int freeMb;
                foreach (System.Data.DataRow dr in this.DsSSHvolumes.Rows) {
                    __w.Write("\n             \n                    <tr ");
                    if (((rowCounter % 2) 
                                == 0)) {
                        __w.Write("class=\"ne\" ");
                    }
                    __w.Write(">\n                      <td class=\"lef\"><img src=\"");
                    __w.Write(((string)(global::LS.General.PathPrefix())));
                    __w.Write("images/diskpartition.png\" alt=\"\" width=\"16\" height=\"16\" /></td>\n           " +
                            "           <td class=\"lef\" style=\"white-space: nowrap\">");
                    __w.Write(System.Web.HttpUtility.HtmlEncode(dr["filesystem"]));
                    __w.Write("</td>\n                      ");
                    // The three numeric columns are read by these names in this order, matching
                    // the Size, Available and Used headers.
                    string[] columnNames = new string[] {
                            "Size",
                            "Available",
                            "used"};
                    for (int i = 0; (i < columnNames.Length); i = (i + 1)) {
                        columnName = ((string)(columnNames[i]));
                        __w.Write("\n                        <td align=\"right\" class=\"lef\" style=\"white-" +
                                "space: nowrap\">\n                            ");
                        // Reset before each parse. NumberStyles.Any with the invariant culture
                        // accepts text such as "1,024.5" whatever the server culture is.
                        sizeInKb = 0f;
                        // A value that parses is treated as kilobytes: it is multiplied by 1024
                        // and passed as an invariant-culture string to
                        // ConvertSizeToHumanReadableFormat, so "2048" becomes "2097152". Text that
                        // does not parse is written as it stands.
                        __w.Write(((float.TryParse(dr[columnName].ToString(), System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture, out sizeInKb) 
                                        == true) 
                                    ? global::LS.General.ConvertSizeToHumanReadableFormat((sizeInKb * 1024).ToString(System.Globalization.CultureInfo.InvariantCulture), true)
                                    : dr[columnName]));
                        __w.Write("\n                        </td>\n                      ");
                    }
                    // If the percentage cannot be converted, the exception is caught and the whole
                    // bar cell is left out for this row, while the percentage text cell still
                    // follows.
                    try {
                        // The percentage text, with "%" replaced by an empty string and then
                        // trimmed, is converted to an int; "45%" gives 45.
                        usedPercentage = System.Convert.ToInt32(global::LS.Strings.Replace(dr["percentage"].ToString(), "%", "").Trim());
                        // Holds 100 minus the used percentage. Below 11 the bar is red, so "90%"
                        // gives 10 and diskred, while "89%" gives 11 and diskblue.
                        freeMb = (100 - usedPercentage);
                        __w.Write("\n                         <td class=\"lef\" style=\"white-space: no" +
                                "wrap\">\n                              <table width=\"100\" border=\"0\" c" +
                                "ellspacing=\"0\" cellpadding=\"0\">\n                                <" +
                                "tr>\n                                  <td  style=\"border-top:solid 1px" +
                                " #b2b2b2;border-bottom:solid 1px #8c8c8c;border-left:solid 1px #b2b2b2;bor" +
                                "der-right:solid 1px #b2b2b2;\"><img src=\"");
                        __w.Write(((string)(global::LS.General.PathPrefix())));
                        __w.Write("images/");
                        __w.Write(((freeMb < 11) 
                                        ? "diskred"
                                        : "diskblue"));
                        __w.Write(".png\" width=\"");
                        // The bar's width in pixels equals the used percentage inside a 100-pixel
                        // table, so 45% fills 45 of the 100 pixels.
                        __w.Write(System.Web.HttpUtility.HtmlEncode(usedPercentage));
                        __w.Write(
                            "\" height=\"9\" /></td>\n                                </tr>\n             " +
                                "                 </table>\n                         </td>");
                    }
                    catch (System.Exception ex) {
                    }
                    __w.Write(
                        "\n                      <td align=\"right\" class=\"cll\" style=\"white-space: n" +
                            "owrap\">&nbsp;");
                    // The raw percentage text is shown HTML-encoded next to the bar.
                    __w.Write(System.Web.HttpUtility.HtmlEncode(dr["percentage"]));
                    __w.Write("</td>\n                      <td class=\"lef\" style=\"white-space: nowrap" +
                            "\">");
                    __w.Write(System.Web.HttpUtility.HtmlEncode(dr["mountedon"]));
                    __w.Write("</td>\n                      <td class=\"lef\" style=\"white-space: nowrap" +
                            "\">&nbsp;</td>\n                    </tr>\n                    ");
                    rowCounter = (rowCounter + 1);
                }
                __w.Write("\n            </table>\n          </td>\n        </tr>\n    </table>\n    <br />" +
                        "\n");
            }
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void FrameworkInitialize() {
            base.FrameworkInitialize();
            this.__BuildControlTree(this);
            // Adds the dependency object cached by the first constructor, then validation is
            // enabled.
            this.AddWrappedFileDependencies(global::ASP.asset_summary_sshvolumes_aspx.__fileDependencies);
            this.Request.ValidateInput();
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override int GetTypeHashCode() {
            return 1044437092;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override void ProcessRequest(System.Web.HttpContext context) {
            base.ProcessRequest(context);
        }
    }
}
