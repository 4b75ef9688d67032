/*
 * Holds static methods that each construct one page of the HelpdeskLook configuration folder and
 * return it as object. The private constructor keeps the class itself from being instantiated.
 */
namespace __ASP {
    using System.Web;
    using System.Web.SessionState;
    using System.Web.Security;
    using System.Web.Profile;
    using System.Web.Configuration;
    using System.Web.UI;
    using System.Web.UI.WebControls;
    using System.Web.UI.WebControls.WebParts;
    using System.Web.UI.HtmlControls;
    using Ralvorix;
    
    
    internal class FastObjectFactory_app_web_y3jcdhhk {
        
        private FastObjectFactory_app_web_y3jcdhhk() {
        }
        
        private static object Create_ASP_configuration_helpdesklook_headerexample_aspx() {
            return new ASP.configuration_helpdesklook_headerexample_aspx();
        }
        
        private static object Create_ASP_configuration_helpdesklook_helpdesklookactions_aspx() {
            return new ASP.configuration_helpdesklook_helpdesklookactions_aspx();
        }
        
        /// <summary>
        /// Calls the parameterless constructor, so the shared dependency list is built on the first
        /// call.
        /// </summary>
        private static object Create_ASP_configuration_helpdesklook_default_aspx() {
            return new ASP.configuration_helpdesklook_default_aspx();
        }
    }
}
