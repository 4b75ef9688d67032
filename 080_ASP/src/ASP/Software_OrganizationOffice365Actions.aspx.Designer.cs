namespace ASP {
    
    
    public class software_organizationoffice365actions_aspx : global::Software_OrganizationOffice365Actions, System.Web.IHttpHandler
    {
        private static bool @__initialized;
        
        private static object @__fileDependencies;
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public software_organizationoffice365actions_aspx() {
            this.AppRelativeVirtualPath = "~/Software/OrganizationOffice365Actions.aspx";
            if ((software_organizationoffice365actions_aspx.@__initialized == false)) {
                string[] dependencies = new string[2];
                dependencies[0] = "~/Software/OrganizationOffice365Actions.aspx";
                dependencies[1] = "~/Software/OrganizationOffice365Actions.aspx.cs";
                software_organizationoffice365actions_aspx.@__fileDependencies = this.GetWrappedFileDependencies(dependencies);
                software_organizationoffice365actions_aspx.@__initialized = true;
            }
        }
        
        #region Control Tree Construction
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void __BuildControlTree(software_organizationoffice365actions_aspx __ctrl) {
            __ctrl.EnableViewState = false;
            this.InitializeCulture();
        }
        #endregion
        
        #region Build Methods
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void FrameworkInitialize() {
            base.FrameworkInitialize();
            this.__BuildControlTree(this);
            AddWrappedFileDependencies(@__fileDependencies);
            this.Request.ValidateInput();
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override int GetTypeHashCode() {
            return 5381;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override void ProcessRequest(System.Web.HttpContext context) {
            base.ProcessRequest(context);
        }
        #endregion
    }
}
