/*
 * Serves a bookmarks widget: a list of links, plus a hidden edit panel whose form holds one pair
 * of inputs per bookmark, a hidden row count and a save button. FrameworkInitialize builds the
 * control tree, with the page holding one form and the form holding the nrBookmarks field and then
 * the save button. Render delegates write the markup around these controls and insert them by
 * child index, so the order in which the builders add them fixes what each index means. Each
 * element of bookmarks supplies a title and a link. Client script adds rows by cloning a template
 * row, removes rows on click, and writes the row count into the hidden field.
 */
namespace ASP {
    using System.Web;
    using System.Web.Caching;
    using System.Web.DynamicData;
    using System.Web.HtmlControls;
    using System.Web.Profile;
    using System.Web.Security;
    using System.Web.SessionState;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;
    using System.Web.UI.WebControls.WebParts;
    using System.Xml.Linq;
    using System.Data.SqlClient;


    public class widgets_bookmarks_aspx : Controls_bookmarks, System.Web.IHttpHandler {
        /// <summary>
        /// Static, so it is shared by every instance; the first instance constructed sets it, and
        /// the dependency list is then built only once.
        /// </summary>
        private static bool __initialized;
        
        private static object __fileDependencies;
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public widgets_bookmarks_aspx() {
            this.AppRelativeVirtualPath = "~/Widgets/bookmarks.aspx";
            if ((ASP.widgets_bookmarks_aspx.__initialized == false)) {
                string[] fileDependencies = new string [] {
                        "~/Widgets/bookmarks.aspx",
                        "~/Widgets/bookmarks.aspx.cs"};
                // AppRelativeVirtualPath is assigned just above, before GetWrappedFileDependencies
                // is called with these app-relative paths.
                ASP.widgets_bookmarks_aspx.__fileDependencies = this.GetWrappedFileDependencies(fileDependencies);
                ASP.widgets_bookmarks_aspx.__initialized = true;
            }
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.HiddenField __BuildControlnrBookmarks() {
            System.Web.UI.WebControls.HiddenField @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.HiddenField();
            this.nrBookmarks = @__ctrl;
            @__ctrl.ID = "nrBookmarks";
            @__ctrl.EnableViewState = false;
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.Button __BuildControlsave() {
            System.Web.UI.WebControls.Button @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.Button();
            this.save = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.CssClass = "widgetssavebutton";
            @__ctrl.ID = "save";
            @__ctrl.EnableViewState = false;
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.HtmlControls.HtmlForm __BuildControlWidgetForm() {
            System.Web.UI.HtmlControls.HtmlForm @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlForm();
            this.WidgetForm = @__ctrl;
            @__ctrl.ID = "WidgetForm";
            @__ctrl.Target = "frmwidget";
            System.Web.UI.WebControls.HiddenField __ctrl1;
            __ctrl1 = this.__BuildControlnrBookmarks();
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(__ctrl1);
            System.Web.UI.WebControls.Button __ctrl2;
            __ctrl2 = this.__BuildControlsave();
            @__parser.AddParsedSubObject(__ctrl2);
            // With a render delegate set, the form's children appear only where __RenderWidgetForm
            // renders them explicitly.
            @__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.__RenderWidgetForm));
            return @__ctrl;
        }
        
        /// <summary>
        /// Writes a script that sets the text of the element WTitle plus TabControlID in the top
        /// window to the LS.Tr.Do result. It then writes the hidden edit panel with a header, a
        /// template row and one editable row per bookmark, and finally the hidden field and save
        /// button.
        /// </summary>
        private void __RenderWidgetForm(System.Web.UI.HtmlTextWriter __w, System.Web.UI.Control parameterContainer) {
            __w.Write("\n    <script type=\"text/javascript\">\n        $(document).ready(function () {\n            $('#WTitle");
            
#line 15 "bookmarks.aspx"
             __w.Write(TabControlID);

#line default
#line hidden
            __w.Write("\', window.top.document).text(\'");
            
#line 15 "bookmarks.aspx"
             __w.Write(LS.Tr.Do("Bookmarks", LS.Tr.TranslationEncoding.Html));

#line default
#line hidden
            __w.Write("');\n        });\n        \n    </script>\n    <div class=\"editpanel\" style=\"display: none;padding:4px;\">\n        <table width=\"100%\" id=\"bookmarktable");
            
#line 19 "bookmarks.aspx"
             __w.Write(TabControlID);

#line default
#line hidden
            __w.Write("\">\n            \n            <thead>\n                <tr>\n                    <th>");
            
#line 23 "bookmarks.aspx"
                   __w.Write(LS.Tr.Do("Name"));

#line default
#line hidden
            __w.Write("</th>\n                    <th>");
            
#line 24 "bookmarks.aspx"
                   __w.Write(LS.Tr.Do("Link"));

#line default
#line hidden
            // The template row's inputs have no name attribute, so browsers leave them out of the
            // form post. It is a template that the add handler clones and then names.
            __w.Write("</th>\n                    <th></th>\n                </tr>\n            </thead>\n            <tbody>\n                <tr class=\"dummy\">\n                    <td><input style=\"width: 100%\" class=\"title required\" id=\"title\" data-testid=\"input-title\"></input></td>\n                    <td><input style=\"width: 100%\" class=\"link required\"  id=\"link\"></input></td>\n                    <td><a href=\"#\" class=\"table-action-deletelink\"><img src=\"");
            
#line 31 "bookmarks.aspx"
                                                                          __w.Write(LS.General.PathPrefix());

#line default
#line hidden
            __w.Write("images/delete16.png\"></a></td>\n                </tr>\n                \n            ");
            
#line 34 "bookmarks.aspx"
                 
                    // Numbering starts at 1. Three bookmarks produce inputs title1 to title3 and
                    // link1 to link3. The client counter then starts at 3, because it counts the
                    // tbody rows minus the template row, so the next added row is named title4.
                    int i = 0;
                

#line default
#line hidden
            
#line 36 "bookmarks.aspx"
                     foreach (XElement el in bookmarks.Elements())
                    {
                        i++;

#line default
#line hidden
            __w.Write("\n                <tr>\n                    <td><input type=\"text\" style=\"width: 100%\" class=\"title required\" name=\"title");
            
#line 40 "bookmarks.aspx"
__w.Write(i);

#line default
#line hidden
            __w.Write("\" value=\"");
            
#line 40 "bookmarks.aspx"
                                                          // XElement.Element returns null when the child is
                                                          // absent, and reading Value then throws. Every
                                                          // bookmark element therefore needs both a title
                                                          // child and a link child. HtmlEncode escapes quotes,
                                                          // so the text stays inside the value attribute.
                                                          __w.Write(HttpUtility.HtmlEncode(el.Element("title").Value));

#line default
#line hidden
            __w.Write("\"></input></td>\n                    <td><input type=\"text\" style=\"width: 100%\" class=\"link required\" name=\"link");
            
#line 41 "bookmarks.aspx"
__w.Write(i);

#line default
#line hidden
            __w.Write("\" value=\"");
            
#line 41 "bookmarks.aspx"
                                                         __w.Write(HttpUtility.HtmlEncode(el.Element("link").Value));

#line default
#line hidden
            __w.Write("\"></input></td>\n                    <td><a href=\"#\" class=\"table-action-deletelink\"><img src=\"");
            
#line 42 "bookmarks.aspx"
__w.Write(LS.General.PathPrefix());

#line default
#line hidden
            __w.Write("images/delete16.png\"></a></td>\n                </tr>\n            ");
            
#line 44 "bookmarks.aspx"
                    }

#line default
#line hidden
            __w.Write("    \n            </tbody>\n        </table>\n        ");
            
#line 47 "bookmarks.aspx"
   // Controls[0] of the form is the nrBookmarks hidden field added in __BuildControlWidgetForm.
   parameterContainer.Controls[0].RenderControl(__w); 

#line default
#line hidden
            __w.Write("\n<br class=\"clear\" />\n<a href=\"#\" class=\"btn\" id=\"Addbookmark");
            
#line 48 "bookmarks.aspx"
                                              __w.Write(TabControlID);

#line default
#line hidden
            __w.Write("\"><img height=\"11\" width=\"11\" src=\"");
            
#line 48 "bookmarks.aspx"
                                                                                    __w.Write(LS.General.PathPrefix());

#line default
#line hidden
            __w.Write("images/plus.png\"> ");
            
#line 48 "bookmarks.aspx"
                                                                                                                        __w.Write(LS.Tr.Do("Add bookmark"));

#line default
#line hidden
            __w.Write("</a>&nbsp;");
            
#line 48 "bookmarks.aspx"
                                                                                                                                                       // Controls[1] of the form is the save button.
                                                                                                                                                       parameterContainer.Controls[1].RenderControl(__w);

#line default
#line hidden
            __w.Write("\n    </div>\n");
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void __BuildControlTree(widgets_bookmarks_aspx __ctrl) {
            
#line 5 "bookmarks.aspx"
__ctrl.ResponseEncoding = "utf-8";

#line default
#line hidden
            
#line 5 "bookmarks.aspx"
__ctrl.EnableViewState = false;

#line default
#line hidden
            
#line 5 "bookmarks.aspx"
__ctrl.EnableEventValidation = false;

#line default
#line hidden
            
#line 5 "bookmarks.aspx"
__ctrl.InitializeCulture();

#line default
#line hidden
            System.Web.UI.HtmlControls.HtmlForm __ctrl1;
            __ctrl1 = this.__BuildControlWidgetForm();
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(__ctrl));
            @__parser.AddParsedSubObject(__ctrl1);
            
#line 1 "bookmarks.aspx"
__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.__Render__control1));

#line default
#line hidden
        }
        
