public partial class Extradata : LS.NoViewStatePage, System.Web.SessionState.IRequiresSessionState {
    
    /// <summary>
    /// Profile property.
    /// </summary>
    protected global::System.Web.Profile.DefaultProfile Profile {
        get {
            return ((global::System.Web.Profile.DefaultProfile)(this.Context.Profile));
        }
    }
    
    /// <summary>
    ///ApplicationInstance 属性。
    ///</summary>
    protected new global::ASP.global_asax ApplicationInstance {
        get {
            // Hides the base ApplicationInstance with a version cast to global_asax, so callers
            // get the application's concrete type.
            return ((global::ASP.global_asax)(this.Context.ApplicationInstance));
        }
    }
    
    /// <summary>
    ///Master 属性。
    ///</summary>
    public new global::ASP.asset_master Master {
        get {
            // Hides the base Master with a cast to asset_master; a master page of another type
            // would throw InvalidCastException here.
            return ((global::ASP.asset_master)(base.Master));
        }
    }
    
    protected void Page_Load(object sender, System.EventArgs e) {
        
    }
    
    /// <summary>
    /// This field initializer runs at every construction of the page, reading the cached license
    /// item through CacheController and casting it to LS.License.
    /// </summary>
    public LS.License License = (LS.License)LS.Controllers.CacheController.GetFromCache(LS.Enums.CacheItem.License);
}
