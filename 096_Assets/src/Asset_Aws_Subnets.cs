/*
 * Loads the AWS container for the asset named by the assetId query value, together with the cached
 * licence, after the ViewAssets check. hasAwsSubnetIpv6CidrBlocks is declared here but not
 * assigned in this code, so it keeps its default of false.
 */
#pragma warning disable 1591

/// <summary>
/// Asset_Aws_Subnets class.
/// </summary>
public class Asset_Aws_Subnets : LS.NoViewStatePage, System.Web.SessionState.IRequiresSessionState {
    
    /// <summary>
    /// AwsContainer field.
    /// </summary>
    public LS.Models.AWS.AwsContainer AwsContainer;
    
    /// <summary>
    /// License field.
    /// </summary>
    public LS.License License;
    
    /// <summary>
    /// hasAwsSubnetIpv6CidrBlocks field.
    /// </summary>
    public bool hasAwsSubnetIpv6CidrBlocks;

    protected void Page_Load(object sender, System.EventArgs e) {
        LS.User.Current().CheckRoleRedirect(LS.Enums.Permission.ViewAssets);
        // int.Parse throws when assetId is missing or not a number.
        int assetId = int.Parse(this.Request["assetId"]);
        LS.Controllers.Aws.AwsController awsController = new LS.Controllers.Aws.AwsController(new LS.DAL.Aws.AwsRepository());
        // All eleven boolean options are passed as true.
        AwsContainer = awsController.GetAwsContainerByAssetId(assetId, true, true, true, true, true, true, true, true, true, true, true);
        License = (LS.License)LS.Controllers.CacheController.GetFromCache(LS.Enums.CacheItem.License);
    }
    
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
}

#pragma warning restore 1591
