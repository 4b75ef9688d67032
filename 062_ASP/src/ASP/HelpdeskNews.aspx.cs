/*
 * Renders the helpdesk news widget straight to the response writer. The constructor records the
 * virtual path and, once for the whole type, a wrapped file dependency list kept in static fields.
 * FrameworkInitialize then applies the response settings, attaches that list and registers the
 * render method as the only source of output. At render time the widget marks the response
 * uncacheable, sets the host tab's title by script, and lists the enabled news items or a "No
 * news" note. It also adds a configuration link for administrators.
 */
#pragma warning disable 1591

using System.Linq;

namespace ASP
{
    
    
    /// <summary>
    ///widgets_helpdesknews_aspx 的类。
    ///</summary>
    ///<remarks>
    ///类 widgets_helpdesknews_aspx 的辅助类。
    ///</remarks>
    public class widgets_helpdesknews_aspx : global::LS.BaseControl, System.Web.SessionState.IReadOnlySessionState, System.Web.SessionState.IRequiresSessionState, System.Web.IHttpHandler
    {
        
        /// <summary>
        /// Shared by all instances of this type; it becomes true once the first constructor has
        /// stored the dependency list, so later instances skip building it.
        /// </summary>
        private static bool @__initialized;
        
        /// <summary>
        /// Wrapped dependency list built once in the constructor and attached to each instance in
        /// FrameworkInitialize; it stays null until the first instance is created.
        /// </summary>
        private static object @__fileDependencies;
        
        /// <summary>
        ///widgets_helpdesknews_aspx 的构造函数。
        ///</summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public widgets_helpdesknews_aspx()
        {
            string[] dependencies;
            this.AppRelativeVirtualPath = "~/Widgets/HelpdeskNews.aspx";
            if ((global::ASP.widgets_helpdesknews_aspx.@__initialized == false))
            {
                dependencies = new string[1];
                dependencies[0] = "~/Widgets/HelpdeskNews.aspx";
                global::ASP.widgets_helpdesknews_aspx.@__fileDependencies = this.GetWrappedFileDependencies(dependencies);
                global::ASP.widgets_helpdesknews_aspx.@__initialized = true;
            }
        }
        
        /// <summary>
        ///Profile 的 全局定义。
        ///</summary>
        protected System.Web.Profile.DefaultProfile Profile
        {
            get
            {
                return ((System.Web.Profile.DefaultProfile)(this.Context.Profile));
            }
        }
        
        /// <summary>
        ///ApplicationInstance 的 全局定义。
        ///</summary>
        protected global::ASP.global_asax ApplicationInstance
        {
            get
            {
                return ((global::ASP.global_asax)(this.Context.ApplicationInstance));
            }
        }
        
