/*
 * Builds and renders an RSS feed widget: a hidden edit form with feed address, item count, refresh
 * interval, layout and save controls, followed by CSS and a jQuery script that fetches the feed
 * and draws it into a div. The constructor stores the page's file dependencies once in static
 * fields, and FrameworkInitialize then builds the control tree and attaches render delegates. The
 * render delegates write the markup and reach child controls by their position in the form.
 * Element ids, the timer key and the script's fetch function name all end in TabControlID, so
 * several widget instances can share one document. The server-side Layout value picks which
 * row-building branch goes into the script, and MyCount caps how many items are shown.
 */
namespace ASP {
    using System.Web;
    using System.Web.Caching;
    using System.Web.Profile;
    using System.Web.Security;
    using System.Web.SessionState;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;
    using System.Web.UI.WebControls.WebParts;
    
    
    /// <summary>
    /// Page class for ~/Widgets/RSS.aspx that inherits the Controls_RssReader base. The base's
    /// fields FeedUrl, FeedCount, refresh, layout, save and WidgetForm receive the control
    /// instances built here.
    /// </summary>
    [System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGlobalScopeAttribute()]
    public class widgets_rss_aspx : global::Controls_RssReader, System.Web.IHttpHandler {
        
        /// <summary>
        /// Static, so one value is shared by every instance in the application domain. It is set
        /// only after __fileDependencies has been assigned, so later instances skip the setup block
        /// and reuse that object.
        /// </summary>
        private static bool @__initialized;
        
