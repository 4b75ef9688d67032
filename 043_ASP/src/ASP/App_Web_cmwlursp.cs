/*
 * Defines the helpdesk actions page, which inherits its behaviour from helpdesk_HelpdeskActions
 * and serves requests as an IHttpHandler, plus a static holder whose methods each return a new
 * instance of one of three helpdesk page classes.
 */
namespace ASP
{
    /// <summary>
    ///helpdesk_helpdeskactions_aspx 的类
    ///</summary>
    public partial class helpdesk_helpdeskactions_aspx : global::helpdesk_HelpdeskActions, System.Web.IHttpHandler
    {
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void FrameworkInitialize()
        {
            // Base initialization runs first, then the control tree is built on this page and the
            // files in __fileDependencies are attached as dependencies.
            base.FrameworkInitialize();
            this.__BuildControlTree(this);
            this.AddWrappedFileDependencies(__fileDependencies);
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override int GetTypeHashCode()
        {
            // Returns a fixed constant, so every instance of this page reports the same type hash.
            return 1434891419;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override void ProcessRequest(System.Web.HttpContext context)
        {
            // Request handling is left entirely to the inherited page logic.
            base.ProcessRequest(context);
        }
    }
}

namespace __ASP
{
    using System.Web;
    using System.Web.UI;
    using System.Web.SessionState;
    using System.Resources;
    
    
    /// <summary>
    ///FastObjectFactory 模块
    ///</summary>
    internal class FastObjectFactory_app_web_cmwlursp
    {
        
        /// <summary>
        /// The private constructor blocks instantiation, so the class is used only through its
        /// static factory methods.
        /// </summary>
        private FastObjectFactory_app_web_cmwlursp()
        {
        }
        
        private static object Create_ASP_helpdesk_printpreview_aspx()
        {
            return new ASP.helpdesk_printpreview_aspx();
        }
        
        private static object Create_ASP_helpdesk_refreshcache_aspx()
        {
            return new ASP.helpdesk_refreshcache_aspx();
        }
        
        private static object Create_ASP_helpdesk_helpdeskactions_aspx()
        {
            return new ASP.helpdesk_helpdeskactions_aspx();
        }
    }
}