        /// <summary>
        ///__BuildControlTree 方法。
        ///</summary>
        ///<remarks>
        ///此方法的主要目的是将这个页面或控制
        ///的所有子控件添加到 System.Web.UI.Control.Controls 属性中。
        ///</remarks>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void __BuildControlTree(global::ASP.widgets_helpdesknews_aspx @__ctrl)
        {
            // View state and event validation are off; no child controls are added to the tree,
            // and everything shown is written as literal text by the render delegate.
            @__ctrl.ResponseEncoding = "utf-8";
            @__ctrl.EnableViewState = false;
            @__ctrl.EnableEventValidation = false;
            this.InitializeCulture();
            @__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.@__Render__control1));
        }
        
        /// <summary>
        ///FrameworkInitialize 方法。
        ///</summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void FrameworkInitialize()
        {
            base.FrameworkInitialize();
            // The constructor has already run, so the static dependency list exists by the time it
            // is attached here; the render delegate must be registered before rendering starts.
            this.@__BuildControlTree(this);
            this.AddWrappedFileDependencies(global::ASP.widgets_helpdesknews_aspx.@__fileDependencies);
            // Turns on request validation, so any later read of a form or query value that
            // contains markup-like text throws instead of returning the value.
            this.Request.ValidateInput();
        }
        
        /// <summary>
        ///GetTypeHashCode 方法。
        ///</summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override int GetTypeHashCode()
        {
            return -2139407452;
        }
        
        /// <summary>
        ///ProcessRequest 方法。
        ///</summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override void ProcessRequest(global::System.Web.HttpContext context)
        {
            base.ProcessRequest(context);
        }
        
        /// <summary>
        ///__Render__control1 方法。
        ///</summary>
        private void @__Render__control1(System.Web.UI.HtmlTextWriter @__w, System.Web.UI.Control parameterContainer)
        {
            Response.CacheControl = "no-cache";
            Response.AddHeader("Pragma", "no-cache");
            Response.Expires = -1;
// On document ready, the script writes the LS.Tr.Do text for "News" into the element whose id is
// WTitle followed by TabControlID, looked up in the top window's document. For example,
// TabControlID 7 targets #WTitle7 in the outer frame.
@__w.Write("\n\n<script type=\"text/javascript\">\n\n    $(document).ready(function () {\n        $(\'#WTitle");
@__w.Write(TabControlID);
@__w.Write("\', window.top.document).text(\'");
@__w.Write(LS.Tr.Do("News", LS.Tr.TranslationEncoding.NoTranslation));
@__w.Write("\');\n    });\n    \n</script>\n<div class=\"dragbox-content\">\n    ");
// Keeps only the news entries whose Enabled flag is set and rebuilds a dictionary with their
// original keys; both the emptiness check and the row loop use this filtered result.
var HelpdeskNewsDict = LS.Controllers.Helpdesk.NewsController.GetClonedCachedNews()
                            .Where(row => row.Value.Enabled)
                            .ToDictionary(row => row.Key, row => row.Value);
     // When there are no enabled entries, the table is left out and a "No news." paragraph from
     // LS.Tr.Do is written instead.
     if (HelpdeskNewsDict.Values.Count > 0) {
@__w.Write("\n        <div id=\"news\" style=\"overflow: auto; line-height: normal;\">\n            <div>\n                <table>\n                    <tbody>\n                        ");
foreach (LS.Models.Helpdesk.News item in HelpdeskNewsDict.Values) {
@__w.Write("\n                                <tr>\n                                    <td valign=\"top\">\n                                        ");
 // Items of type 5 get an empty icon cell. Any other type shows images/p, then the type number,
 // then .png under the path prefix; for example, type 2 gives images/p2.png.
 if (item.Type != 5) { 
@__w.Write("\n                                            <img alt=\"\" src=\"");
@__w.Write(LS.General.PathPrefix());
@__w.Write("images/p");
@__w.Write(System.Web.HttpUtility.HtmlEncode(item.Type));
@__w.Write(".png\"/>\n                                        ");
 } 
@__w.Write("\n                                    </td>\n                                    <td width=\"100%\">");
// The text is picked for the current user's language and written as HTML after passing through the
// sanitizer, unlike the type value, which is HTML-encoded.
@__w.Write(LS.Extensions.HtmlSanitizer.HtmlSanitizer.SanitizeHtml(item.GetTextTranslation(LS.User.Current().Lang)));
@__w.Write("</td>\n                                </tr>\n                        ");
 } 
@__w.Write("\n                    </tbody>\n                </table>\n            </div>\n        </div>  \n    ");
 } else { 
@__w.Write("\n        <p>");
@__w.Write(LS.Tr.Do("No news"));
@__w.Write(".</p>\n    ");
 } 
 // Only users in the AdministratorConsole role get the link to configuration/MainPage; it is
 // written whether or not any news was shown.
 if(LS.User.Current().IsInRole(LS.Enums.Permission.AdministratorConsole)) { 
@__w.Write("\n        <div style=\"float: right\">\n            <a class=\"sml\" href=\"");
@__w.Write(LS.General.PathPrefix());
@__w.Write("configuration/MainPage\">config</a>\n        </div>\n    ");
 } 
@__w.Write("\n</div>");


        }
    }
}
