/*
 * Serves the new-ticket form stylesheet by the same page flow. The constructor fills a shared
 * dependency once, and FrameworkInitialize installs the render delegate and attaches that
 * dependency. Rendering sets text/css and a one-week expiry and writes the rules for the form
 * table, the upload progress bar, the attachment list and the picker lists. The only value
 * inserted at run time is the delete icon URL, built by writing LS.General.PathPrefix() before
 * images/delete.png.
 */
namespace ASP {
    using System;
    using System.Web;
    using System.Web.Caching;
    using System.Web.Profile;
    using System.Web.Security;
    using System.Web.SessionState;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    
    
    /// <summary>
    /// Declaring read-only session state lets the request see the session without taking its write
    /// lock.
    /// </summary>
    public class css_newticket_css_aspx : System.Web.UI.Page, System.Web.SessionState.IReadOnlySessionState, System.Web.SessionState.IRequiresSessionState, System.Web.IHttpHandler {
        
        /// <summary>
        /// True once the shared dependency list has been built; it is checked in the constructor.
        /// </summary>
        private static bool @__initialized;
        
        /// <summary>
        /// Built from this page's virtual path on first construction and reused by every later
        /// instance.
        /// </summary>
        private static object @__fileDependencies;
        
        /// <summary>
        /// The path is set per instance. The dependency is built only on the first instance, and
        /// the flag is set after the assignment, so a throw leaves it to be retried.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public css_newticket_css_aspx() {
            string[] dependencies;
            this.AppRelativeVirtualPath = "~/css/NewTicket.css.aspx";
            if ((ASP.css_newticket_css_aspx.@__initialized == false)) {
                dependencies = new string[1];
                dependencies[0] = "~/css/NewTicket.css.aspx";
                ASP.css_newticket_css_aspx.@__fileDependencies = this.GetWrappedFileDependencies(dependencies);
                ASP.css_newticket_css_aspx.@__initialized = true;
            }
        }
        
        /// <summary>
        /// Casting getter; it throws if the profile is of another type.
        /// </summary>
        protected System.Web.Profile.DefaultProfile Profile {
            get {
                return ((System.Web.Profile.DefaultProfile)(this.Context.Profile));
            }
        }
        
        /// <summary>
        /// False turns off name-based event binding for this page.
        /// </summary>
        protected override bool SupportAutoEvents {
            get {
                return false;
            }
        }
        
        /// <summary>
        /// Casting getter; it throws if the application instance is not a global_asax.
        /// </summary>
        protected global_asax ApplicationInstance {
            get {
                return ((global_asax)(this.Context.ApplicationInstance));
            }
        }
        
