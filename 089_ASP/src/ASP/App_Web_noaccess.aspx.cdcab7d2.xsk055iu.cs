/*
 * Renders the page a visitor sees when access is refused, writing fixed HTML around a few values
 * taken from the request, the session and the current user. When the page is created, the
 * constructor records its file dependency once. FrameworkInitialize then sets up the page and
 * registers __Render__control1 as its only render method, which produces all of the markup. While
 * rendering, the page removes this session's entry from the shared failed-logon dictionary, always
 * shows a login link, and shows a "Redirect me" link only for users holding the logon permission.
 * Query values decide the warning and reason text, and the user name and logon type are
 * HTML-encoded before they are written.
 */
namespace ASP {
    #line 1 "noaccess.aspx"
    using System;
    
    #line default
    #line hidden
    
    
    #line 2 "noaccess.aspx"
    
    #line default
    #line hidden
    
    
    #line 3 "noaccess.aspx"
    
    #line default
    #line hidden
    
    
    #line 4 "noaccess.aspx"
    
    #line default
    #line hidden
    
    
    #line 5 "noaccess.aspx"
    
    #line default
    #line hidden
    
    
    #line 6 "noaccess.aspx"
    using System.Web;
    
    #line default
    #line hidden
    
    
    #line 7 "noaccess.aspx"
    using System.Web.Security;
    
    #line default
    #line hidden
    
    
    #line 8 "noaccess.aspx"
    using System.Web.UI;
    
    #line default
    #line hidden
    
    
    #line 9 "noaccess.aspx"
    using System.Web.UI.HtmlControls;
    
    #line default
    #line hidden
    
    
    #line 10 "noaccess.aspx"
    using System.Web.UI.WebControls;
    
    #line default
    #line hidden
    
    
    #line 11 "noaccess.aspx"
    using System.Xml.Linq;
    
    #line default
    #line hidden
    
    
    #line 6 "noaccess.aspx"
    using System.Collections.Generic;
    
    #line default
    #line hidden
    
    
    #line 7 "noaccess.aspx"
    using LS;
    
    #line default
    #line hidden
    
    
    #line 5 "noaccess.aspx"
    using LS.Reporting;
    
    #line default
    #line hidden
    
    
    #line 4 "noaccess.aspx"
    using LS.Controllers;
    
    #line default
    #line hidden
    
    
    #line 11 "noaccess.aspx"
    using LS.Models.Reporting;
    
    #line default
    #line hidden
    
    
    #line 12 "noaccess.aspx"
    using LS.Enums;
    
    #line default
    #line hidden
    
    
    #line 8 "noaccess.aspx"
    using LS.Reporting.Fields;
    
    #line default
    #line hidden
    
    
    #line 10 "noaccess.aspx"
    using LS.Models.Reporting.Fields;
    
    #line default
    #line hidden
    
    
    #line 9 "noaccess.aspx"
    using LS.Reporting.Fields.QueryParts;
    
    #line default
    #line hidden
    
    
    #line 13 "noaccess.aspx"
    using LS.Models.Administration.Reporting;
    
    #line default
    #line hidden
    using System.Web.Profile;
    using System.Web.UI;
    using System.Web.SessionState;
    
    
    /// <summary>
    ///noaccess_aspx
    ///</summary>
    [global::System.Runtime.CompilerServices.CompilerGlobalScopeAttribute()]
    public class noaccess_aspx : global::System.Web.UI.Page, global::System.Web.SessionState.IRequiresSessionState {
        
        /// <summary>
        /// Static, so it is shared by every instance in the application; once set, later
        /// constructors reuse the stored dependencies instead of rebuilding them.
        /// </summary>
        private static bool @__initialized;
        
        /// <summary>
        /// Holds the wrapped dependency list built by the first constructor; FrameworkInitialize
        /// attaches it to each page instance.
        /// </summary>
        private static object @__fileDependencies;
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public noaccess_aspx() {
            // Sets the app-relative path on every instance, but builds the one-entry dependency
            // array only while the static flag is still false.
            string[] dependencies;
            this.AppRelativeVirtualPath = "~/noaccess.aspx";
            if ((global::ASP.noaccess_aspx.@__initialized == false)) {
                dependencies = new string[1];
                dependencies[0] = "~/noaccess.aspx";
                global::ASP.noaccess_aspx.@__fileDependencies = this.GetWrappedFileDependencies(dependencies);
                global::ASP.noaccess_aspx.@__initialized = true;
            }
        }
        
