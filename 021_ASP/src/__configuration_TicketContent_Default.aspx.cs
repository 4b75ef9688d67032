/*
 * Declares a page handler that derives from configuration_TicketContent_TicketContentActions and
 * implements IHttpHandler. FrameworkInitialize builds the control tree and registers file
 * dependencies before the page lifecycle continues, and ProcessRequest hands the request to the
 * base page.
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
    using System.Xml.XPath;
    using global::Ralvorix;
    
    
    /// <summary>
    /// configuration_ticketcontent_ticketcontentactions_aspx class.
    /// </summary>
    /// <remarks>
    /// Auto-generated class.
    /// </remarks>
    public partial class configuration_ticketcontent_ticketcontentactions_aspx : global::configuration_TicketContent_TicketContentActions, IHttpHandler {

        [global::System.Diagnostics.DebuggerNonUserCode()]
        protected override void FrameworkInitialize() {
            // Base initialization runs first, so the control tree is built on an initialized page.
            base.FrameworkInitialize();
            __BuildControlTree(this);
            base.AddWrappedFileDependencies(@__fileDependencies);
        }

        
        [global::System.Diagnostics.DebuggerNonUserCode()]
        public override int GetTypeHashCode() {
            // Returns a constant, so every instance reports the same value.
            return -1482177511;
        }

        
        [global::System.Diagnostics.DebuggerNonUserCode()]
        public override void ProcessRequest(HttpContext context) {
            // Delegates to the base page, which runs the page lifecycle for this request.
            base.ProcessRequest(context);
        }
    }
}
#pragma warning restore 1591
