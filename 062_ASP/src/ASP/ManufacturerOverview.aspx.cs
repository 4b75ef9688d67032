/*
 * Renders a table of asset counts per manufacturer for a dashboard widget. The constructor stores
 * the file dependency list once per type in static fields. FrameworkInitialize sets the response
 * options, attaches that list and routes output to the render method. The render method checks the
 * AssetList permission, runs a stored procedure and writes one linked row per vendor. Automatic
 * Page_ event binding is turned off, so all the work happens during rendering.
 */
#pragma warning disable 1591

namespace ASP
{
    
    
    /// <summary>
    ///widgets_manufactureroverview_aspx 的类。
    ///</summary>
    ///<remarks>
    ///类 widgets_manufactureroverview_aspx 的辅助类。
    ///</remarks>
    public class widgets_manufactureroverview_aspx : global::System.Web.UI.Page, System.Web.SessionState.IReadOnlySessionState, System.Web.SessionState.IRequiresSessionState, System.Web.IHttpHandler
    {
        
        /// <summary>
        /// Static flag shared by all instances; the first constructor sets it after building the
        /// dependency list, and later constructors skip that step.
        /// </summary>
        private static bool @__initialized;
        
        private static object @__fileDependencies;
        
        /// <summary>
        ///widgets_manufactureroverview_aspx 的构造函数。
        ///</summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public widgets_manufactureroverview_aspx()
        {
            string[] dependencies;
            this.AppRelativeVirtualPath = "~/Widgets/ManufacturerOverview.aspx";
            if ((global::ASP.widgets_manufactureroverview_aspx.@__initialized == false))
            {
                dependencies = new string[1];
                dependencies[0] = "~/Widgets/ManufacturerOverview.aspx";
                global::ASP.widgets_manufactureroverview_aspx.@__fileDependencies = this.GetWrappedFileDependencies(dependencies);
                global::ASP.widgets_manufactureroverview_aspx.@__initialized = true;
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
        ///SupportAutoEvents 的 全局定义。
        ///</summary>
        protected override bool SupportAutoEvents
        {
            get
            {
                // Returning false stops ASP.NET from binding Page_Load-style methods by name; the
                // class declares none, and its logic runs in the render delegate instead.
                return false;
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
        private void __BuildControlTree(global::ASP.widgets_manufactureroverview_aspx @__ctrl)
        {
            // The response is declared as UTF-8 HTML. View state and event validation are off, as
            // no server controls are added to the tree.
            @__ctrl.ContentType = "text/html";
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
            this.@__BuildControlTree(this);
            this.AddWrappedFileDependencies(global::ASP.widgets_manufactureroverview_aspx.@__fileDependencies);
            // Turns on request validation, so later reads of form or query values that contain
            // markup-like text throw.
            this.Request.ValidateInput();
        }
        
        /// <summary>
        ///GetTypeHashCode 方法。
        ///</summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override int GetTypeHashCode()
        {
            return -991234705;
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
            // These three settings mark the response as not cacheable and already expired, so each
            // load runs the query again.
            Response.CacheControl = "no-cache";
            Response.AddHeader("Pragma", "no-cache");
            Response.Expires = -1;
            // The permission check comes before the database call and before any markup is
            // written.
            LS.User.Current().CheckRoleRedirect(LS.Enums.Permission.AssetList);
            // Executes the stored procedure web50manufactureroverview; each returned row must
            // provide Vendor and Total columns, which the loop reads by name.
            System.Data.DataTable dt = LS.DB.ExecuteObject("web50manufactureroverview", true);
@__w.Write("\n<div class=\"dragbox-content\">\n    <table class=\"widget2table\" width=\"100%\" border=\"0\" cellpadding=\"0\" cellspacing=\"0\">\n        ");
// An empty result leaves only the empty table inside the content div.
foreach (System.Data.DataRow dr in dt.Rows) {
@__w.Write("\n            <tr>\n               <td width=\"20\" align=\"left\" ><img src=\"images/vendor.png\" width=\"16\" height=\"16\" hspace=\"2\" /></td>\n              <td align=\"left\" ><a href=\"");
@__w.Write(LS.General.PathPrefix());
// The vendor is URL-encoded for both the report title and the @manufacturer parameter; for
// example, "A&B" becomes "A%26B", so its ampersand is not read as a parameter separator. The
// literal &amp; is the HTML form of the & that separates the parameters.
@__w.Write("Report/report.aspx?det=web50getbymanufacturer&amp;title=Assets from ");
@__w.Write(System.Web.HttpUtility.UrlEncode(dr["Vendor"].ToString()));
@__w.Write("&amp;@manufacturer=");
@__w.Write(System.Web.HttpUtility.UrlEncode(dr["Vendor"].ToString()));
@__w.Write("\">");
 // An empty vendor name is shown as "Unknown", but the link still carries an empty @manufacturer
 // value.
 if (dr["Vendor"].ToString() != "") { 
@__w.Write(System.Web.HttpUtility.HtmlEncode(dr["Vendor"]));
 } else { 
@__w.Write("Unknown");
 } 
@__w.Write("</a></td>\n                <td align=\"right\" width=\"50\" >");
// Total goes through the object overload of HtmlEncode, so numbers appear as their ToString text.
@__w.Write(System.Web.HttpUtility.HtmlEncode(dr["Total"]));
@__w.Write("</td>\n            </tr>\n        ");

        } 

@__w.Write("\n    </table>\n</div>");


        }
    }
}