        /// <summary>
        /// The cast throws InvalidCastException if the context profile is not a DefaultProfile.
        /// </summary>
        protected global::System.Web.Profile.DefaultProfile Profile {
            get {
                return ((global::System.Web.Profile.DefaultProfile)(this.Context.Profile));
            }
        }
        
        /// <summary>
        /// Returning false stops the framework from wiring handlers such as Page_Load by name, so
        /// only the render delegate produces output.
        /// </summary>
        protected override bool SupportAutoEvents {
            get {
                return false;
            }
        }
        
        /// <summary>
        /// The cast throws InvalidCastException if the running application object is not
        /// global_asax.
        /// </summary>
        protected global::ASP.global_asax ApplicationInstance {
            get {
                return ((global::ASP.global_asax)(this.Context.ApplicationInstance));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Web.PageCompiler.PageDirectiveParser", "17.0.0.0")]
        private void @__BuildControlTree(global::ASP.noaccess_aspx @__ctrl) {
            // Turning off view state and event validation fits a page that posts nothing back,
            // because it only writes static markup and links.
            @__ctrl.ContentType = "text/html";
            @__ctrl.ResponseEncoding = "utf-8";
            @__ctrl.EnableViewState = false;
            @__ctrl.EnableEventValidation = false;
            
            #line 1 "noaccess.aspx"
            this.InitializeCulture();
            
            #line default
            #line hidden
            // With this delegate registered, rendering the page calls __Render__control1 in place
            // of rendering child controls.
            @__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.@__Render__control1));
        }
        
