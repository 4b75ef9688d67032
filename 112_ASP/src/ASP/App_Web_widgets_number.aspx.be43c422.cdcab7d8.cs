/*
 * Renders a configurable number widget: a large value with a title and an optional icon, wrapped
 * in a link to a report or to the assets list when the settings point there. Users with the
 * WidgetsConfig permission also get a hidden edit panel inside a form that submits to the
 * frmwidget target. In that panel, radio buttons switch between a report source and a table-column
 * source with an aggregate. The page render writes an inline script and per-widget styles, then
 * the form (whose own delegate writes the panel and the value), then the AutoRefresh(60) output.
 * Element ids and selectors carry TabControlID, so several widgets can share one page.
 */
namespace ASP {
    using System;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.Diagnostics.CodeAnalysis;
    using System.Drawing;
    using System.Web;
    using System.Web.Caching;
    using System.Web.Compilation;
    using System.Web.Security;
    using System.Web.SessionState;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;
    using System.Web.UI.WebControls.WebParts;
    
    
    public class widgets_number_aspx : global::Widgets_Number, System.Web.IHttpHandler {
        
        /// <summary>
        /// Shared across all instances; the first constructor call sets it, so the dependency list
        /// is built only once.
        /// </summary>
        private static bool @__initialized;
        
        /// <summary>
        /// Dependencies on Number.aspx and its code file, attached to each instance in
        /// FrameworkInitialize.
        /// </summary>
        private static object @__fileDependencies;
        
        [System.Diagnostics.DebuggerNonUserCode()]
        public widgets_number_aspx() {
            string[] dependencies;
            this.AppRelativeVirtualPath = "~/Widgets/Number.aspx";
            if ((global::ASP.widgets_number_aspx.@__initialized == false)) {
                dependencies = new string[2];
                dependencies[0] = "~/Widgets/Number.aspx";
                dependencies[1] = "~/Widgets/Number.aspx.cs";
                global::ASP.widgets_number_aspx.@__fileDependencies = this.GetWrappedFileDependencies(dependencies);
                global::ASP.widgets_number_aspx.@__initialized = true;
            }
        }
        
        /// <summary>
        /// Creates the Save Settings button, stores it in the save field and returns it; the form
        /// takes it as its first child.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.Button @__BuildControlsave() {
            System.Web.UI.WebControls.Button @__ctrl;

            @__ctrl = new System.Web.UI.WebControls.Button();
            this.save = @__ctrl;
            // Applies the page's stylesheet theme skin, if any, before the button's own class, id
            // and text are set.
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.CssClass = "widgetssavebutton";
            @__ctrl.ID = "save";
            @__ctrl.Text = "Save Settings";
            return @__ctrl;
        }
        
