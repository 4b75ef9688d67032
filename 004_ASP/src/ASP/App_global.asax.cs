/*
 * Binds the helpdesk user actions page to ASP.NET request handling: the class extends the page's
 * code-behind, builds the page's control tree during initialization, and passes each request to
 * the base page handler.
 */
using System.Diagnostics.CodeAnalysis;
using System.Web;
using System.Web.Configuration;
using System.Web.Profile;
using System.Web.Security;
using System.Web.SessionState;
using LS;


namespace ASP
{
    public partial class configuration_helpdeskusers_helpdeskusersactions_aspx : configuration_HelpdeskUsers_HelpdeskUsersActions, IHttpHandler {
        
        #pragma warning disable 1591
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void FrameworkInitialize() {
            // Base initialization runs first, and the control tree is built on top of it.
            base.FrameworkInitialize();
            __BuildControlTree(this);
            AddWrappedFileDependencies(__fileDependencies);
        }
        #pragma warning restore 1591
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override int GetTypeHashCode() {
            // A fixed value identifies this page type and is the same for every instance.
            return -106239557;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override void ProcessRequest(HttpContext context) {
            base.ProcessRequest(context);
        }
    }
}
