/*
 * Renders a dialog for looking up a feed URL and picking one of its items, backed by
 * Widgets_RSS_search. On the first request the page writes styles, a script and then the form. The
 * form holds a hidden selectedrss field, a text box prefilled from the s parameter, a Search link
 * and an empty results table. The script fetches the typed URL through a remote JSON query
 * service, fills the table with one row per feed item and copies the clicked row's id into
 * selectedrss. On postback nothing is rendered here; the code-behind writes a JSON reply instead.
 */
namespace ASP {
    using System.Web;
    using System.Web.Caching;
    using System.Web.DynamicData;
    using System.Web.Profile;
    using System.Web.Security;
    using System.Web.SessionState;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;
    using System.Web.UI.WebControls.WebParts;
    
    
    public class widgets_rss_search_aspx : global::Widgets_RSS_search, System.Web.IHttpHandler {
        
        /// <summary>
        /// Set by the first constructor run so the dependency list is built once and shared through
        /// __fileDependencies.
        /// </summary>
        private static bool @__initialized;
        
        private static object @__fileDependencies;
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public widgets_rss_search_aspx() {
            this.AppRelativeVirtualPath = "~/Widgets/RSS_search.aspx";
            if ((global::ASP.widgets_rss_search_aspx.@__initialized == false)) {
                string[] dependencies;
                dependencies = new string[2];
                dependencies[0] = "~/Widgets/RSS_search.aspx";
                dependencies[1] = "~/Widgets/RSS_search.aspx.cs";
                global::ASP.widgets_rss_search_aspx.@__fileDependencies = this.GetWrappedFileDependencies(dependencies);
                global::ASP.widgets_rss_search_aspx.@__initialized = true;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.HtmlControls.HtmlForm @__BuildControlfrmrsssearch() {
            
            System.Web.UI.HtmlControls.HtmlForm @__ctrl;
            
            @__ctrl = new System.Web.UI.HtmlControls.HtmlForm();
            
            this.frmrsssearch = @__ctrl;
            
            @__ctrl.ID = "frmrsssearch";
            
            @__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.@__Renderfrmrsssearch));
            
            return @__ctrl;
        }
        
        /// <summary>
        /// selectedrss is the field the postback reads. The search box is prefilled with the
        /// HTML-encoded s value, so a missing s leaves it empty.
        /// </summary>
        private void @__Renderfrmrsssearch(System.Web.UI.HtmlTextWriter @__w, System.Web.UI.Control parameterContainer) {
            
            @__w.Write("\n    <input type=\"hidden\" id=\"selectedrss\" name=\"selectedrss\"/>\n    <table cellspacing=\"0\" cellpadding=\"0\" style=\"margin-top: 5px;\">\n        <tr>\n            <td><input id=\"rsssearchtext\" name=\"rsssearchtext\" type=\"text\" value=\"");
            
            @__w.Write(HttpUtility.HtmlEncode(Request["s"]));
            
            @__w.Write("\" /></td>\n            <td><a href=\"#\" id=\"rsssearch\">Search</a></td>\n        </tr>\n        <tr>\n            <td></td>\n            <td></td>\n        </tr>\n    </table>\n    <table cellspacing=\"0\" cellpadding=\"0\" id=\"rsssearchresults\">\n    </table>\n");
            
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControlTree(widgets_rss_search_aspx @__ctrl) {
            @__ctrl.ResponseEncoding = "utf-8";
            @__ctrl.EnableViewState = false;
            @__ctrl.EnableEventValidation = false;
            this.InitializeCulture();
            System.Web.UI.HtmlControls.HtmlForm @__ctrl1;
            @__ctrl1 = this.@__BuildControlfrmrsssearch();
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(@__ctrl1);
            @__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.@__Render__control1));
        }

