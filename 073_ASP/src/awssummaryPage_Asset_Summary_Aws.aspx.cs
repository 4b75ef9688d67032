/*
 * Loads the data an AWS asset summary view reads: the AWS instance for the requested asset with
 * its container, and, for an EC2 environment asset, that asset's container.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using LS;
using LS.Controllers.Aws;
using LS.DAL.Aws;
using LS.Enums;
using LS.Models.AWS;

public partial class Asset_Summary_Aws : NoViewStatePage
{
   
    /// <summary>
    /// Static and readonly, so one controller and repository pair serves every request to this
    /// page.
    /// </summary>
    private static readonly AwsController AwsController = new AwsController(new AwsRepository());
    public AwsInstance DsAwsInstance;
    public AwsContainer DsAwsContainer;

    protected void Page_Load(object sender, EventArgs e)
    {
        LS.User.Current().CheckRoleRedirect(Permission.ViewAssets);

        // int.Parse throws when AssetID or type is missing or not numeric.
        int assetIdForDetails = int.Parse(Request["AssetID"]);
        AssetType assetType = (AssetType)(int.Parse(Request["type"]));

        DsAwsInstance = AwsController.GetAwsInstanceAndExtrasByAwsAssetId(assetIdForDetails);

        if (DsAwsInstance != null) {
            DsAwsInstance.AwsContainer = AwsController.GetAwsContainerByAwsContainerId(DsAwsInstance.AwsContainerId);
        }

        // DsAwsContainer stays null for any other asset type.
        if (assetType == AssetType.AwsEc2Environment) {
            DsAwsContainer = AwsController.GetAwsContainerByAssetId(assetIdForDetails);
        }
    }
}
