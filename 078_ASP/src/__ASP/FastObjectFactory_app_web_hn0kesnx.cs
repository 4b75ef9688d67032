/*
 * Holds static factory methods that each return a new instance of a page or master type, typed as
 * object. A private constructor means the class itself cannot be instantiated.
 */
#pragma warning disable 1591

namespace __ASP {
    
    
    /// <summary>
    ///FastObjectFactory 帮助程序类，可为应用程序中的页面创建快速实例。
    ///</summary>
    internal class FastObjectFactory_app_web_hn0kesnx {
        
        /// <summary>
        /// Being private, this constructor prevents instances, so only the static members are used.
        /// </summary>
        private FastObjectFactory_app_web_hn0kesnx() {
        }
        
        /// <summary>
        ///创建“ASP.knowledgebase_knowledgebaseoptions_knowledgebaseactions_aspx”的自定义实例。
        ///</summary>
        private static object Create_ASP_knowledgebase_knowledgebaseoptions_knowledgebaseactions_aspx() {
            // Each call constructs a new page object, and nothing is cached or shared between
            // calls.
            return new ASP.knowledgebase_knowledgebaseoptions_knowledgebaseactions_aspx();
        }
        
        /// <summary>
        ///创建“ASP.knowledgebase_knowledgebaseoptions_knowledgebaseoptions_master”的自定义实例。
        ///</summary>
        private static object Create_ASP_knowledgebase_knowledgebaseoptions_knowledgebaseoptions_master() {
            // Returns a new instance of the nested knowledgebase options master on every call.
            return new ASP.knowledgebase_knowledgebaseoptions_knowledgebaseoptions_master();
        }
    }
}

#pragma warning restore 1591