        /// <summary>
        /// Everything is inside the IsPostBack check, so a postback renders no markup and only the
        /// JSON written by Page_Load is sent.
        /// </summary>
        private void @__Render__control1(System.Web.UI.HtmlTextWriter @__w, System.Web.UI.Control parameterContainer) {
            
if (!IsPostBack) {
            // selectedrow highlights the chosen result row and its link in the system highlight
            // colours.
            @__w.Write("\n<style type=\"text/css\">\n    .rsssearchlink {\n        font-size: 10px;\n        color: #0084B4 !important;\n        max-width: 400px;\n        overflow: hidden;\n        display: inline-block;\n        text-overflow: ellipsis;\n    }\n    #rsssearchresults \n    {\n        margin-top: 10px;\n        height: 400px;\n        width: 450px;\n    }\n    #rsssearchresults tr\n    {\n        cursor: pointer;         \n    }\n     #rsssearchresults tr td {\n         padding-left: 3px;\n         padding-top: 3px;\n     }\n    .selectedrow {\n    background-color: highlight;\n    color: highlighttext;\n}\n    .selectedrow a {\n    background-color: highlight;\n    color: highlighttext !important;\n}\n#rsssearchtext {\n    width: 350px;\n    margin-left: 10px;\n    margin-right: 10px;\n    \n}\n#DialogLoader {\n    padding: 0px;\n}\n#rsssearch {\n    background: url(\"");
            
        @__w.Write(LS.General.PathPrefix());
        // The Search handler overlays a loading layer on #DialogLoader and encodes the typed text
        // with encodeURI. It then requests JSON and builds one row per item. Each row's id is the
        // item url, and its tooltip is the snippet text with line breaks turned into newlines and
        // escaped. The table is emptied and refilled, and the first row is clicked so one result
        // is selected by default. The row click handler clears the old highlight, marks the
        // clicked row and copies its id into #selectedrss. Handlers are removed before binding so
        // reloading the dialog does not double them.
        @__w.Write("images/search.png\") no-repeat scroll 0px 3px #F5F5F5;\n    border-color: #CCCCCC #CCCCCC #BBBBBB;\n    border-radius: 4px 4px 4px 4px;\n    border-style: solid;\n    border-width: 1px;\n    box-shadow: 0 1px 0 rgba(255, 255, 255, 0.2) inset, 0 1px 2px rgba(0, 0, 0, 0.05);\n    color: #0084B4;\n    cursor: pointer;\n    display: inline-block;\n    font-size: 12px;\n    line-height: 14px;\n    margin-bottom: 0;\n    outline: medium none !important;\n    padding: 4px 8px 4px 20px;\n    position: relative;\n    text-align: center;\n    text-shadow: 0 1px 1px rgba(255, 255, 255, 0.75);\n    vertical-align: middle;\n}\n#rsssearch:hover {\n\n    color: black;\n    text-decoration: none;\n}    \n    \n</style>\n<script type=\"text/javascript\">\n    $(document).ready(function(){    \n    //http://ajax.googleapis.com/ajax/services/feed/find?v=1.0&q=TEST\n\n    $(\"#rsssearch\").off(\"click\");\n    $(\"#rsssearch\").on(\"click\", function (event) {\n        event.preventDefault();\n\n        $(\"#DialogLoader\").append(\"<div class='loading' style='width:100%; height:100%; background-color:white; opacity:0.7; position:absolute; top:0;left:0;'></div>\");\n\n        var txt = encodeURI($(\"#rsssearchtext\").val());\n\n        $.getJSON(\"https://query.yahooapis.com/v1/public/yql?q=select%20*%20from%20xml%20where%20url%3D'\" + txt + \"'&format=json&env=store%3A%2F%2Fdatatables.org%2Falltableswithkeys\", function (data) {\n            if (data.query && data.query.results) {\n                var feeds = data.query.results.rss.channel.item;\n                if (feeds) {\n                    var feedLength = feeds.length;\n                    var appender = \"\";\n                    for (var i = 0; i < feedLength; i++) {\n                        var title = feeds[i].title;\n                        var link = feeds[i].link;\n                        \n                        var divElement = document.createElement(\"div\");\n                        divElement.innerHTML = feeds[i].contentSnippet.replace(/<br\\s*[\\/]?>/gi, \"\\n\");\n                        var content = escapeHtml(divElement.textContent || divElement.innerText || \"\");\n                        var url = feeds[i].url;\n                        appender += \"<tr id='\" + url + \"' title='\" + content + \"'>\";\n                        appender += \"<td valign='top'><img width='16' height='16' src='images/rss.png'></td>\";\n                        appender += \"<td valign='top'>\" + title + \" <br /> <a href='\" + link + \"' class='rsssearchlink'  target='_blank'>\" + link + \"</a></td>\";\n                        appender += \"</tr>\";\n                    }\n\n                    $(\"#rsssearchresults\").empty();\n                    $(\"#rsssearchresults\").append(appender);\n                    $(\"#rsssearchresults tr:first\").trigger(\"click\");\n                }\n            }\n            if (data.Error) CustomAlert(data.Emsg, 'Error', 'error');\n            else CustomAlert(\"Error while loading feed... \\n\\r \", \"Error\",\"error\");\n\n            $(\"#DialogLoader .loading\").remove();\n        });\n    });\n\n\n    $(\"#rsssearchresults\").off(\"click\", \"tr\");\n    $(\"#rsssearchresults\").on(\"click\", \" tr\", function (event) {\n        $(\"#rsssearchresults tr\").removeClass(\"selectedrow\");\n        $(this).addClass(\"selectedrow\");\n        $(\"#selectedrss\").val($(this).attr(\"id\"));\n    });\n\n    ");
            
// When s has a value, the search runs as soon as the document is ready, for example when the
// dialog is opened with a URL already passed in.
if (Request["s"] != "") { 
        @__w.Write("\n    $(\"#rsssearch\").trigger(\"click\");\n    ");
            
         } 
        // Enter in any input inside #DialogLoader is stopped from submitting and runs the search
        // instead.
        @__w.Write("\n        \n    //disable ENTER SUBMIT and trigger \'Ok\' onclick\n    $(\'#DialogLoader input\').unbind(\"keypress\");\n    $(\'#DialogLoader input\').keypress(function (e) {\n        if (e.which == 13) {\n            e.preventDefault();\n            e.stopPropagation();\n            e.stopImmediatePropagation();\n               \n\n            $(\"#rsssearch\").trigger(\"click\");\n        }\n    });\n      });\n</script>\n");
            
    // Controls[0] is frmrsssearch, the page's only child, so the form is written after the script.
    parameterContainer.Controls[0].RenderControl(@__w); 
        @__w.Write("\n\n");
            
}  
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void FrameworkInitialize() {
            // The base runs first, then the control tree is built, then dependencies are
            // registered and request input is marked for validation.
            base.FrameworkInitialize();
            this.@__BuildControlTree(this);
            this.AddWrappedFileDependencies(global::ASP.widgets_rss_search_aspx.@__fileDependencies);
            this.Request.ValidateInput();
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override int GetTypeHashCode() {
            return 90998518;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override void ProcessRequest(HttpContext context) {
            base.ProcessRequest(context);
        }
    }
}
