namespace ASP {
    
    /// <summary>The precompiled page of ~/helpdesk/RefreshCache.aspx, which the object factory of this part names.</summary>
    public class helpdesk_refreshcache_aspx : global::helpdesk_RefreshCache, System.Web.IHttpHandler {
        
        public helpdesk_refreshcache_aspx() {
            this.AppRelativeVirtualPath = "~/helpdesk/RefreshCache.aspx";
        }
        
        public override int GetTypeHashCode() {
            return -1414113917;
        }
        
        public override void ProcessRequest(System.Web.HttpContext context) {
            base.ProcessRequest(context);
        }
    }
}
