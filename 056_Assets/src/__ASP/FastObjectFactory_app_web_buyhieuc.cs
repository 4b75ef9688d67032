/*
 * Holds one static method per Azure summary page type. Each method returns a new instance of that
 * page handler typed as object, so a caller can build a page by invoking the matching method.
 */
namespace __ASP {
    using System.Security.Cryptography;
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
    
    
    // Factory class to instantiate objects without reflection
    internal class FastObjectFactory_app_web_buyhieuc {
        
        /// <summary>
        /// The private constructor means the type itself is never instantiated; only its static
        /// methods are used.
        /// </summary>
        private FastObjectFactory_app_web_buyhieuc() {
        }
        
        static object Create_ASP_asset_azure_summarysections_azureresourcegroup_aspx() {
	        return new ASP.asset_azure_summarysections_azureresourcegroup_aspx();
        }
        
        /// <summary>
        /// Each call returns a fresh instance, and nothing is cached here.
        /// </summary>
        static object Create_ASP_asset_azure_summarysections_azurevirtualmachine_aspx() {
	        return new ASP.asset_azure_summarysections_azurevirtualmachine_aspx();
        }
        
        static object Create_ASP_asset_azure_summarysections_extensions_aspx() {
	        return new ASP.asset_azure_summarysections_extensions_aspx();
        }
        
        static object Create_ASP_asset_azure_summarysections_disks_aspx() {
	        return new ASP.asset_azure_summarysections_disks_aspx();
        }
        
        /// <summary>
        /// The network page is created the same way as the other summary pages.
        /// </summary>
        static object Create_ASP_asset_azure_summarysections_network_aspx() {
	        return new ASP.asset_azure_summarysections_network_aspx();
        }
    }
}
