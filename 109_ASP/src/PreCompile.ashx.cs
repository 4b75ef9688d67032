/*
 * Serves a JavaScript file that sets up the jQuery UI datepicker with a regional settings object
 * named "variable", makes it the default for every datepicker, and returns it as an AMD module.
 * The page writes no markup: it builds a text/javascript response with view state and event
 * validation off. Each label is filled with the result of LS.Tr.Do, and the date format comes from
 * the current LS user, so the same URL can return different script per request. The constructor
 * records the file dependency once in static fields. FrameworkInitialize then builds the control
 * tree and attaches that dependency, and the tree hands all output to the render method.
 */
namespace ASP
{
	[global::System.Runtime.CompilerServices.CompilerGlobalScopeAttribute()]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public class js_jquery_ui_datepicker_variable_js_aspx : global::System.Web.UI.Page, global::System.Web.SessionState.IReadOnlySessionState, global::System.Web.SessionState.IRequiresSessionState, global::System.Web.IHttpHandler {
        
        /// <summary>
        /// Shared across all instances; once true, later constructors skip rebuilding the
        /// dependency list and reuse __fileDependencies.
        /// </summary>
        private static bool @__initialized;
        
        /// <summary>
        /// Holds the result of GetWrappedFileDependencies; FrameworkInitialize passes it to
        /// AddWrappedFileDependencies on every request.
        /// </summary>
        private static object @__fileDependencies;
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public js_jquery_ui_datepicker_variable_js_aspx() {
            string[] dependencies;
            this.AppRelativeVirtualPath = "~/js/jquery.ui.datepicker-variable.js.aspx";
            // Only the first construction computes the single-entry dependency list, which is the
            // page's own virtual path.
            if ((ASP.js_jquery_ui_datepicker_variable_js_aspx.@__initialized == false)) {
                dependencies = new string[1];
                dependencies[0] = "~/js/jquery.ui.datepicker-variable.js.aspx";
                ASP.js_jquery_ui_datepicker_variable_js_aspx.@__fileDependencies = this.GetWrappedFileDependencies(dependencies);
                ASP.js_jquery_ui_datepicker_variable_js_aspx.@__initialized = true;
            }
        }
        
        /// <summary>
        /// Explicit cast, so a non-null Context.Profile of an incompatible type throws
        /// InvalidCastException on access.
        /// </summary>
        protected System.Web.Profile.DefaultProfile Profile {
            get {
                return ((System.Web.Profile.DefaultProfile)(this.Context.Profile));
            }
        }
        
        /// <summary>
        /// Returning false means methods such as Page_Load are not wired to page events
        /// automatically.
        /// </summary>
        protected override bool SupportAutoEvents {
            get {
                return false;
            }
        }
        
        /// <summary>
        /// Casts the running application object to global_asax, with the same cast rules as
        /// Profile.
        /// </summary>
        protected global_asax ApplicationInstance {
            get {
                return ((global_asax)(this.Context.ApplicationInstance));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControlTree(ASP.js_jquery_ui_datepicker_variable_js_aspx @__ctrl) {
            @__ctrl.ContentType = "text/javascript";
            @__ctrl.ResponseEncoding = "utf-8";
            @__ctrl.EnableViewState = false;
            @__ctrl.EnableEventValidation = false;
            // Runs while the tree is built, so any culture it sets is already in place when the
            // render delegate writes the labels.
            this.InitializeCulture();
            // With this delegate, the page's output is exactly what __Render__control1 writes.
            @__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.@__Render__control1));
        }
        
        /// <summary>
        /// Writes the script as alternating literal fragments and values. Each value lands between
        /// single quotes inside an htmlEncode('...') call in the emitted JavaScript, so it must not
        /// contain an unescaped quote or line break. That is why every LS.Tr.Do call passes
        /// TranslationEncoding.JS. For example, the value for "January" becomes the first element
        /// of monthNames.
        /// </summary>
        private void @__Render__control1(System.Web.UI.HtmlTextWriter @__w, System.Web.UI.Control parameterContainer) {
            // Expires is in minutes: 10080 / 60 / 24 = 7 days that clients may reuse the response
            // without asking again.
            Response.Expires = 10080;
            // Opens a module wrapper. With an AMD loader it defines against ../widgets/datepicker;
            // otherwise it calls the factory directly with jQuery.datepicker, so jQuery must
            // already be loaded. It then starts the "variable" regional object.
            @__w.Write("\n/* English/UK initialisation for the jQuery UI date picker plugin. */\n/* Written by" +
                    " Jordan. */\n( function( factory ) {\n\tif ( typeof define === \"function\" && define" +
                    ".amd ) {\n\n\t\t// AMD. Register as an anonymous module.\n\t\tdefine( [ \"../widgets/dat" +
                    "epicker\" ], factory );\n\t} else {\n\n\t\t// Browser globals\n\t\tfactory( jQuery.da" +
                    "tepicker );\n\t}\n}( function( datepicker ) {\n\ndatepicker.regional[ \"variable\" ] " +
                    "= {\n\tcloseText: htmlEncode(\'");
            @__w.Write(LS.Tr.Do("Done", LS.Tr.TranslationEncoding.JS));
            @__w.Write("\'),\n\tprevText: htmlEncode(\'");
            @__w.Write(LS.Tr.Do("Prev", LS.Tr.TranslationEncoding.JS));
            @__w.Write("\'),\n\tnextText: htmlEncode(\'");
            @__w.Write(LS.Tr.Do("Next", LS.Tr.TranslationEncoding.JS));
            @__w.Write("\'),\n\tcurrentText: htmlEncode(\'");
            @__w.Write(LS.Tr.Do("Today", LS.Tr.TranslationEncoding.JS));
            // Twelve entries, January first, because the datepicker reads month names by month
            // index 0 to 11.
            @__w.Write("\'),\n\tmonthNames: [ htmlEncode(\'");
            @__w.Write(LS.Tr.Do("January", LS.Tr.TranslationEncoding.JS));
            @__w.Write("\'), htmlEncode(\'");
            @__w.Write(LS.Tr.Do("February", LS.Tr.TranslationEncoding.JS));
            @__w.Write("\'), htmlEncode(\'");
            @__w.Write(LS.Tr.Do("March", LS.Tr.TranslationEncoding.JS));
            @__w.Write("\'), htmlEncode(\'");
            @__w.Write(LS.Tr.Do("April", LS.Tr.TranslationEncoding.JS));
            @__w.Write("\'), htmlEncode(\'");
            @__w.Write(LS.Tr.Do("May", LS.Tr.TranslationEncoding.JS));
            @__w.Write("\'), htmlEncode(\'");
            @__w.Write(LS.Tr.Do("June", LS.Tr.TranslationEncoding.JS));
            @__w.Write("\'),\n\thtmlEncode(\'");
            @__w.Write(LS.Tr.Do("July", LS.Tr.TranslationEncoding.JS));
            @__w.Write("\'), htmlEncode(\'");
            @__w.Write(LS.Tr.Do("August", LS.Tr.TranslationEncoding.JS));
            @__w.Write("\'), htmlEncode(\'");
            @__w.Write(LS.Tr.Do("September", LS.Tr.TranslationEncoding.JS));
            @__w.Write("\'), htmlEncode(\'");
            @__w.Write(LS.Tr.Do("October", LS.Tr.TranslationEncoding.JS));
            @__w.Write("\'), htmlEncode(\'");
            @__w.Write(LS.Tr.Do("November", LS.Tr.TranslationEncoding.JS));
            @__w.Write("\'), htmlEncode(\'");
            @__w.Write(LS.Tr.Do("December", LS.Tr.TranslationEncoding.JS));
            // The "May" key is looked up twice, once for the full name and once for the short
            // name, so both arrays hold the same value for May.
            @__w.Write("\') ],\n\tmonthNamesShort: [ htmlEncode(\'");
            @__w.Write(LS.Tr.Do("Jan", LS.Tr.TranslationEncoding.JS));
            @__w.Write("\'), htmlEncode(\'");
            @__w.Write(LS.Tr.Do("Feb", LS.Tr.TranslationEncoding.JS));
            @__w.Write("\'), htmlEncode(\'");
            @__w.Write(LS.Tr.Do("Mar", LS.Tr.TranslationEncoding.JS));
            @__w.Write("\'), htmlEncode(\'");
            @__w.Write(LS.Tr.Do("Apr", LS.Tr.TranslationEncoding.JS));
            @__w.Write("\'), htmlEncode(\'");
            @__w.Write(LS.Tr.Do("May", LS.Tr.TranslationEncoding.JS));
            @__w.Write("\'), htmlEncode(\'");
            @__w.Write(LS.Tr.Do("Jun", LS.Tr.TranslationEncoding.JS));
            @__w.Write("\'),\n\thtmlEncode(\'");
            @__w.Write(LS.Tr.Do("Jul", LS.Tr.TranslationEncoding.JS));
            @__w.Write("\'), htmlEncode(\'");
            @__w.Write(LS.Tr.Do("Aug", LS.Tr.TranslationEncoding.JS));
            @__w.Write("\'), htmlEncode(\'");
            @__w.Write(LS.Tr.Do("Sep", LS.Tr.TranslationEncoding.JS));
            @__w.Write("\'), htmlEncode(\'");
            @__w.Write(LS.Tr.Do("Oct", LS.Tr.TranslationEncoding.JS));
            @__w.Write("\'), htmlEncode(\'");
            @__w.Write(LS.Tr.Do("Nov", LS.Tr.TranslationEncoding.JS));
            @__w.Write("\'), htmlEncode(\'");
            @__w.Write(LS.Tr.Do("Dec", LS.Tr.TranslationEncoding.JS));
            // Sunday comes first here and in the two shorter day arrays, because the datepicker
            // uses index 0 for Sunday.
            @__w.Write("\') ],\n\tdayNames: [ htmlEncode(\'");
            @__w.Write(LS.Tr.Do("Sunday", LS.Tr.TranslationEncoding.JS));
            @__w.Write("\'), htmlEncode(\'");
            @__w.Write(LS.Tr.Do("Monday", LS.Tr.TranslationEncoding.JS));
            @__w.Write("\'), htmlEncode(\'");
            @__w.Write(LS.Tr.Do("Tuesday", LS.Tr.TranslationEncoding.JS));
            @__w.Write("\'), htmlEncode(\'");
            @__w.Write(LS.Tr.Do("Wednesday", LS.Tr.TranslationEncoding.JS));
            @__w.Write("\'), htmlEncode(\'");
            @__w.Write(LS.Tr.Do("Thursday", LS.Tr.TranslationEncoding.JS));
            @__w.Write("\'), htmlEncode(\'");
            @__w.Write(LS.Tr.Do("Friday", LS.Tr.TranslationEncoding.JS));
            @__w.Write("\'), htmlEncode(\'");
            @__w.Write(LS.Tr.Do("Saturday", LS.Tr.TranslationEncoding.JS));
            @__w.Write("\') ],\n\tdayNamesShort: [ htmlEncode(\'");
            @__w.Write(LS.Tr.Do("Sun", LS.Tr.TranslationEncoding.JS));
            @__w.Write("\'), htmlEncode(\'");
            @__w.Write(LS.Tr.Do("Mon", LS.Tr.TranslationEncoding.JS));
            @__w.Write("\'), htmlEncode(\'");
            @__w.Write(LS.Tr.Do("Tue", LS.Tr.TranslationEncoding.JS));
            @__w.Write("\'), htmlEncode(\'");
            @__w.Write(LS.Tr.Do("Wed", LS.Tr.TranslationEncoding.JS));
            @__w.Write("\'), htmlEncode(\'");
            @__w.Write(LS.Tr.Do("Thu", LS.Tr.TranslationEncoding.JS));
            @__w.Write("\'), htmlEncode(\'");
            @__w.Write(LS.Tr.Do("Fri", LS.Tr.TranslationEncoding.JS));
            @__w.Write("\'), htmlEncode(\'");
            @__w.Write(LS.Tr.Do("Sat", LS.Tr.TranslationEncoding.JS));
            // Two-letter day labels follow the same Sunday-first order as dayNames.
            @__w.Write("\') ],\n\tdayNamesMin: [ htmlEncode(\'");
            @__w.Write(LS.Tr.Do("Su", LS.Tr.TranslationEncoding.JS));
            @__w.Write("\'), htmlEncode(\'");
            @__w.Write(LS.Tr.Do("Mo", LS.Tr.TranslationEncoding.JS));
            @__w.Write("\'), htmlEncode(\'");
            @__w.Write(LS.Tr.Do("Tu", LS.Tr.TranslationEncoding.JS));
            @__w.Write("\'), htmlEncode(\'");
            @__w.Write(LS.Tr.Do("We", LS.Tr.TranslationEncoding.JS));
            @__w.Write("\'), htmlEncode(\'");
            @__w.Write(LS.Tr.Do("Th", LS.Tr.TranslationEncoding.JS));
            @__w.Write("\'), htmlEncode(\'");
            @__w.Write(LS.Tr.Do("Fr", LS.Tr.TranslationEncoding.JS));
            @__w.Write("\'), htmlEncode(\'");
            @__w.Write(LS.Tr.Do("Sa", LS.Tr.TranslationEncoding.JS));
            // Column heading for week numbers.
            @__w.Write("\') ],\n\tweekHeader: htmlEncode(\'");
            @__w.Write(LS.Tr.Do("Wk", LS.Tr.TranslationEncoding.JS));
            @__w.Write("\'),\n\tdateFormat: htmlEncode(\'");
            // Unlike the labels, the user's JDateFormat passes through HttpUtility.HtmlEncode on
            // the server. It then also goes through the script's htmlEncode call.
            @__w.Write(System.Web.HttpUtility.HtmlEncode(LS.User.Current().JDateFormat));
            // firstDay 1 starts weeks on Monday, since index 0 is Sunday. setDefaults applies this
            // object to all datepickers created afterwards, and the return gives AMD callers the
            // same object.
            @__w.Write("\'),\n\tfirstDay: 1,\n\tisRTL: false,\n\tshowMonthAfterYear: false,\n\tyearSuffi" +
                    "x: \"\" };\ndatepicker.setDefaults( datepicker.regional[ \"variable\" ] );\n\nretu" +
                    "rn datepicker.regional[ \"variable\" ];\n\n} ) );");
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void FrameworkInitialize() {
            base.FrameworkInitialize();
            this.@__BuildControlTree(this);
            this.AddWrappedFileDependencies(ASP.js_jquery_ui_datepicker_variable_js_aspx.@__fileDependencies);
            this.Request.ValidateInput();
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override int GetTypeHashCode() {
            return 1804913107;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override void ProcessRequest(global::System.Web.HttpContext context) {
            base.ProcessRequest(context);
        }
    }
}
#pragma warning restore 1591