        /// <summary>
        /// Sends no-cache headers, renders the form, then writes the read-only link table and the
        /// script that drives the edit panel.
        /// </summary>
        private void __Render__control1(System.Web.UI.HtmlTextWriter __w, System.Web.UI.Control parameterContainer) {
            
#line 1 "bookmarks.aspx"
 
    Response.CacheControl = "no-cache";
    Response.AddHeader("Pragma", "no-cache");
    Response.Expires = -1;   

#line default
#line hidden
            
#line 1 "bookmarks.aspx"
 
    // Here Controls[0] is the page's WidgetForm, added in __BuildControlTree.
    parameterContainer.Controls[0].RenderControl(__w);
    

#line default
#line hidden
            __w.Write("\n    \n\n    <div id=\"bookmarks");
            
#line 25 "bookmarks.aspx"
                   __w.Write(TabControlID);

#line default
#line hidden
            __w.Write("\">\n      <table border=\"0\" cellspacing=\"0\" cellpadding=\"2\">\n          \n\n\n        \n");
            
#line 29 "bookmarks.aspx"
       
        // Each bookmark becomes a row whose link opens in a new browsing context. The href first
        // passes through BookmarkHref and then HtmlAttributeEncode; the title is HTML-encoded.
        foreach (XElement el in bookmarks.Elements())
        { 

#line default
#line hidden
            __w.Write("\n\n       <tr>\n          <td valign=\"top\"><img src=\"");
            
#line 34 "bookmarks.aspx"
                                   __w.Write(LS.General.PathPrefix());

#line default
#line hidden
            __w.Write("images/link_go.png\" width=\"16\" height=\"16\" /></td>\n          <td><a target=\"_blank\" href=\"");
            
#line 35 "bookmarks.aspx"
__w.Write(HttpUtility.HtmlAttributeEncode(BookmarkHref(el.Element("link").Value)));

#line default
#line hidden
            __w.Write("\">");
            
#line 35 "bookmarks.aspx"
                                                                       __w.Write(HttpUtility.HtmlEncode(el.Element("title").Value));

#line default
#line hidden
            __w.Write("</a></td>\n        </tr>\n                \n\n");
            
#line 38 "bookmarks.aspx"
}

#line default
#line hidden
            // Every script variable and element id is suffixed with TabControlID, so several
            // widget instances in one document keep separate counters and handlers.
            __w.Write("   \n\n      </table>\n    </div>\n\n<script type=\"text/javascript\">\n    var teller");
            
#line 44 "bookmarks.aspx"
            __w.Write(TabControlID);

#line default
#line hidden
            __w.Write(" = $(\"#bookmarktable");
            
#line 44 "bookmarks.aspx"
                                                              __w.Write(TabControlID);

#line default
#line hidden
            __w.Write(" tbody tr\").length - 1;\n\n   //ADD\n    $(\"#Addbookmark");
            
#line 46 "bookmarks.aspx"
            __w.Write(TabControlID);

#line default
#line hidden
            // Removing the handler before binding keeps re-rendered widgets from stacking
            // duplicate click handlers on the add button.
            __w.Write("\").off(\"click\");\n    $(\"#Addbookmark");
            
#line 47 "bookmarks.aspx"
                 __w.Write(TabControlID);

#line default
#line hidden
            // Increments teller, clones the template row, drops its dummy class, names its inputs
            // title and link plus the counter, appends it, and stores the counter in nrBookmarks.
            // Deleting a row never lowers teller. With three rows, deleting the second and adding
            // one leaves title1, title3 and title4 and a stored count of 4.
            __w.Write("\").on(\"click\", function (event) {\n        event.preventDefault();\n        var tabl" +
                    "e");
            
#line 49 "bookmarks.aspx"
           __w.Write(TabControlID);

#line default
#line hidden
            __w.Write(" = $(\"#bookmarktable");
            
#line 49 "bookmarks.aspx"
                                                   __w.Write(TabControlID);

#line default
#line hidden
            __w.Write(" tbody\");\n        \n        teller");
            
#line 51 "bookmarks.aspx"
__w.Write(TabControlID);

#line default
#line hidden
            __w.Write("++;\n\n        var newrow");
            
#line 53 "bookmarks.aspx"
          __w.Write(TabControlID);

#line default
#line hidden
            __w.Write(" = $(\"#bookmarktable");
            
#line 53 "bookmarks.aspx"
                                                 __w.Write(TabControlID);

#line default
#line hidden
            __w.Write(" tbody tr.dummy\").clone();\n        //adjust ids and classes\n        newrow");
            
#line 55 "bookmarks.aspx"
          __w.Write(TabControlID);

#line default
#line hidden
            __w.Write(".removeClass(\"dummy\");\n        $(\"input.title\", newrow");
            
#line 56 "bookmarks.aspx"
                                __w.Write(TabControlID);

#line default
#line hidden
            __w.Write(").attr(\"name\", \"title\" + teller");
            
#line 56 "bookmarks.aspx"
                                                         __w.Write(TabControlID);

#line default
#line hidden
            __w.Write(");\n        $(\"input.link\", newrow");
            
#line 57 "bookmarks.aspx"
                               __w.Write(TabControlID);

#line default
#line hidden
            __w.Write(").attr(\"name\", \"link\" + teller");
            
#line 57 "bookmarks.aspx"
                                                      __w.Write(TabControlID);

#line default
#line hidden
            __w.Write(");\n        \n\n        table");
            
#line 60 "bookmarks.aspx"
           __w.Write(TabControlID);

#line default
#line hidden
            __w.Write(".append(newrow");
            
#line 60 "bookmarks.aspx"
                                        __w.Write(TabControlID);

#line default
#line hidden
            __w.Write(");\n\n\n        //set #rows\n\n        $(this).closest(\"form\").find(\"#nrBookmarks\").attr(\"value\", teller");
            
#line 64 "bookmarks.aspx"
                                                                  __w.Write(TabControlID);

#line default
#line hidden
            __w.Write(");\n\n    });\n\n    //removerow\n\n    $(document).off(\"click\",\"#bookmarktable");
            
#line 69 "bookmarks.aspx"
                                __w.Write(TabControlID);

#line default
#line hidden
            // The delete handler is delegated on document, so it also covers rows added later; it
            // removes the row that contains the clicked link.
            __w.Write(" a.table-action-deletelink\");\n    $(document).on(\"click\",\"#bookmarktable");
            
#line 70 "bookmarks.aspx"
                                              __w.Write(TabControlID);

#line default
#line hidden
            __w.Write(" a.table-action-deletelink\", function (event) {\n        event.preventDefault(" +
                    ");\n\n\n        $(this).closest(\"tr\").remove();\n\n    });\n</script>");
        }
        
