/*
 * Loads the security groups attached to the AWS instance behind the AssetId query value, after a
 * read-permission check, and exposes them with a permission flag for the page.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using LS;
using LS.Controllers;
using LS.Controllers.Aws;
using LS.DAL.Aws;
using LS.Enums;
using LS.Models.AWS;

    public partial class Asset_Aws_SecurityGroups : NoViewStatePage
    {
        private readonly AwsController _awsController = new AwsController(new AwsRepository());

        //properties
        public IList<AwsInstanceSecurityGroup> InstanceSecurityGroups;
        public bool hasAwsSecurityGroupPermissions;

        protected void Page_Load(object sender, EventArgs e)
        {
            User.Current().CheckRoleRedirect(Permission.Read);
            // Convert.ToInt32 returns 0 for a missing AssetId, so the lookups then run with asset
            // id 0.
            FillInstance(Convert.ToInt32(Request.QueryString["AssetId"]));

        }

        private void FillInstance(int assetId)
        {
            // True when any security-group permission IP range row exists at all; the query is not
            // narrowed to this instance.
            hasAwsSecurityGroupPermissions = _awsController.GetAwsSecurityGroupPermissionIpRanges().Rows.Count > 0;
            var awsInstance = _awsController.GetAwsInstanceByAwsAssetId(assetId);
            // Security groups are keyed by instance id, so the asset id is first resolved to its
            // AWS instance.
            InstanceSecurityGroups = _awsController.GetAwsSecurityGroupsByInstanceId(awsInstance.AwsInstanceId, true,
                true, true);

        }
    }