        /// <summary>
        /// Sets UTF-8 output, switches off view state and event validation, runs culture setup, and
        /// then hands rendering to __Render__control1.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControlTree(ASP.css_newticket_css_aspx @__ctrl) {
            this.ResponseEncoding = "utf-8";
            this.EnableViewState = false;
            this.EnableEventValidation = false;
            this.InitializeCulture();
            @__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.@__Render__control1));
        }
        
        /// <summary>
        /// The header and expiry are set first, so they accompany the CSS written after them.
        /// </summary>
        private void @__Render__control1(System.Web.UI.HtmlTextWriter @__w, System.Web.UI.Control parameterContainer) {
            System.Web.HttpContext.Current.Response.AddHeader("Content-Type", "text/css");
            // Marks the body as a stylesheet rather than HTML.
            Response.Expires = 10080;
            
            // Static rules for the form and the progress bar. The progress bar starts at 0% width
            // for whatever later widens it. The literal ends inside an opened url(" of the shared
            // delete-icon rule.
            @__w.Write("\n\n#newticketfrm > table\n{\n    width: 922px;   \n    margin-left: 25px;\n    border-spacing:1em;\n}\n    \n#newtickettable2 td \n{\n    width: auto;   \n}\n    \n#newticketfrm table td  label \n{\n    font-weight: bold;\n    white-space: pre;\n}\n    \n.progress { position:relative; width:400px; border-radius: 3px;opacity: 1;height: 50px;}\n.waitmessage{ font-weight: bold;font-size: 21px;}\n.bar { position: absolute;bottom: 0px;background-color: #B4F5B4; width:0%; height:20px; border-radius: 3px;opacity: 1; }\n.barbg {position: absolute;bottom: 0px; background-color: #ffffff; width:100%; height:20px; border-radius: 3px;opacity: 1; }\n.percent {color: black ;position:absolute; display:inline-block; top:34px; left:48%;opacity: 1; }\n    \n#selectedclientassets li\n{\n    cursor: pointer;   \n}\n.delclientasset, .subscriberitem td:first-child a, #selectedccclients td:first-child a, .delclientasset, .delassigned\n{\n    background: url(\"");
            
#line 72 "C:\inetpub\wwwroot\css\NewTicket.css.aspx"
            // Written raw between the quotes; it must end with a separator because
            // images/delete.png follows with no slash.
            @__w.Write(LS.General.PathPrefix());
            
            #line default
            #line hidden
            // Closes the icon rule and writes the remaining static rules through to the end of the
            // stylesheet.
            @__w.Write("images/delete.png\") no-repeat scroll 0 0 rgba(0, 0, 0, 0);\n    display: block;\n    height: 10px;\n    margin-left: 5px;\n    margin-right: 2px;\n    margin-top: 3px;\n    overflow: hidden;\n    text-indent: -9999px;\n    width: 10px;\n    float: left;\n}\n.customfield strong \n{\n    white-space: nowrap;   \n}\n    \n#newticketfrm \n{\n    margin-left: 39px;\n    min-width: 990px; \n    margin-top: 10px;\n    background-color: #ffffff;\n    float: left;\n}\n#hdcontent \n{\n    background-color: #ffffff;\n    margin-left: inherit;\n}\n#fastactionsbar \n{\n    display: none;\n}\n    \n.knop {\n    background: none repeat scroll 0 0 #0571A6;\n    border-color: #045A8B;\n    border-radius: 3px 3px 3px 3px;\n    border-style: solid;\n    border-width: 1px;\n    color: #FFFFFF !important;\n    cursor: pointer;\n    font-size: 12px;\n    line-height: 1.35;\n    overflow: visible;\n    padding: 0 4px;\n    vertical-align: top;\n    width: auto;\n    box-shadow: 1px 1px 3px rgb(116, 116, 116);\n    padding: 4px 13px;\n}\n    \n.MultiFile-wrap\n{\n    display: block;\n    width: 0px;\n    height: 0px;\n}\n#newticktext \n{\n    font-weight: bold; \n    height: 100%; \n    width: 45px; \n    font-size: 12px; \n    position: fixed; \n    left: 10px;\n    padding: 3px;\n    border-radius: 2px;\n}\n#newticktext .newtickchar \n{\n    float: left;\n    margin-left: 20px;\n}\n.MultiFile-label \n{\n    min-width: 300px;\n    margin-right: 15px;\n    margin-top: 5px;\n}\n.MultiFile-label span\n{\n    overflow: hidden;\n    text-overflow: ellipsis;\n    white-space: nowrap;\n    word-wrap: break-word;\n}\n#file_wrap_list \n{\n    margin-top: 5px;  \n    width: 340px;\n}\n\n#newtickettable2 tr tr td:nth-child(1)\n{\n    min-width: 80px;\n}\n\n#newticketfrm input[type=\'text\']:focus, #newticketfrm textarea:focus, #newticketfrm input[type=\'text\']:hover, #newticketfrm textarea:hover\n{\n    border: 1px solid #C7E2F1;\n    border-top: 1px solid #5794BF;  \n}\n\n    \n.nowrap {\n    white-space: nowrap;\n}\n    \n#ttype option {\n    padding-right: 30px;\n}\n    \n#ttype \n{\n    min-width: 300px;\n    width: 300px;\n}\n    \n#insertemplatespan a\n{\n    display: block;\n    float: left;\n    background: #F2F2F2; \n    padding-top: 5px;\n\tcolor:black;\n}\n    \n#selectedccclients li \n{\n    cursor: pointer;   \n}\n    \n.newtickettable a {\n    color: #000000;\n}\n    \n.fixed {\n    position: fixed;\n    left:66px;\n    width: 919px; \n    z-index: 89;\n}\n    \n#ui-datepicker-div\n{\n    z-index : 100 !important;\n}\n\n#selectedsubscribers, #selectedccclients, #selectedclientassets \n{\n    max-height: 110px;\n    overflow-y: auto;\n}\n");
        }
        
        /// <summary>
        /// Must run after the constructor, because it attaches the dependency that the constructor
        /// built.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void FrameworkInitialize() {
            base.FrameworkInitialize();
            this.@__BuildControlTree(this);
            this.AddWrappedFileDependencies(ASP.css_newticket_css_aspx.@__fileDependencies);
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override int GetTypeHashCode() {
            // A fixed literal, unrelated to anything in the class.
            return 909526700;
        }
        
        /// <summary>
        /// Delegates to the base Page pipeline, which ends in the render delegate.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override void ProcessRequest(System.Web.HttpContext context) {
            base.ProcessRequest(context);
        }
    }
}