        /// <summary>
        /// Returns the trimmed link when it parses as an absolute URI with an http, https, ftp or
        /// mailto scheme, and returns "#" for any other absolute URI. A string that does not parse
        /// as absolute is also turned into "#" when a colon appears before any slash, backslash,
        /// question mark or hash. Otherwise the string is returned as relative: "docs/page" stays
        /// unchanged, "/path:x" is kept because the slash comes first, and "page?a=b:c" is kept
        /// because the question mark precedes the colon. A null link yields an empty string.
        /// </summary>
        private static string BookmarkHref(string link) {
            string value = (link ?? string.Empty).Trim();
            System.Uri uri;
            if (System.Uri.TryCreate(value, System.UriKind.Absolute, out uri)) {
                if (uri.Scheme == System.Uri.UriSchemeHttp || uri.Scheme == System.Uri.UriSchemeHttps
                    || uri.Scheme == System.Uri.UriSchemeFtp || uri.Scheme == System.Uri.UriSchemeMailto) {
                    return value;
                }
                return "#";
            }
            int colon = value.IndexOf(':');
            int delimiter = value.IndexOfAny(new char[] { '/', '\\', '?', '#' });
            if (colon >= 0 && (delimiter < 0 || colon < delimiter)) {
                return "#";
            }
            return value;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void FrameworkInitialize() {
            base.FrameworkInitialize();
            this.__BuildControlTree(this);
            this.AddWrappedFileDependencies(ASP.widgets_bookmarks_aspx.__fileDependencies);
            this.Request.ValidateInput();
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override int GetTypeHashCode() {
            return -2112721816;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override void ProcessRequest(System.Web.HttpContext context) {
            base.ProcessRequest(context);
        }
    }
}