        /// <summary>
        /// Writes the whole document in order, alternating literal HTML chunks with values taken
        /// from the request, the session and LS helpers.
        /// </summary>
        private void @__Render__control1(global::System.Web.UI.HtmlTextWriter @__w, global::System.Web.UI.Control parameterContainer) {
            @__w.Write("\n<!DOCTYPE html>\n<html>\n<head>\n    <title>Ralvorix website access</title>\n    <l" +
                    "ink rel=\"shortcut icon\" href=\"favicon.ico\" type=\"image/x-icon\" />\n    <link rel=\"s" +
                    "tylesheet\" type=\"text/css\" href=\"");
            
            #line 25 "noaccess.aspx"
 // Each asset and link URL is made by writing LS.General.PathPrefix() directly before a relative
 // path, so all of them share one base.
 __w.Write(LS.General.PathPrefix());
            
            #line default
            #line hidden
            @__w.Write("css/ralvorix/jquery-ui-1.13.2.custom.css\" />\n</head>\n<style>\n    .rred\n    {\n  " +
                    "      color: red;\n    }\n    \n    body\n    {\n          background: #FFFFFF;" +
                    "\n          font-family: Arial, sans-serif;\n          font-size: 12px;\n          " +
                    "padding: 0px;\n          margin: 0px;\n          color: #333333;\n    }\n    \n  " +
                    "  a.returnToLogin\n    {\n        text-decoration: none;\n        color: rgb(255, " +
                    "136, 0);\n    }\n    \n    a.returnToLogin:hover\n    {\n        color: rgb(68, 68, " +
                    "68);\n    }\n</style>\n<body>    \n<table border=\"0\" align=\"center\" cellpadding=\"0\"" +
                    " cellspacing=\"0\" >\n  <tr>\n    <td>\n        <br />\n        <br />\n        <br />" +
                    "\n        <br />\n        <br />\n    </td>\n  </tr>\n  <tr>\n    <td>\n    ");
            
            #line 81 "noaccess.aspx"

  // Holding the cached lock object means no other code locking on it can change the failed-logon
  // dictionary between the ContainsKey check and the Remove. The entry is keyed by session ID, so
  // opening this page clears the failed attempts recorded for the current session.
  lock (CacheController.GetFromCache(CacheItem.FailedLogonAttemptsLock))
  {
    if (((Dictionary<string,string>)CacheController.GetFromCache(CacheItem.FailedLogonAttempts)).ContainsKey(Session.SessionID))
    ((Dictionary<string,string>)CacheController.GetFromCache(CacheItem.FailedLogonAttempts)).Remove(Session.SessionID);
  }

            
            #line default
            #line hidden
            @__w.Write("\n    <table border=\"0\" cellspacing=\"0\" cellpadding=\"8\" style=\"background-color:#FFF" +
                    "FFF;border:#CCC 1px solid;\">\n      <tr>\n        <td><img src=\"");
            
            #line 86 "noaccess.aspx"
 __w.Write(LS.General.PathPrefix());
            
            #line default
            #line hidden
            @__w.Write("images/ralvorix.png\" width=\"124\" height=\"26\" hspace=\"0\" vspace=\"4\" border=\"0\" />" +
                    "\n            <span style=\"float: right;margin-top: 4px;\">\n                ");
            
            #line 89 "noaccess.aspx"
 // The "Redirect me" link to Default.aspx is written only if the current user holds the
 // LogonToWebsite permission; the login link below is written in every case.
 if(LS.User.Current().IsInRole(LS.Enums.Permission.LogonToWebsite)) { 
                
            #line default
            #line hidden
            @__w.Write("\n                    <a href=\"");
            
            #line 90 "noaccess.aspx"
 __w.Write(LS.General.PathPrefix());
            
            #line default
            #line hidden
            @__w.Write("Default.aspx\" class=\"returnToLogin\">\n                        <img src=\"");
            
            #line 91 "noaccess.aspx"
 __w.Write(LS.General.PathPrefix());
            
            #line default
            #line hidden
            @__w.Write("images/return_arrow.png\" width=\"12\" height=\"12\" style=\"margin-right: 3px;\"/>\n     " +
                    "                   Redirect me\n                    </a>\n                ");
            
            #line 94 "noaccess.aspx"
 } 
                
            #line default
            #line hidden
            @__w.Write("\n                <br/>\n                <a href=\"");
            
            #line 96 "noaccess.aspx"
 __w.Write(LS.General.PathPrefix());
            
            #line default
            #line hidden
            @__w.Write("login.aspx\" class=\"returnToLogin\">\n                    <img src=\"");
            
            #line 97 "noaccess.aspx"
 __w.Write(LS.General.PathPrefix());
            
            #line default
            #line hidden
            @__w.Write("images/return_arrow.png\" width=\"12\" height=\"12\" style=\"margin-right: 3px;\"/>\n      " +
                    "              Return to login\n                </a>\n            </span>\n     " +
                    "       <br />\n            <br />\n");
            
            #line 102 "noaccess.aspx"
 // The warning line depends only on whether a "failed" value is present in the request; its
 // content is never read, so an empty value still shows the message.
 if (Request["failed"] != null)
            { 
                
            #line default
            #line hidden
            @__w.Write("<span class=\"rred\">You have no access to this webpage.</span><br/><br />\n");
            
            #line 104 "noaccess.aspx"
 } 
                
            #line default
            #line hidden
            @__w.Write("\n\n<table border=\"0\" cellspacing=\"0\" cellpadding=\"2\">\n  <tr>\n    <td><img " +
                    "src=\"");
            
            #line 107 "noaccess.aspx"
 __w.Write(LS.General.PathPrefix());
            
            #line default
            #line hidden
            @__w.Write("images/user.png\" width=\"16\" height=\"16\" /></td>\n    <td><strong>User:</strong></" +
                    "td>\n    <td>");
            
            #line 108 "noaccess.aspx"
 // For an authenticated request the name comes from the AUTH_USER server variable; otherwise it is
 // the current user's domain, a backslash and the user name. In either case the exact text
 // ..\Unauthenticated is shown as "Built-in admin". For example, domain ".." with user name
 // "Unauthenticated" produces ..\Unauthenticated and therefore "Built-in admin". The result is
 // HTML-encoded before it is written.
 __w.Write(HttpUtility.HtmlEncode(Request.IsAuthenticated ? 
     ( Request.ServerVariables["AUTH_USER"] == @"..\Unauthenticated"
        ? "Built-in admin" : Request.ServerVariables["AUTH_USER"]
     ) 
    : (LS.User.Current().UserDomain + @"\" + LS.User.Current().UserName == @"..\Unauthenticated"
         ? "Built-in admin" : LS.User.Current().UserDomain + @"\" + LS.User.Current().UserName)
 ));

            
            #line default
            #line hidden
            @__w.Write("</td>\n  </tr>\n  <tr>\n    <td><img src=\"");
            
            #line 112 "noaccess.aspx"
 __w.Write(LS.General.PathPrefix());
            
            #line default
            #line hidden
            @__w.Write("images/evinformation.png\" width=\"16\" height=\"16\" /></td>\n    <td><strong>Reason" +
                    ":</strong></td>\n    <td>");
            
            #line 113 "noaccess.aspx"
 // The reason is chosen by priority: a non-empty "permission" wins over "permissions", and
 // "nowebsiteaccess" counts only when it equals exactly "true". If none of these apply, the Reason
 // cell stays empty.
 if (!String.IsNullOrEmpty(Request["permission"])) {
    Response.Write("You are missing the following permission:");
   } else if (!String.IsNullOrEmpty(Request["permissions"])) {
    Response.Write("You are missing one of the following permissions:");
   } else if (Request["nowebsiteaccess"] == "true") {
    Response.Write("You have no rights granted to access this website");
   }
            
            #line default
            #line hidden
            @__w.Write("</td>\n  </tr>\n  ");
            
            #line 118 "noaccess.aspx"
 // The extra row with the permission names appears whenever either query value is non-empty, so
 // its test matches the first two reason branches.
 if (!String.IsNullOrEmpty(Request["permission"]) || !String.IsNullOrEmpty(Request["permissions"])) { 
                
            #line default
            #line hidden
            @__w.Write("\n  <tr>\n    <td></td>\n    <td></td>\n    <td><span style=\'font-style:italic\'>" +
                    "");
            
            #line 121 "noaccess.aspx"
 // Both values are encoded and written next to each other with no separator. For example,
 // permission=A together with permissions=B,C shows the single-permission reason text followed by
 // "AB,C".
 __w.Write(HttpUtility.HtmlEncode(Request["permission"])); 
            
            #line default
            #line hidden
            
            #line 121 "noaccess.aspx"
 __w.Write(HttpUtility.HtmlEncode(Request["permissions"]));
            
            #line default
            #line hidden
            @__w.Write("</span></td>\n  </tr>\n  ");
            
            #line 123 "noaccess.aspx"
 } 
                // The Logon row appears only for authenticated requests, since AUTH_TYPE describes
                // how the request was authenticated.
                if (Request.IsAuthenticated) { 
                
            #line default
            #line hidden
            @__w.Write("\n  <tr>\n    <td><img src=\"");
            
            #line 125 "noaccess.aspx"
 __w.Write(LS.General.PathPrefix());
            
            #line default
            #line hidden
            @__w.Write("images/lock.png\" width=\"16\" height=\"16\" /></td>\n    <td><strong>Logon:</stro" +
                    "ng></td>\n    <td>");
            
            #line 126 "noaccess.aspx"
 // AUTH_TYPE is HTML-encoded like every other request-derived value on this page.
 __w.Write(HttpUtility.HtmlEncode(Request.ServerVariables["AUTH_TYPE"])); 
            
            #line default
            #line hidden
            @__w.Write("</td>\n  </tr>\n  ");
            
            #line 127 "noaccess.aspx"
 } 
                
            #line default
            #line hidden
            @__w.Write("\n</table><br />\n</td>\n      </tr>\n    </table></td>\n  </tr>\n</table>\n" +
                    "<br />\n        <br />\n        <br />\n        <br />\n        <br />\n    </body" +
                    ">\n</html>\n");
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Web.PageCompiler.PageDirectiveParser", "17.0.0.0")]
        protected override void FrameworkInitialize() {
            // The order matters: the base setup runs first, then the render delegate is
            // registered, then the dependencies are attached, and request validation is switched
            // on last.
            base.FrameworkInitialize();
            @__BuildControlTree(this);
            this.AddWrappedFileDependencies(@__fileDependencies);
            // After this call, reading the form, query string or cookies checks them for
            // potentially dangerous input and throws HttpRequestValidationException if such input
            // is found, and this page reads query values through Request while it renders.
            this.Request.ValidateInput();
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Web.PageCompiler.PageDirectiveParser", "17.0.0.0")]
        public override int GetTypeHashCode() {
            // Returns a fixed integer that identifies this page class to the page framework; it
            // must stay the same for the class to be recognised consistently.
            return 1048835038;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Web.PageCompiler.PageDirectiveParser", "17.0.0.0")]
        public override void ProcessRequest(global::System.Web.HttpContext context) {
            // Hands the request to the base Page, which runs the page lifecycle, including
            // FrameworkInitialize and rendering.
            base.ProcessRequest(context);
        }
    }
}
