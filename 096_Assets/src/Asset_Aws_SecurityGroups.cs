/*
 * Loads the security groups of the EC2 instance behind the asset named by the assetId query value
 * and sets a flag telling whether any group holds at least one permission. The instance is
 * resolved first, and its groups are fetched by instance id.
 */
#pragma warning disable 1591

/// <summary>
/// Asset_Aws_SecurityGroups class.
/// </summary>
public class Asset_Aws_SecurityGroups : LS.NoViewStatePage, System.Web.SessionState.IRequiresSessionState {
    
    /// <summary>
    /// InstanceSecurityGroups field.
    /// </summary>
    public System.Collections.Generic.List<LS.Models.AWS.AwsInstanceSecurityGroup> InstanceSecurityGroups;
    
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
    /// Licence field.
    /// </summary>
    public LS.License Licence;
    
    /// <summary>
    /// hasAwsSecurityGroupPermissions field.
    /// </summary>
    public bool hasAwsSecurityGroupPermissions;

    protected void Page_Load(object sender, System.EventArgs e) {
        LS.User.Current().CheckRoleRedirect(LS.Enums.Permission.ViewAssets);
        LS.Controllers.Aws.AwsController awsController = new LS.Controllers.Aws.AwsController(new LS.DAL.Aws.AwsRepository());
        // int.Parse throws when assetId is missing or not a number.
        int assetId = int.Parse(this.Request["assetId"]);
        int awsInstanceId = awsController.GetAwsInstanceByAwsAssetId(assetId).AwsInstanceId;
        InstanceSecurityGroups = awsController.GetAwsInstanceSecurityGroupsByAwsInstanceId(awsInstanceId);
        Licence = (LS.License)LS.Controllers.CacheController.GetFromCache(LS.Enums.CacheItem.License);
        // Adds up the permission counts across all security groups of all instance groups.
        // Example: two instance groups whose groups hold 0 and 3 permissions give 3, so the flag
        // is true; an empty list gives 0 and false.
        hasAwsSecurityGroupPermissions = System.Linq.Enumerable.Sum(InstanceSecurityGroups,
            instanceGroup => System.Linq.Enumerable.Sum(instanceGroup.AwsSecurityGroups,
                securityGroup => securityGroup.AwsSecurityGroupPermissions.Count)) > 0;
    }
    
}

#pragma warning restore 1591