        /// <summary>
        /// Holds the object returned by GetWrappedFileDependencies for the two page files.
        /// FrameworkInitialize hands it to AddWrappedFileDependencies on every request.
        /// </summary>
        private static object @__fileDependencies;
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public widgets_rss_aspx() {
            string[] dependencies;
            ((global::System.Web.UI.Page)(this)).AppRelativeVirtualPath = "~/Widgets/RSS.aspx";
            if ((global::ASP.widgets_rss_aspx.@__initialized == false)) {
                // Two entries: the page markup file and its code file, in that order.
                dependencies = new string[2];
                dependencies[0] = "~/Widgets/RSS.aspx";
                dependencies[1] = "~/Widgets/RSS.aspx.cs";
                global::ASP.widgets_rss_aspx.@__fileDependencies = this.GetWrappedFileDependencies(dependencies);
                global::ASP.widgets_rss_aspx.@__initialized = true;
            }
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.TextBox @__BuildControlFeedUrl() {
            System.Web.UI.WebControls.TextBox @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.TextBox();
            this.FeedUrl = @__ctrl;
            // The theme skin is applied before ID and the other properties. Any value assigned on
            // the following lines therefore replaces whatever the skin set.
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "FeedUrl";
            @__ctrl.MaxLength = 1024;
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("style", "width:100%;");
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.ListItem @__BuildControl__control3() {
            System.Web.UI.WebControls.ListItem @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.ListItem();
            @__ctrl.Text = "1";
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.ListItem @__BuildControl__control4() {
            System.Web.UI.WebControls.ListItem @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.ListItem();
            @__ctrl.Text = "2";
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.ListItem @__BuildControl__control5() {
            System.Web.UI.WebControls.ListItem @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.ListItem();
            @__ctrl.Text = "3";
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.ListItem @__BuildControl__control6() {
            System.Web.UI.WebControls.ListItem @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.ListItem();
            @__ctrl.Text = "4";
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.ListItem @__BuildControl__control7() {
            System.Web.UI.WebControls.ListItem @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.ListItem();
            @__ctrl.Text = "5";
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.ListItem @__BuildControl__control8() {
            System.Web.UI.WebControls.ListItem @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.ListItem();
            @__ctrl.Text = "6";
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.ListItem @__BuildControl__control9() {
            System.Web.UI.WebControls.ListItem @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.ListItem();
            @__ctrl.Text = "7";
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.ListItem @__BuildControl__control10() {
            System.Web.UI.WebControls.ListItem @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.ListItem();
            @__ctrl.Text = "8";
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.ListItem @__BuildControl__control11() {
            System.Web.UI.WebControls.ListItem @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.ListItem();
            @__ctrl.Text = "9";
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.ListItem @__BuildControl__control12() {
            System.Web.UI.WebControls.ListItem @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.ListItem();
            // Tenth option. Like the other options it has Text only, so its posted value is "10".
            @__ctrl.Text = "10";
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.ListItem @__BuildControl__control13() {
            System.Web.UI.WebControls.ListItem @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.ListItem();
            @__ctrl.Text = "11";
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.ListItem @__BuildControl__control14() {
            System.Web.UI.WebControls.ListItem @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.ListItem();
            @__ctrl.Text = "12";
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.ListItem @__BuildControl__control15() {
            System.Web.UI.WebControls.ListItem @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.ListItem();
            @__ctrl.Text = "13";
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.ListItem @__BuildControl__control16() {
            System.Web.UI.WebControls.ListItem @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.ListItem();
            @__ctrl.Text = "14";
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.ListItem @__BuildControl__control17() {
            System.Web.UI.WebControls.ListItem @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.ListItem();
            @__ctrl.Text = "15";
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.ListItem @__BuildControl__control18() {
            System.Web.UI.WebControls.ListItem @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.ListItem();
            @__ctrl.Text = "16";
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.ListItem @__BuildControl__control19() {
            System.Web.UI.WebControls.ListItem @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.ListItem();
            @__ctrl.Text = "17";
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.ListItem @__BuildControl__control20() {
            System.Web.UI.WebControls.ListItem @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.ListItem();
            @__ctrl.Text = "18";
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.ListItem @__BuildControl__control21() {
            System.Web.UI.WebControls.ListItem @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.ListItem();
            @__ctrl.Text = "19";
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.ListItem @__BuildControl__control22() {
            System.Web.UI.WebControls.ListItem @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.ListItem();
            @__ctrl.Text = "20";
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControl__control2(System.Web.UI.WebControls.ListItemCollection @__ctrl) {
            System.Web.UI.WebControls.ListItem @__ctrl1;
            @__ctrl1 = this.@__BuildControl__control3();
            @__ctrl.Add(@__ctrl1);
            System.Web.UI.WebControls.ListItem @__ctrl2;
            @__ctrl2 = this.@__BuildControl__control4();
            @__ctrl.Add(@__ctrl2);
            System.Web.UI.WebControls.ListItem @__ctrl3;
            @__ctrl3 = this.@__BuildControl__control5();
            @__ctrl.Add(@__ctrl3);
            System.Web.UI.WebControls.ListItem @__ctrl4;
            @__ctrl4 = this.@__BuildControl__control6();
            @__ctrl.Add(@__ctrl4);
            System.Web.UI.WebControls.ListItem @__ctrl5;
            @__ctrl5 = this.@__BuildControl__control7();
            @__ctrl.Add(@__ctrl5);
            System.Web.UI.WebControls.ListItem @__ctrl6;
            @__ctrl6 = this.@__BuildControl__control8();
            @__ctrl.Add(@__ctrl6);
            System.Web.UI.WebControls.ListItem @__ctrl7;
            @__ctrl7 = this.@__BuildControl__control9();
            @__ctrl.Add(@__ctrl7);
            System.Web.UI.WebControls.ListItem @__ctrl8;
            @__ctrl8 = this.@__BuildControl__control10();
            @__ctrl.Add(@__ctrl8);
            System.Web.UI.WebControls.ListItem @__ctrl9;
            @__ctrl9 = this.@__BuildControl__control11();
            @__ctrl.Add(@__ctrl9);
            System.Web.UI.WebControls.ListItem @__ctrl10;
            @__ctrl10 = this.@__BuildControl__control12();
            @__ctrl.Add(@__ctrl10);
            System.Web.UI.WebControls.ListItem @__ctrl11;
            @__ctrl11 = this.@__BuildControl__control13();
            @__ctrl.Add(@__ctrl11);
            System.Web.UI.WebControls.ListItem @__ctrl12;
            @__ctrl12 = this.@__BuildControl__control14();
            @__ctrl.Add(@__ctrl12);
            System.Web.UI.WebControls.ListItem @__ctrl13;
            @__ctrl13 = this.@__BuildControl__control15();
            @__ctrl.Add(@__ctrl13);
            System.Web.UI.WebControls.ListItem @__ctrl14;
            @__ctrl14 = this.@__BuildControl__control16();
            @__ctrl.Add(@__ctrl14);
            System.Web.UI.WebControls.ListItem @__ctrl15;
            @__ctrl15 = this.@__BuildControl__control17();
            @__ctrl.Add(@__ctrl15);
            System.Web.UI.WebControls.ListItem @__ctrl16;
            @__ctrl16 = this.@__BuildControl__control18();
            @__ctrl.Add(@__ctrl16);
            System.Web.UI.WebControls.ListItem @__ctrl17;
            @__ctrl17 = this.@__BuildControl__control19();
            @__ctrl.Add(@__ctrl17);
            System.Web.UI.WebControls.ListItem @__ctrl18;
            @__ctrl18 = this.@__BuildControl__control20();
            @__ctrl.Add(@__ctrl18);
            System.Web.UI.WebControls.ListItem @__ctrl19;
            @__ctrl19 = this.@__BuildControl__control21();
            @__ctrl.Add(@__ctrl19);
            System.Web.UI.WebControls.ListItem @__ctrl20;
            @__ctrl20 = this.@__BuildControl__control22();
            @__ctrl.Add(@__ctrl20);
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.DropDownList @__BuildControlFeedCount() {
            System.Web.UI.WebControls.DropDownList @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.DropDownList();
            this.FeedCount = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "FeedCount";
            this.@__BuildControl__control2(@__ctrl.Items);
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.TextBox @__BuildControlrefresh() {
            System.Web.UI.WebControls.TextBox @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.TextBox();
            this.refresh = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "refresh";
            // Both class names are emitted on the input element as-is. Width is fixed at 25 pixels
            // through the literal style attribute.
            @__ctrl.CssClass = "number required";
            @__ctrl.MaxLength = 1024;
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("style", "width: 25px;");
            // View state is switched off for this box alone. The page as a whole also disables
            // view state in __BuildControlTree.
            @__ctrl.ViewStateMode = System.Web.UI.ViewStateMode.Disabled;
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.DropDownList @__BuildControllayout() {
            System.Web.UI.WebControls.DropDownList @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.DropDownList();
            this.layout = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "layout";
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.Button @__BuildControlsave() {
            System.Web.UI.WebControls.Button @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.Button();
            this.save = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.CssClass = "widgetssavebutton";
            @__ctrl.ID = "save";
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.HtmlControls.HtmlForm @__BuildControlWidgetForm() {
            System.Web.UI.HtmlControls.HtmlForm @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlForm();
            this.WidgetForm = @__ctrl;
            @__ctrl.ID = "WidgetForm";
            @__ctrl.Target = "frmwidget";
            System.Web.UI.WebControls.TextBox @__ctrl1;
            global::System.Web.UI.IParserAccessor @__parser = ((global::System.Web.UI.IParserAccessor)(@__ctrl));
            @__ctrl1 = this.@__BuildControlFeedUrl();
            @__parser.AddParsedSubObject(@__ctrl1);
            System.Web.UI.WebControls.DropDownList @__ctrl2;
            @__ctrl2 = this.@__BuildControlFeedCount();
            @__parser.AddParsedSubObject(@__ctrl2);
            System.Web.UI.WebControls.TextBox @__ctrl3;
            @__ctrl3 = this.@__BuildControlrefresh();
            @__parser.AddParsedSubObject(@__ctrl3);
            System.Web.UI.WebControls.DropDownList @__ctrl4;
            @__ctrl4 = this.@__BuildControllayout();
            @__parser.AddParsedSubObject(@__ctrl4);
            System.Web.UI.WebControls.Button @__ctrl5;
            @__ctrl5 = this.@__BuildControlsave();
            @__parser.AddParsedSubObject(@__ctrl5);
            // Once a render delegate is set, the children appear only where __RenderWidgetForm
            // calls RenderControl on them, placed between its literal markup.
            @__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.@__RenderWidgetForm));
            return @__ctrl;
        }
        
        /// <summary>
        /// Writes the form body. First comes a hidden editpanel table: each row has a label from
        /// LS.Tr.Do plus one child control picked by index. After the table comes the empty RSSfeed
        /// div that the script fills. The script finds the edit panel as the div's previous
        /// sibling, so the two divs must stay adjacent and in this order.
        /// </summary>
        private void @__RenderWidgetForm(System.Web.UI.HtmlTextWriter @__w, System.Web.UI.Control parameterContainer) {
            @__w.Write("\n<div class=\"dragbox-content\">\n    <div class=\"editpanel\" style=\"display: none\"><table " +
                    "border=\"0\" cellspacing=\"2\" cellpadding=\"2\" width=\"100%\">\n  <tr>\n    <td width=\"7" +
                    "0\">");
            // The label text is whatever LS.Tr.Do returns for the key "Url", written without
            // further encoding.
            @__w.Write(LS.Tr.Do("Url", LS.Tr.TranslationEncoding.Unknown));
            @__w.Write(":</td>\n    <td>");
            // Index 0 is FeedUrl, which was added first in __BuildControlWidgetForm.
            parameterContainer.Controls[0].RenderControl(@__w);
            @__w.Write("</td>\n  </tr>\n  <tr>\n    <td>");
            @__w.Write(LS.Tr.Do("Show", LS.Tr.TranslationEncoding.Unknown));
            @__w.Write(":</td>\n    <td>");
            // Index 1 is the FeedCount drop-down.
            parameterContainer.Controls[1].RenderControl(@__w);
            @__w.Write("</td>\n    <td></td>\n  </tr>\n  <tr>\n      <td>");
            @__w.Write(LS.Tr.Do("Refresh", LS.Tr.TranslationEncoding.Unknown));
            @__w.Write(":</td>\n      <td>");
            // Index 2 is the refresh box. The "seconds" label written after it matches the script,
            // which multiplies the entered value by 1000.
            parameterContainer.Controls[2].RenderControl(@__w);
            @__w.Write(" ");
            @__w.Write(LS.Tr.Do("seconds", LS.Tr.TranslationEncoding.Unknown));
            @__w.Write("</td>\n      <td></td>\n  </tr>\n  <tr>\n    <td>");
            @__w.Write(LS.Tr.Do("Layout", LS.Tr.TranslationEncoding.Unknown));
            @__w.Write(":</td>\n    <td> ");
            // Index 3 is the layout drop-down.
            parameterContainer.Controls[3].RenderControl(@__w);
            @__w.Write("</td>\n        <td></td>\n  </tr>\n  <tr>\n    <td>&nbsp;</td>\n    <td>");
            // Index 4 is the save button, placed in its own row under an empty label cell.
            parameterContainer.Controls[4].RenderControl(@__w);
            @__w.Write("</td>\n    <td></td>\n  </tr>\n    </table>\n\n     \n    </div>\n    <div i" +
                    "d=\"RSSfeed");
            @__w.Write(this.TabControlID);
            @__w.Write("\">\n    </div>\n</div>\n");
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControlTree(global::ASP.widgets_rss_aspx @__ctrl) {
            @__ctrl.ResponseEncoding = "utf-8";
            @__ctrl.EnableViewState = false;
            @__ctrl.EnableEventValidation = false;
            this.InitializeCulture();
            System.Web.UI.HtmlControls.HtmlForm @__ctrl1;
            global::System.Web.UI.IParserAccessor @__parser = ((global::System.Web.UI.IParserAccessor)(@__ctrl));
            @__ctrl1 = this.@__BuildControlWidgetForm();
            @__parser.AddParsedSubObject(@__ctrl1);
            // From here on the page renders through __Render__control1 instead of the default
            // child rendering.
            @__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.@__Render__control1));
        }
        
        /// <summary>
        /// Writes the page output: cache headers, then the form, then per-instance CSS, then the
        /// script. The script loads the feed immediately, reloads it on a timer, wires up the
        /// feed-search button, and defines Getdata.
        /// </summary>
        private void @__Render__control1(System.Web.UI.HtmlTextWriter @__w, System.Web.UI.Control parameterContainer) {
            // The headers are set before anything is written, so they can still be sent. Expires
            // of -1 minute marks the response as already expired.
            this.Response.CacheControl = "no-cache";
            this.Response.AddHeader("Pragma", "no-cache");
            this.Response.Expires = -1;
            parameterContainer.Controls[0].RenderControl(@__w);
            // Rules that start with #searchfeed carry the TabControlID suffix, so each widget
            // instance styles only its own search button.
            @__w.Write("\n<style type=\"text/css\">\n    \n  .secrsstable td{  \n    overflow: hidde" +
                    "n;\n    padding: 2px 5px;\n    text-overflow: ellipsis;\n  \n    }\n    .secrsstab" +
                    "le{\n    table-layout:fixed;\n\tborder-collapse: collapse;\n\tfont-size:14px;line-heigh" +
                    "t:16px;\n    }\n        .secrsstable table{\n            table-layout:fixed;\n  " +
                    "          width: 100%;\n    }\n    \n    .secfeeddate {\n        color: grey;\n " +
                    "       font-size: 10px;\n        float: right;\n    }\n\n\n#searchfeed");
            @__w.Write(this.TabControlID);
            @__w.Write(" {\n    background: url(\"");
            // Image paths are built by prefixing the value of LS.General.PathPrefix(), for example
            // the search icon used as the button background.
            @__w.Write(LS.General.PathPrefix());
            @__w.Write("images/search.png\") no-repeat scroll 0px 3px #F5F5F5;\n    border-color: #CCCCCC #CCC" +
                    "CCC #BBBBBB;\n    border-radius: 4px 4px 4px 4px;\n    border-style: solid;\n    bor" +
                    "der-width: 1px;\n    box-shadow: 0 1px 0 rgba(255, 255, 255, 0.2) inset, 0 1px 2px rgba(" +
                    "0, 0, 0, 0.05);\n    color: #0084B4;\n    cursor: pointer;\n    display: inline-block;" +
                    "\n    font-size: 12px;\n    line-height: 14px;\n    margin-bottom: 0;\n    outline:" +
                    " medium none !important;\n    padding: 4px 8px 4px 20px;\n    position: relative;\n" +
                    "    text-align: center;\n    text-shadow: 0 1px 1px rgba(255, 255, 255, 0.75);\n    vert" +
                    "ical-align: middle;\n}\n#searchfeed");
            @__w.Write(this.TabControlID);
            @__w.Write(":hover {\n\n    color: black;\n    text-decoration: none;\n}\n    \n</style>\n\n " +
                    " <script type=\"text/javascript\">      \n\n   $(document).ready(function () {\n      Get" +
                    "data");
            @__w.Write(this.TabControlID);
            // The period is read from the edit panel as seconds times 1000 and raised to at least
            // 1000 ms. For example, "30" gives 30000, and an empty box gives 0, which is raised to
            // 1000.
            @__w.Write("();\n\n      var refresh = $(\"#RSSfeed");
            @__w.Write(this.TabControlID);
            @__w.Write("\").prev().find(\"#refresh\").val() * 1000;\n       if(refresh < 1000) refresh = 1000;" +
                    "//min 1 sec\n        clearInterval(window.WidgetIntervals[\"");
            @__w.Write(this.TabControlID);
            @__w.Write("\"]);\n        window.WidgetIntervals[\"");
            @__w.Write(this.TabControlID);
            @__w.Write("\"] = setInterval(Getdata");
            @__w.Write(this.TabControlID);
            @__w.Write(", refresh);\n      \n\n\n      //SEARCHFEED\n      //https://ajax.googleapis.co" +
                    "m/ajax/services/feed/find?v=1.0&q=TEST\n      $(\"#searchfeed");
            @__w.Write(this.TabControlID);
            // The old click handler is removed before the new one is bound, so repeated renders
            // leave exactly one handler on the search button.
            @__w.Write("\").off(\"click\");\n      $(\"#searchfeed");
            @__w.Write(this.TabControlID);
            // The search term is read from the FeedUrl box under the element with id drbox plus
            // TabControlID, and then trimmed.
            @__w.Write("\").on(\"click\", function(event) {\n            event.preventDefault();\n          var" +
                    " s = $.trim($(\"#drbox");
            @__w.Write(this.TabControlID);
            @__w.Write(" #FeedUrl\").val());\n          //trim if nes\n\n\n          if(s.indexOf(\"http:/" +
                    "/\") != -1) s = \"\";\n          s = encodeURI(s);\n\n          StandardDialog(\"");
            @__w.Write(LS.General.PathPrefix());
            // The dialog result must be a JSON string. When its Error field is falsy, the feed
            // address is taken from the first cell of AddedRows[0], written into FeedUrl, and the
            // save button is clicked, which submits the new address.
            @__w.Write("Widgets/RSS_search.aspx?s=\"+s, \"Select RSS feed\", function(data) {\n              \n  " +
                    "          var json = $.parseJSON(data);\n              \n            if(!json.Err" +
                    "or) {\n                  var feed = json.AddedRows[0][0];\n\n                  $" +
                    "(\"#drbox");
            @__w.Write(this.TabControlID);
            @__w.Write(" #FeedUrl\").val(feed);\n                $(\"#drbox");
            @__w.Write(this.TabControlID);
            @__w.Write(" .widgetssavebutton\").trigger(\"click\");\n              }\n          });\n      });\n" +
                    "  });\n\n   function Getdata");
            @__w.Write(this.TabControlID);
            // Getdata disables jQuery's GET caching and then requests widgetactions.aspx with
            // action readRSSFeed.
            @__w.Write("() {\n       $.ajaxSetup({ cache: false });\n       $.get(\"");
            @__w.Write(LS.General.PathPrefix());
            @__w.Write("Widgets/widgetactions.aspx?action=readRSSFeed&url=");
            // The feed address is URL-encoded on the server and fixed into the script text. A new
            // address is only picked up once the widget is rendered again; timer reloads keep
            // requesting the old one.
            @__w.Write(System.Web.HttpUtility.UrlEncode(this.State.Element("feedurl").Value));
            @__w.Write("\",\n           function(data) {\n               var feed = JSON.parse(data);\n    " +
                    "           var feedLength = feed.Items.length;\n               $(\"#RSSfeed");
            @__w.Write(this.TabControlID);
            // The target div is emptied first, then exactly one branch fills it: the error text
            // with hints, a "no items" message, or the item table.
            @__w.Write("\").empty();\n               if (feed.Error) {\n                    $(\"#RSSfeed");
            @__w.Write(this.TabControlID);
            @__w.Write("\")\n                        .append(\n                            \'<span style" +
                    "=\"color:Red;\">\'+feed.Emsg+\'<br/><br/>The error may be caused by one of the following" +
                    ":<br/>- No Internet access.<br/>- Internet access through a proxy server.<br/>- TLS 1." +
                    "2 not enabled.</span>\');\n               }\n               else if (feedLength == 0" +
                    ") {\n                   $(\"#RSSfeed");
            @__w.Write(this.TabControlID);
            @__w.Write("\")\n                       .append(\n                           \'<span style=\"" +
                    "color:Red;\">");
            // JavaScriptStringEncode is needed because the text lands inside a single-quoted
            // JavaScript string literal.
            @__w.Write(System.Web.HttpUtility.JavaScriptStringEncode(LS.Tr.Do("There was an error loading th" +
                    "is feed", LS.Tr.TranslationEncoding.Unknown)));
            @__w.Write(".</span>\');\n               } \n               else {\n                   if (f" +
                    "eedLength > ");
            // MyCount is written as a number literal that caps the rows. A feed of 25 items with
            // MyCount 10 shows 10 rows.
            @__w.Write(this.MyCount);
            @__w.Write(") {\n                       feedLength = ");
            @__w.Write(this.MyCount);
            @__w.Write(";\n                   }\n                   var widgetTitle = htmlDecode(feed" +
                    ".Title);\n                   $(\'#WTitle");
            @__w.Write(this.TabControlID);
            // The element with id WTitle plus TabControlID gets the decoded feed title and the row
            // count. Continuing the example, that is " Title (10)".
            @__w.Write("\').text(\" \" + widgetTitle + \" (\" + feedLength + \")\");\n\n                  " +
                    " var html = \"<table class=\'secrsstable\' border=\'0\' cellspacing=\'0\' cellpadding=\'2\'" +
                    " width=\'100%\'>\";\n                   for (var i = 0; i < feedLength; i++) {\n     " +
                    "                  var entry = feed.Items[i];\n                       var title = " +
                    "escapeHtml(entry.Title);\n                       var link = escapeHtml(entry.Url);" +
                    "\n\n                       ");
 // Layout is tested on the server, so only the matching branch's row code goes into the script.
 // For any other value, such as "" or "6", the loop body is empty and the div receives an empty
 // table.
 if (Layout == "1") { 
            // Layout "1" strips the description to plain text by parsing it in a detached div and
            // reading textContent. The text is HTML-escaped and used both as the link tooltip and
            // as a line under the link.
            @__w.Write("\n                       //STRIP HTML + ADDS (keep only text)\n                  " +
                    "     var divv = document.createElement(\"div\");\n                       divv.inner" +
                    "HTML = entry.Description;\n                       var text = escapeHtml(divv.textCon" +
                    "tent || divv.innerText || \"\");\n\n                       //continue\n               " +
                    "        html += \"<tr class=\'stippel\'>\";\n                       html +=\n         " +
                    "                  \"<td width=\'7\' valign=\'top\'><img src=\'");
            @__w.Write(LS.General.PathPrefix());
            @__w.Write("images/show.gif\' width=\'7\' height=\'7\' vspace=\'2\' /></td>\";\n                " +
                    "       html += \"<td><a target=\'_blank\' href=\'\" +\n                           li" +
                    "nk +\n                           \"\' title=\'\" +\n                           tex" +
                    "t +\n                           \"\'>\" +\n                           title +\n " +
                    "                          \"</a><br /><div title=\'\" +\n                           te" +
                    "xt +\n                           \"\'>\" +\n                           text +\n   " +
                    "                        \"</div></td>\";\n                       html += \"</tr>\";\n    " +
                    "                \n                      \n                       ");
 } else if (Layout == "2") { 
            // Layout "2" shows only the linked title. The stripped description text appears only
            // as the link's tooltip.
            @__w.Write(" //TITLES ONLY\n                       //STRIP HTML\n                       di" +
                    "vv = document.createElement(\"div\");\n                       divv.innerHTML = entry." +
                    "Description;\n                       var text = escapeHtml(divv.textContent || divv" +
                    ".innerText || \"\");\n                       //continue\n                       html += " +
                    "\"<tr class=\'stippel\'>\";\n                       html +=\n                           \"<td " +
                    "width=\'7\' valign=\'top\'><img src=\'");
            @__w.Write(LS.General.PathPrefix());
            @__w.Write("images/show.gif\' width=\'7\' height=\'7\' vspace=\'2\' /></td>\";\n                  " +
                    "     html += \"<td><a target=\'_blank\' href=\'\" + link + \"\' title=\'\" + text + \"\'>\" + title + \"</" +
                    "a></td>\";\n                       html += \"</tr>\";\n                       ");
 } else if (Layout == "3") { 
            // Layout "3" shows the linked title, the stripped text, and PublishDate in a
            // secfeeddate span, which the CSS above floats to the right in small grey type.
            @__w.Write(" //FULL HTML\n                       var divv = document.createElement(\"div\");" +
                    "\n                       divv.innerHTML = entry.Description;\n                     " +
                    "  var text = escapeHtml(divv.textContent || divv.innerText || \"\");\n               " +
                    "        html += \"<tr class=\'stippel\'>\";\n                       html +=\n              " +
                    "             \"<td width=\'7\' valign=\'top\'><img src=\'");
            @__w.Write(LS.General.PathPrefix());
            @__w.Write("images/show.gif\' width=\'7\' height=\'7\' vspace=\'2\' /></td>\";\n                  " +
                    "     html += \"<td><a target=\'_blank\' href=\'\" +\n                           li" +
                    "nk +\n                           \"\'>\" +\n                           title +\n " +
                    "                          \"</a><div title=\'\" +\n                           te" +
                    "xt +\n                           \"\'> \" +\n                           text +\n  " +
                    "                         \"</div><span class=\'secfeeddate\'>\" +\n                    " +
                    "       entry.PublishDate +\n                           \"</span></td>\";\n            " +
                    "           html += \"</tr>\";\t\n             \n                       ");
 } else if (Layout == "4") { 
            // Layout "4" parses the description and keeps only its first img element. It writes
            // one centred image row, or a "No image found..." row when the description has no
            // image.
            @__w.Write(" //First image only\n                               //STRIP HTML\n               " +
                    "                divv = document.createElement(\"div\");\n                               " +
                    "divv.innerHTML = entry.Description;\n                               var imm = $(di" +
                    "vv).find(\"img:first\");\n                               //continue?\n                 " +
                    "              if (imm.length == 1) {\n                                   html += \"" +
                    "<tr>\";\n                                   html += \"<td colspan=\'2\' style=\'text-align:c" +
                    "enter;\'><img src=\'\" +\n                                       imm.attr(\"src\") +" +
                    "\n                                       \"\' /></td>\";\n                               " +
                    "    html += \"</tr>\";\n                               } \n                            " +
                    "   else {\n                                   //NO IMAGE FOUND\n                   " +
                    "                html += \"<tr class=\'stippel\'>\";\n                                   " +
                    "html += \"<td colspan=\'2\'><span class=\'error\'>No image found...</span></td>\";\n        " +
                    "                           html += \"</tr>\";\n                               }\n      " +
                    "                 ");
 } else if (Layout == "5") { 
            // Layout "5" inserts the description as HTML without a title or date. The stripped
            // text is kept as the cell's tooltip.
            @__w.Write(" //FULL HTML no titles and date\n                       var divv = document.cre" +
                    "ateElement(\"div\");\n                       divv.innerHTML = entry.Description;\n   " +
                    "                    var text = escapeHtml(divv.textContent || divv.innerText || \"" +
                    "\");\n                       html += \"<tr class=\'stippel\'>\";\n                       h" +
                    "tml += \"<td colspan=\'2\'><div title=\'\" + text + \"\'> \" + entry.Description + \"</div></t" +
                    "d>\";\n                       html += \"</tr>\";\t\n             \n                       ");
 } 
            // The loop and the table are closed, and the finished markup replaces the contents of
            // the feed div in a single html() call.
            @__w.Write("\n                   }\n                   html += \"</table>\";\n               " +
                    "    $(\"#RSSfeed");
            @__w.Write(this.TabControlID);
            @__w.Write("\").html(html);\n               }\n           });\n   }\n  </script>  \n");
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void FrameworkInitialize() {
            base.FrameworkInitialize();
            this.@__BuildControlTree(this);
            this.AddWrappedFileDependencies(global::ASP.widgets_rss_aspx.@__fileDependencies);
            this.Request.ValidateInput();
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override int GetTypeHashCode() {
            return -1720137622;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override void ProcessRequest(System.Web.HttpContext context) {
            base.ProcessRequest(context);
        }
    }
}
