/*
 * Gives direct constructors for four page handler types, each exposed as a parameterless static
 * method that returns a new instance typed as object. The private constructor stops the class
 * itself from being instantiated, and the class holds no state, so each call yields an independent
 * page object.
 */
namespace __ASP {
    using System.Web;
    using System.Web.Caching;
    using System.Web.Compilation;
    using System.Web.Hosting;
    using System.Web.Instrumentation;
    using System.Web.SessionState;
    using System.Web.Util;
    using System.Web.UI;

    // Factory to avoid using reflection when constructing App_Web_* types in     
    // this precompiled App.  
    internal class FastObjectFactory_app_web_1usn1fiy {
        
        private FastObjectFactory_app_web_1usn1fiy() {
        }
        
        private static object @Create_ASP_asset_chromeos_chromeosconfig_aspx() {
            return new global::ASP.asset_chromeos_chromeosconfig_aspx();
        }
        
        private static object @Create_ASP_asset_chromeos_configobjectview_aspx() {
            return new global::ASP.asset_chromeos_configobjectview_aspx();
        }
        
        /// <summary>
        /// Each call returns a new summary page, and that page's constructor builds the shared
        /// dependency list only on the first construction.
        /// </summary>
        private static object @Create_ASP_asset_chromeos_chromeossummary_aspx() {
            return new global::ASP.asset_chromeos_chromeossummary_aspx();
        }
        
        private static object @Create_ASP_asset_chromeos_configlistview_aspx() {
            return new global::ASP.asset_chromeos_configlistview_aspx();
        }
    }
}
