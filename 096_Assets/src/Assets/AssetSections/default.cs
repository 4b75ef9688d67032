/*
 * Runs the VPC section of an AWS asset summary. Page_Load checks ViewAssets, then loads the AWS
 * container for the assetId query value along with the cached licence. The derived page class adds
 * no controls of its own. Its render delegate runs awsconfig.aspx three times through
 * Server.Execute, once each for subnets, VPC security groups and instances, passing along the
 * request's asset id. The page's own code file and both master pages are registered as its file
 * dependencies.
 */
#pragma warning disable 1591

namespace AssetSections {
    
    
    /// <summary>
    /// Assets_AssetSections_AwsEc2VPC class.
    /// </summary>
    public class Assets_AssetSections_AwsEc2VPC : LS.NoViewStatePage, System.Web.SessionState.IRequiresSessionState {
        
        /// <summary>
        /// AwsContainer field.
        /// </summary>
        public LS.Models.AWS.AwsContainer AwsContainer;

        /// <summary>
        /// Profile property.
        /// </summary>
        protected new System.Web.Profile.DefaultProfile Profile {
            get {
                return ((System.Web.Profile.DefaultProfile)(this.Context.Profile));
            }
        }
        
        /// <summary>
        /// ApplicationInstance property.
        /// </summary>
        protected new ASP.global_asax ApplicationInstance {
            get {
                return ((ASP.global_asax)(this.Context.ApplicationInstance));
            }
        }
        
        /// <summary>
        /// Master property.
        /// </summary>
        public new ASP.asset_master Master {
            // Casts the base master page to the asset master type; a master of another type makes
            // the cast throw, and a missing one gives null.
            get {
                return ((ASP.asset_master)(base.Master));
            }
        }
        
        /// <summary>
        /// License field.
        /// </summary>
        public LS.License License;

        protected void Page_Load(object sender, System.EventArgs e) {
            LS.User.Current().CheckRoleRedirect(LS.Enums.Permission.ViewAssets);
            // int.Parse throws when assetId is missing or not a number.
            int assetId = int.Parse(this.Request["assetId"]);
            LS.Controllers.Aws.AwsController awsController = new LS.Controllers.Aws.AwsController(new LS.DAL.Aws.AwsRepository());
            // Same call and eleven true options as the subnets page; the result stays in
            // AwsContainer.
            AwsContainer = awsController.GetAwsContainerByAssetId(assetId, true, true, true, true, true, true, true, true, true, true, true);
            License = (LS.License)LS.Controllers.CacheController.GetFromCache(LS.Enums.CacheItem.License);
        }
    }
}

namespace ASP {
    
    
    /// <summary>
    /// asset_aws_summarysections_awsec2vpc_aspx class.
    /// </summary>
    /// <remarks>
    /// Auto-generated class.
    /// </remarks>
    public class asset_aws_summarysections_awsec2vpc_aspx : global::AssetSections.Assets_AssetSections_AwsEc2VPC, System.Web.IHttpHandler {
        
        /// <summary>
        /// asset_aws_summarysections_awsec2vpc_aspx constructor.
        /// </summary>
        /// <remarks>
        /// Auto-generated constructor.
        /// </remarks>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public asset_aws_summarysections_awsec2vpc_aspx() {
            string[] dependenciesArr;
            this.AppRelativeVirtualPath = "~/Asset/Aws/SummarySections/AwsEc2VPC.aspx";
            // The static flag means only the first instance builds the dependency list; later ones
            // reuse the stored object.
            if ((global::ASP.asset_aws_summarysections_awsec2vpc_aspx.@__initialized == false)) {
                // Six paths are listed: this page and its code file, plus asset.master and
                // main.master with their code files.
                dependenciesArr = new string[6];
                dependenciesArr[0] = "~/Asset/Aws/SummarySections/AwsEc2VPC.aspx";
                dependenciesArr[1] = "~/Asset/Aws/SummarySections/AwsEc2VPC.aspx.cs";
                dependenciesArr[2] = "~/asset.master";
                dependenciesArr[3] = "~/asset.master.cs";
                dependenciesArr[4] = "~/main.master";
                dependenciesArr[5] = "~/main.master.cs";
                global::ASP.asset_aws_summarysections_awsec2vpc_aspx.@__fileDependencies = this.GetWrappedFileDependencies(dependenciesArr);
                global::ASP.asset_aws_summarysections_awsec2vpc_aspx.@__initialized = true;
            }
        }
        
        /// <summary>
        /// __BuildControlTree method.
        /// </summary>
        /// <remarks>
        /// Auto-generated method.
        /// </remarks>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void __BuildControlTree(global::ASP.asset_aws_summarysections_awsec2vpc_aspx __ctrl) {
            this.EnableViewState = false;
            this.InitializeCulture();
            __ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.__Render__control1));
        }
        
        /// <summary>
        /// __Render__control1 method.
        /// </summary>
        /// <remarks>
        /// Auto-generated method.
        /// </remarks>
        private void __Render__control1(System.Web.UI.HtmlTextWriter __w, System.Web.UI.Control parameterContainer) {
            // The request value is concatenated as it stands. Query-string lookup in ASP.NET
            // ignores case, so AssetId reads the same value Page_Load parsed as assetId. Example:
            // AssetId 42 gives prefix +
            // Asset/Aws/SummarySections/awsconfig.aspx?AssetID=42&subdet=, and each call below
            // adds its section name.
            string href = (LS.General.PathPrefix() + ("Asset/Aws/SummarySections/awsconfig.aspx?AssetID=" + (this.Request["AssetId"] + "&subdet=")));
            // Subnets run first, then security groups, then instances; each executed page finishes
            // before the next one starts.
            this.Server.Execute((href + "AWSSubnets"));
            this.Server.Execute((href + "AWSVPCSecurityGroups"));
            this.Server.Execute((href + "AWSInstances"));
        }
        
        /// <summary>
        /// FrameworkInitialize method.
        /// </summary>
        /// <remarks>
        /// Auto-generated method.
        /// </remarks>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void FrameworkInitialize() {
            base.FrameworkInitialize();
            this.__BuildControlTree(this);
            this.AddWrappedFileDependencies(global::ASP.asset_aws_summarysections_awsec2vpc_aspx.@__fileDependencies);
            // Turns on ASP.NET request validation for later reads of the request collections.
            this.Request.ValidateInput();
        }
        
        /// <summary>
        /// GetTypeHashCode method.
        /// </summary>
        /// <remarks>
        /// Auto-generated method.
        /// </remarks>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override int GetTypeHashCode() {
            return 5381;
        }
        
        /// <summary>
        /// ProcessRequest method.
        /// </summary>
        /// <remarks>
        /// Auto-generated method.
        /// </remarks>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override void ProcessRequest(System.Web.HttpContext context) {
            // The base page runs the lifecycle: Page_Load fills the fields before the render
            // delegate executes the three subpages.
            base.ProcessRequest(context);
        }
        
        private static bool @__initialized;
        
        private static object @__fileDependencies;
    }
}

#pragma warning restore 1591