        /// <summary>
        /// Builds the form, adds the save button as its only child and sets __RenderWidgetForm as
        /// its render delegate; that delegate relies on the button being Controls[0].
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.HtmlControls.HtmlForm @__BuildControlWidgetForm() {
            System.Web.UI.HtmlControls.HtmlForm @__ctrl;

            @__ctrl = new System.Web.UI.HtmlControls.HtmlForm();
            this.WidgetForm = @__ctrl;
            @__ctrl.ID = "WidgetForm";
            // Target frmwidget sends the form's submission to the window or frame of that name.
            @__ctrl.Target = "frmwidget";
            System.Web.UI.WebControls.Button @__ctrl1 = this.@__BuildControlsave();
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(@__ctrl1);
            @__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.@__RenderWidgetForm));
            return @__ctrl;
        }

        /// <summary>
        /// Writes the form's content: first the edit panel for configuring users, then the value
        /// area for everyone. parameterContainer is the form, so the save button is rendered by
        /// hand at the end of the panel and nowhere else.
        /// </summary>
        private void @__RenderWidgetForm(System.Web.UI.HtmlTextWriter __w, System.Web.UI.Control parameterContainer) {
            __w.Write("\n    <div class=\"dragbox-content\"  style=\"padding: 0;\">\n        ");
            
            // Without WidgetsConfig, the panel and its save button are left out of the markup
            // entirely, not just hidden.
            if(LS.User.Current().IsInRole(LS.Enums.Permission.WidgetsConfig)) {
                
            // The panel starts hidden. Ids are suffixed with TabControlID, so with TabControlID 7
            // the title box is numbertitle7, matching the selectors in the page script.
            __w.Write("\n            <div class=\"editpanel\" style=\"display: none\">\n                <table border=\"0\" cellspacing=\"2\" cellpadding=\"2\">\n                    <tr>\n                        <td><label for=\"numbertitle");
                __w.Write(TabControlID);
                __w.Write("\" style=\"margin: 5px 0px 0px 7px;\">Title:</label></td>\n                        <td><input type=\"text\" id=\"numbertitle");
                __w.Write(TabControlID);
                __w.Write("\" name=\"numbertitle");
                __w.Write(TabControlID);
                __w.Write("\" value=\"");
                // The saved title is HTML-encoded into the value attribute, so quotes or angle
                // brackets in it stay inside the attribute.
                __w.Write(HttpUtility.HtmlEncode(Viewmodel.NumberTitle));
                __w.Write("\" class=\"stylish\"/></td>\n                    </tr>\n                    <tr>\n                        <td><label for=\"numbericon");
                __w.Write(TabControlID);
                __w.Write("\" style=\"margin: 5px 0px 0px 7px;\">Icon:</label></td>\n                        <td>\n                            <select id=\"numbericon");
                __w.Write(TabControlID);
                __w.Write("\" name=\"numbericon");
                __w.Write(TabControlID);
                __w.Write("\" class=\"stylish\">\n                                ");
                 
                                    // Each icon pair has the display name as Key and the image
                                    // file as Value; the option whose Value equals Viewmodel.Icon,
                                    // compared exactly and with case, is preselected.
                                    foreach(KeyValuePair<string, string> icon in PossibleIcons) {
                                        
                __w.Write("\n                                    <option value=\"");
                __w.Write(HttpUtility.HtmlEncode(icon.Value));
                __w.Write("\" ");
                 if (Viewmodel.Icon == icon.Value) { 
                __w.Write("selected=\"selected\"");
                 } 
                __w.Write("\n                                        style=\"background-image: url(/images/");
                // An empty icon value shows blank.png as the option's background image.
                __w.Write(HttpUtility.HtmlEncode(String.IsNullOrEmpty(icon.Value) ? "blank.png" : icon.Value));
                __w.Write("); background-repeat: no-repeat; background-position-y: center; background-size: 16px; padding-left: 20px; margin-left: 5px;\">\n                                        ");
                __w.Write(HttpUtility.HtmlEncode(icon.Key));
                __w.Write("</option>\n                                ");
                 
                                        }
                                    
                // Both source radios share the name isreport plus the id, so they form one group.
                // IsReport decides which one starts checked, and the posted value is 1 for the
                // report choice and 0 for the table choice.
                __w.Write("\n                            </select>\n                        </td>\n                    </tr>\n                    <tr>\n                        <td>\n                            <table>\n                                <tr>\n                                    <td><input type=\"radio\" id=\"isreport");
                __w.Write(TabControlID);
                __w.Write("\" name=\"isreport");
                __w.Write(TabControlID);
                __w.Write("\" value=\"1\" ");
                 if (Viewmodel.IsReport) { 
                __w.Write("checked=\"checked\"");
                 } 
                __w.Write("/></td>\n                                    <td><label for=\"isreport");
                __w.Write(TabControlID);
                __w.Write("\">Report:</label></td>\n                                </tr>\n                            </table>\n                        </td>\n                        <td>\n                            <select id=\"reportquery");
                __w.Write(TabControlID);
                __w.Write("\" name=\"reportquery");
                __w.Write(TabControlID);
                __w.Write("\" class=\"stylish\" ");
                 // The report list is disabled while the table source is chosen, and the table,
                 // column and aggregate lists are disabled while the report source is chosen; the
                 // script's change handlers flip these states in the browser.
                 if (!Viewmodel.IsReport) { 
                __w.Write("disabled=\"disabled\"");
                 } 
                __w.Write(">\n                                <option value=\"\">None selected...</option>\n                                ");
                 // Reports are keyed by query name and labelled by Value; the match against
                 // ReportQuery ignores case, so a stored REPORT1 still selects report1.
                 foreach(KeyValuePair<string, string> report in Viewmodel.Reports) { 
                __w.Write("\n                                    <option value=\"");
                __w.Write(HttpUtility.HtmlEncode(report.Key));
                __w.Write("\" ");
                 if (String.Equals(report.Key, Viewmodel.ReportQuery, StringComparison.InvariantCultureIgnoreCase)) { 
                __w.Write("selected=\"selected\"");
                 } 
                __w.Write(">");
                __w.Write(HttpUtility.HtmlEncode(report.Value));
                __w.Write("</option>\n                                ");
                 } 
                __w.Write("\n                            </select>\n                            <img class=\"infoImageBalloon\" style=\"cursor: help;\" src=\"");
                __w.Write(LS.General.PathPrefix());
                __w.Write("images/unknown16.png\" rel=\"1Count of rows in report.\" width=\"16\" height=\"16\">\n                        </td>\n                    </tr>\n                    <tr>\n                        <td style=\"vertical-align: top;\">\n                            <table>\n                                <tr>\n                                    <td><input type=\"radio\" id=\"isnotreport");
                __w.Write(TabControlID);
                __w.Write("\" name=\"isreport");
                __w.Write(TabControlID);
                __w.Write("\" value=\"0\" ");
                 if (!Viewmodel.IsReport) { 
                __w.Write("checked=\"checked\"");
                 } 
                __w.Write("/></td>\n                                    <td><label for=\"isnotreport");
                __w.Write(TabControlID);
                __w.Write("\">Table column:</label></td>\n                                </tr>\n                            </table>\n                        </td>\n                        <td>\n                            <select id=\"tablename");
                __w.Write(TabControlID);
                __w.Write("\" name=\"tablename");
                __w.Write(TabControlID);
                __w.Write("\" class=\"stylish\" style=\"margin-bottom: 5px;\" ");
                 if (Viewmodel.IsReport) { 
                __w.Write("disabled=\"disabled\"");
                 } 
                __w.Write(">\n                                <option value=\"\">None selected...</option>\n                                ");
                 // Table names serve as both value and label and are matched to TableName ignoring
                 // case.
                 foreach(string table in Viewmodel.Tables) { 
                __w.Write("\n                                    <option value=\"");
                __w.Write(HttpUtility.HtmlEncode(table));
                __w.Write("\" ");
                 if (String.Equals(table, Viewmodel.TableName, StringComparison.InvariantCultureIgnoreCase)) { 
                __w.Write("selected=\"selected\"");
                 } 
                __w.Write(">");
                __w.Write(HttpUtility.HtmlEncode(table));
                __w.Write("</option>\n                                ");
                 } 
                __w.Write("\n                            </select>\n                            <img class=\"infoImageBalloon\" style=\"cursor: help;\" src=\"");
                __w.Write(LS.General.PathPrefix());
                __w.Write("images/unknown16.png\" rel=\"1Count of rows in table if no column selected.\" width=\"16\" height=\"16\">\n                            <br />\n                            <select id=\"columnname");
                __w.Write(TabControlID);
                __w.Write("\" name=\"columnname");
                __w.Write(TabControlID);
                __w.Write("\" class=\"stylish\" style=\"margin-bottom: 5px;\" ");
                 if (Viewmodel.IsReport) { 
                __w.Write("disabled=\"disabled\"");
                 } 
                // The column list holds only its placeholder here; SetWidgetColumns in the page
                // script fills it once a table is chosen.
                __w.Write(">\n                                <option value=\"\">None selected...</option>\n                            </select>\n                            <img class=\"infoImageBalloon\" style=\"cursor: help;\" src=\"");
                __w.Write(LS.General.PathPrefix());
                __w.Write("images/unknown16.png\" rel=\"1Sum, minimum or maximum value of column entries.\" width=\"16\" height=\"16\">\n                            <br />\n                            <select id=\"columnagg");
                __w.Write(TabControlID);
                __w.Write("\" name=\"columnagg");
                __w.Write(TabControlID);
                __w.Write("\" class=\"stylish\" ");
                 if (Viewmodel.IsReport) { 
                __w.Write("disabled=\"disabled\"");
                 } 
                __w.Write(">\n                                <option value=\"");
                // Option values are the integer values of the aggregation enum, so the form posts
                // a number rather than the words Sum, Min or Max.
                __w.Write(HttpUtility.HtmlEncode((int)LS.Enums.ColumnAggregationType.SUM));
                __w.Write("\" ");
                 if (Viewmodel.ColumnAgg == LS.Enums.ColumnAggregationType.SUM) { 
                __w.Write("selected=\"selected\"");
                 } 
                __w.Write(">Sum</option>\n                                <option value=\"");
                __w.Write(HttpUtility.HtmlEncode((int)LS.Enums.ColumnAggregationType.MIN));
                __w.Write("\" ");
                 if (Viewmodel.ColumnAgg == LS.Enums.ColumnAggregationType.MIN) { 
                __w.Write("selected=\"selected\"");
                 } 
                __w.Write(">Min</option>\n                                <option value=\"");
                __w.Write(HttpUtility.HtmlEncode((int)LS.Enums.ColumnAggregationType.MAX));
                __w.Write("\" ");
                 if (Viewmodel.ColumnAgg == LS.Enums.ColumnAggregationType.MAX) { 
                __w.Write("selected=\"selected\"");
                 } 
                // The error span is filled by SetWidgetColumns when the column lookup reports an
                // error.
                __w.Write(">Max</option>\n                            </select>\n                        </td>\n                    </tr>\n                    <tr>\n                        <td>&nbsp;</td>\n                        <td><span id=\"columnnameError");
                __w.Write(TabControlID);
                __w.Write("\" style=\"color: #ff0000;\"></span></td>\n                    </tr>\n                </table>\n                ");
                 	// Renders the save button, the form's first child, inside the panel.
                 	parameterContainer.Controls[0].RenderControl(__w); 
                __w.Write("\n            </div>\n        ");
                
            }
            
                // Everything from here on is shown to every user.
                __w.Write(" \n        <div id=\"numberWidgetData");
                
                __w.Write(TabControlID);
                
                __w.Write("\">\n            ");
                
            // The value becomes a link in two cases. A report source links to the report page with
            // the query as det and the title URL-encoded, so a title My Count gives
            // title=My+Count. A tblAssets source with no column, compared with case, links to
            // Assets.aspx. Any other source shows the value without a link.
            if (Viewmodel.IsReport) {
                
            __w.Write("\n                <a class=\"numberWidgetValue\" href=\"");
                
                                __w.Write(LS.General.PathPrefix());
                                
            __w.Write("Report/report.aspx?det=");
                
                                __w.Write(HttpUtility.UrlEncode(Viewmodel.ReportQuery));
                                
            __w.Write("&title=");
                
                                __w.Write(HttpUtility.UrlEncode(Viewmodel.NumberTitle));
                                
            __w.Write("\">\n            ");
                 }
                else if (String.Equals(Viewmodel.TableName, "tblAssets") && String.IsNullOrEmpty(Viewmodel.ColumnName)) {
                
            __w.Write("\n                <a class=\"numberWidgetValue\" href=\"");
                
                                __w.Write(LS.General.PathPrefix());
                                
            __w.Write("Assets.aspx\">\n            ");
                 }
                
                
                // Without an icon, the value and title are centred. With one, they sit in a
                // two-cell table whose right cell holds the icon. The same test below closes
                // whichever wrapper was opened.
                if (String.IsNullOrEmpty(Viewmodel.Icon)) {
                    
            __w.Write("\n                <center>\n            ");
                
                 }
                else {
                    
            __w.Write("\n                <table style=\"margin-left: 35px;\">\n                    <tr>\n                        <td style=\"width: 100%;\">\n            ");
                
                }
                
                
            __w.Write("\n\n\n            <span class=\"numberWidgetValue\"><b>");
                
                                __w.Write(HttpUtility.HtmlEncode(Viewmodel.NumberValue));
                                
            __w.Write("</b></span>\n            <br class=\"clear\"/><br />\n            <span class=\"numberWidgetTitle\">");
                
                                __w.Write(HttpUtility.HtmlEncode(Viewmodel.NumberTitle));
                                
            __w.Write("</span>\n\n            ");
                
                if (String.IsNullOrEmpty(Viewmodel.Icon)) {
                    
            __w.Write("\n                </center>\n            ");
                
                 }
                else {
                    
            __w.Write("\n                        </td>\n                        <td style=\"vertical-align: top;\"><img alt=\"\" src=\"");
                
                                __w.Write(LS.General.PathPrefix());
                                
            __w.Write("images/");
                
                                __w.Write(HttpUtility.HtmlEncode(Viewmodel.Icon));
                                
            __w.Write("\" width=\"40\" height=\"40\" style=\"margin-right: 30px;\"/></td>\n                    </tr>\n                </table>\n            ");
                
                }
                
                // This matches the opening branches: && binds tighter than ||, so it reads
                // IsReport or (tblAssets and no column), and the anchor is closed exactly when one
                // was opened.
                if (Viewmodel.IsReport || String.Equals(Viewmodel.TableName, "tblAssets") && String.IsNullOrEmpty(Viewmodel.ColumnName)) {
                    
            __w.Write("\n                </a>\n            ");
                 
                }
                
                
            __w.Write("\n        </div>\n    </div>\n");

        }

        
        /// <summary>
        /// Turns off view state, runs culture setup, adds the widget form as the page's first child
        /// and sets __Render__control1 as the page's render delegate, which then renders that child
        /// as Controls[0].
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private void @__BuildControlTree(global::ASP.widgets_number_aspx @__ctrl) {
            @__ctrl.EnableViewState = false;
            this.InitializeCulture();
            System.Web.UI.HtmlControls.HtmlForm @__ctrl1 = this.@__BuildControlWidgetForm();
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(@__ctrl1);
            @__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.@__Render__control1));
        }
        
        /// <summary>
        /// Writes, in order, the script, the style block, the form and the AutoRefresh(60) output.
        /// The per-widget variables and handlers appear only for configuring users on a widget with
        /// a positive TabControlID.
        /// </summary>
        private void @__Render__control1(System.Web.UI.HtmlTextWriter __w, System.Web.UI.Control parameterContainer) {
            
            // No-cache headers, so each load or refresh of the widget fetches fresh markup from
            // the server.
            Response.CacheControl = "no-cache";
            Response.AddHeader("Pragma","no-cache");
            Response.Expires = -1;

            __w.Write("\n<script type=\"text/javascript\">\n    ");
            // Declares the per-widget handles that the ready handler assigns and the change
            // handlers call enable and disable on; naming them with TabControlID keeps the handles
            // of two widgets apart.
            if(LS.User.Current().IsInRole(LS.Enums.Permission.WidgetsConfig) && TabControlID > 0) {
                
            __w.Write("\n        var reportquery");
                
                __w.Write(TabControlID);
                
            __w.Write(";\n        var tablename");
                
                __w.Write(TabControlID);
                
            __w.Write(";\n        var columnname");
                
                __w.Write(TabControlID);
                
            __w.Write(";\n        var columnagg");
                
                __w.Write(TabControlID);
                
            __w.Write(";\n    ");
                
                 }
                
            __w.Write("\n\n    $(document).ready(function () {\n        ");
                
           // For a whole-number ID this is the reverse of the test above: a user without
           // WidgetsConfig, or a widget whose TabControlID is below 1, loses the edit button found
           // in the element just before drbox plus the id.
           if (!LS.User.Current().IsInRole(LS.Enums.Permission.WidgetsConfig) || TabControlID < 1) { 
                
            __w.Write("\n            $(\'#drbox");
                
                __w.Write(TabControlID);
                
            __w.Write("\').prev().find(\'.editb\').remove();\n        ");
                 } 

                                                                                      // With an icon set, the image WIcon plus the id gets
                                                                                      // its source under images/.
                                                                                      if (!String.IsNullOrEmpty(Viewmodel.Icon)) { 
                
            __w.Write("\n            $(\'#WIcon");
                
                __w.Write(TabControlID);
                
            __w.Write("\').attr(\'src\', \'");
                
                                __w.Write(LS.General.PathPrefix());
                                
            __w.Write("images/");
                
                                __w.Write(HttpUtility.HtmlEncode(Viewmodel.Icon));
                                
            __w.Write("\');\n        ");
                
                 } 
                
            __w.Write("\n\n        $(\'#WTitle");
                
                __w.Write(TabControlID);
                
            // The title element is looked up in the top window's document, so a title bar outside
            // this document is set to NumberTitle on load.
            __w.Write("\', window.top.document).text(\'");
                
                                __w.Write(HttpUtility.HtmlEncode(Viewmodel.NumberTitle));
                                
            __w.Write("\');\n\n        ");
                
            // When a table is already chosen, columns are loaded right away with the saved
            // ColumnName preselected. Then each list is wrapped by LSSlimSelect, and the objects
            // returned for the report, table, column and aggregate lists are kept for the change
            // handlers.
            if (LS.User.Current().IsInRole(LS.Enums.Permission.WidgetsConfig) && TabControlID > 0) {
                
            __w.Write("\n            if ($(\'#drbox");
                
                __w.Write(TabControlID);
                
            __w.Write(" #tablename");
                
                __w.Write(TabControlID);
                
            __w.Write("\').val() !== \'\') {\n                SetWidgetColumns(\'");
                
                __w.Write(TabControlID);
                
            __w.Write("\', \'");
                
                                __w.Write(HttpUtility.HtmlEncode(Viewmodel.ColumnName));
                                
            __w.Write("\');\n            }\n\n            $(\'#drbox");
                
                __w.Write(TabControlID);
                
            __w.Write(" #numbericon");
                
                __w.Write(TabControlID);
                
            __w.Write("\').LSSlimSelect(false, \'width: 250px\');\n            reportquery");
                
                __w.Write(TabControlID);
                
            __w.Write(" = $(\'#drbox");
                
                __w.Write(TabControlID);
                
            __w.Write(" #reportquery");
                
                __w.Write(TabControlID);
                
            __w.Write("\').LSSlimSelect(true, \'width: 250px\');\n            tablename");
                
                __w.Write(TabControlID);
                
            __w.Write(" = $(\'#drbox");
                
                __w.Write(TabControlID);
                
            __w.Write(" #tablename");
                
                __w.Write(TabControlID);
                
            __w.Write("\').LSSlimSelect(true, \'width: 250px; margin-bottom: 5px;\');\n            columnname");
                
                __w.Write(TabControlID);
                
            __w.Write(" = $(\'#drbox");
                
                __w.Write(TabControlID);
                
            __w.Write(" #columnname");
                
                __w.Write(TabControlID);
                
            __w.Write("\').LSSlimSelect(false, \'width: 250px; margin-bottom: 5px;\');\n            columnagg");
                
                __w.Write(TabControlID);
                
            __w.Write(" = $(\'#drbox");
                
                __w.Write(TabControlID);
                
            __w.Write(" #columnagg");
                
                __w.Write(TabControlID);
                
            __w.Write("\').LSSlimSelect(false, \'width: 250px\');\n        ");

            }
            
            __w.Write("\n    });\n\n    ");
            
                // Handlers are bound on document by delegation, so they keep working when the
                // widget's inner markup is replaced. Calling off before on stops a second run of
                // this script from binding a duplicate handler for the same selector.
                if (LS.User.Current().IsInRole(LS.Enums.Permission.WidgetsConfig) && TabControlID > 0) {
                    
            __w.Write("\n        $(document).off(\'change\', \'#drbox");
                
                __w.Write(TabControlID);
                
            __w.Write(" #isreport");
                
                __w.Write(TabControlID);
                
            __w.Write("\');\n        $(document).on(\'change\', \'#drbox");
                
                __w.Write(TabControlID);
                
            __w.Write(" #isreport");
                
                __w.Write(TabControlID);
                
            // Choosing the report radio disables the table, column and aggregate lists, both as
            // elements and through their LSSlimSelect handles, and enables the report list.
            __w.Write("\', function () {\n            $(\'#drbox");
                
                __w.Write(TabControlID);
                
            __w.Write(" #tablename");
                
                __w.Write(TabControlID);
                
            __w.Write("\').attr(\'disabled\', \'disabled\');\n            $(\'#drbox");
                
                __w.Write(TabControlID);
                
            __w.Write(" #columnname");
                
                __w.Write(TabControlID);
                
            __w.Write("\').attr(\'disabled\', \'disabled\');\n            $(\'#drbox");
                
                __w.Write(TabControlID);
                
            __w.Write(" #columnagg");
                
                __w.Write(TabControlID);
                
            __w.Write("\').attr(\'disabled\', \'disabled\');\n            $(\'#drbox");
                
                __w.Write(TabControlID);
                
            __w.Write(" #reportquery");
                
                __w.Write(TabControlID);
                
            __w.Write("\').removeAttr(\'disabled\');\n\n            reportquery");
                
                __w.Write(TabControlID);
                
            __w.Write(".enable();\n            tablename");
                
                __w.Write(TabControlID);
                
            __w.Write(".disable();\n            columnname");
                
                __w.Write(TabControlID);
                
            __w.Write(".disable();\n            columnagg");
                
                __w.Write(TabControlID);
                
            __w.Write(".disable();\n        });\n\n        $(document).off(\'change\', \'#drbox");
                
                __w.Write(TabControlID);
                
            __w.Write(" #isnotreport");
                
                __w.Write(TabControlID);
                
            __w.Write("\');\n        $(document).on(\'change\', \'#drbox");
                
                __w.Write(TabControlID);
                
            __w.Write(" #isnotreport");
                
                __w.Write(TabControlID);
                
            // Choosing the table radio does the reverse: the report list is disabled and the
            // table, column and aggregate lists are enabled.
            __w.Write("\', function () {\n            $(\'#drbox");
                
                __w.Write(TabControlID);
                
            __w.Write(" #reportquery");
                
                __w.Write(TabControlID);
                
            __w.Write("\').attr(\'disabled\', \'disabled\');\n            $(\'#drbox");
                
                __w.Write(TabControlID);
                
            __w.Write(" #tablename");
                
                __w.Write(TabControlID);
                
            __w.Write("\').removeAttr(\'disabled\');\n            $(\'#drbox");
                
                __w.Write(TabControlID);
                
            __w.Write(" #columnname");
                
                __w.Write(TabControlID);
                
            __w.Write("\').removeAttr(\'disabled\');\n            $(\'#drbox");
                
                __w.Write(TabControlID);
                
            __w.Write(" #columnagg");
                
                __w.Write(TabControlID);
                
            __w.Write("\').removeAttr(\'disabled\');\n\n            reportquery");
                
                __w.Write(TabControlID);
                
            __w.Write(".disable();\n            tablename");
                
                __w.Write(TabControlID);
                
            __w.Write(".enable();\n            columnname");
                
                __w.Write(TabControlID);
                
            __w.Write(".enable();\n            columnagg");
                
                __w.Write(TabControlID);
                
            __w.Write(".enable();\n        });\n\n        $(document).off(\'change\', \'#drbox");
                
                __w.Write(TabControlID);
                
            __w.Write(" #tablename");
                
                __w.Write(TabControlID);
                
            __w.Write("\');\n        $(document).on(\'change\', \'#drbox");
                
                __w.Write(TabControlID);
                
            __w.Write(" #tablename");
                
                __w.Write(TabControlID);
                
            // A new table choice reloads the column list with no preselected column, since value
            // is left undefined.
            __w.Write("\', function () {\n            SetWidgetColumns(\'");
                
                __w.Write(TabControlID);
                
            // SetWidgetColumns clears the error text, posts the chosen table name to
            // widgetactions.aspx with action getcolumns and parses the JSON reply. If Error is
            // set, it shows Emsg in the error span. Otherwise it rebuilds the column list with the
            // placeholder first and one option per name in Columns, then selects value when one is
            // given.
            __w.Write("\');\n        });\n\n        function SetWidgetColumns(tci, value) {\n            $(\'" +
                    "#drbox\' + tci + \' #columnnameError\' + tci).text(\'\');\n            $.post(\'");
                
                                __w.Write(LS.General.PathPrefix());
                                
            __w.Write("Widgets/widgetactions.aspx\', { action: \'getcolumns\', table: $(\'#drbox\' + tci + \' #t" +
                    "ablename\' + tci).val() }, function (data) {\n                data = JSON.parse(data);" +
                    "\n                if (data.Error) {\n                    $(\'#drbox\' + tci + \' #column" +
                    "nameError\' + tci).text(data.Emsg);\n                }\n                else {\n        " +
                    "            var options = \'<option value=\"\">None selected...</option>\';\n             " +
                    "       for (var i = 0; i < data.Columns.length; i++) {\n                        options += \'" +
                    "<option value=\"\' + data.Columns[i] + \'\">\' + data.Columns[i]+ \'</option>\';\n                " +
                    "    }\n                    $(\'#drbox\' + tci + \' #columnname\' + tci).html(options);\n     " +
                    "               if (value !== undefined) {\n                        $(\'#drbox\' + tci + \' #c" +
                    "olumnname\' + tci).val(value);\n                    }\n                }\n            })" +
                    ";\n        }\n    ");
                
                }
                
                
            __w.Write("\n</script>\n\n<style type=\"text/css\">\n    #drbox");
                
                __w.Write(TabControlID);
                
            __w.Write(" input[type=\"text\"], #drbox");
                
                __w.Write(TabControlID);
                
            __w.Write(" select {\n        width: 250px;\n    }\n    #numberWidgetData");
                
                __w.Write(TabControlID);
                
            // The value area's margin depends on the icon: 30px above and below with one, 35px
            // above and 30px below without.
            __w.Write(" {\n        margin: ");
                
                if (!String.IsNullOrEmpty(Viewmodel.Icon)) {
                
            __w.Write("30px 0px");
                
                
                 }
                else {
                    
            __w.Write("35px 0px 30px 0px");
                
                }
                
                
            __w.Write(";\n        width: 100%;\n    }\n    #numberWidgetData");
                
                __w.Write(TabControlID);
                
            __w.Write(" a {\n        color: #333333;\n        text-decoration: none;\n    }\n    #nu" +
                    "mberWidgetData");
                
                __w.Write(TabControlID);
                
            __w.Write(" a:hover {\n        color: #FF6600;\n    }\n    ");
                
                // With an icon, the spans float left beside the icon cell.
                if (!String.IsNullOrEmpty(Viewmodel.Icon)) {
                
            __w.Write("\n        #numberWidgetData");
                
                __w.Write(TabControlID);
                
            __w.Write(" span {\n            float: left;\n            margin-top: 10px;\n        }\n  " +
                    "  ");
                
                }
                
                
            __w.Write("\n    #numberWidgetData");
                
                __w.Write(TabControlID);
                
            __w.Write(" a.numberWidgetValue, #numberWidgetData");
                
                __w.Write(TabControlID);
                
            __w.Write(" span.numberWidgetValue {\n        font-size: 30px;\n    }\n    #numberWidgetD" +
                    "ata");
                
                __w.Write(TabControlID);
                
            __w.Write(" a.numberWidgetTitle, #numberWidgetData");
                
                __w.Write(TabControlID);
                
            __w.Write(" span.numberWidgetTitle {\n        font-size: 16px;\n    }\n    ");
                
                // Values below 1, such as 0 or 0.5, grey out images in the value area, so an empty
                // count shows a grey icon; a value of 1 or more keeps the colours.
                if (Viewmodel.NumberValue < 1.0) {
                
            __w.Write("\n        #numberWidgetData");
                
                __w.Write(TabControlID);
                
            __w.Write(" img {\n            filter: grayscale(100%);\n        }\n    ");
                
                }
                
                
            __w.Write("\n</style>\n\n");
                
            // Renders the form, which __BuildControlTree added as the page's first child.
            parameterContainer.Controls[0].RenderControl(__w);

            __w.Write("\n");
             
                                // The AutoRefresh(60) output comes last, after the form.
                                __w.Write(AutoRefresh(60));
                                
            __w.Write("\n");

        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        protected override void FrameworkInitialize() {
            // Base setup runs first, then the control tree, then the file dependencies;
            // ValidateInput makes later reads of request values check for markup-like input.
            base.FrameworkInitialize();
            this.@__BuildControlTree(this);
            this.AddWrappedFileDependencies(global::ASP.widgets_number_aspx.@__fileDependencies);
            this.Request.ValidateInput();
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        public override int GetTypeHashCode() {
            return -1063735372;
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        public override void ProcessRequest(System.Web.HttpContext context) {
            base.ProcessRequest(context);
        }
    }
}
