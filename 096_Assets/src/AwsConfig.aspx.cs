/*
 * Works out, from the request, which summary section page to embed, its icon, its display title,
 * and whether the fuller view is allowed. With long=1 only the row-view path is built. Otherwise
 * subdet, minus its first three characters, picks the section. For security groups and subnets,
 * AWS data is also loaded to set showAll.
 */
using System;
using System.Linq;

public partial class Asset_Aws_AwsConfig : LS.NoViewStatePage
{
    public LS.License Licence;
    public string sectionPath;
    public string sectionName;
    public string imagePath;
    public bool showAll;

    private LS.Controllers.Aws.AwsController awsController;

    protected void Page_Load(object sender, EventArgs e)
    {
        LS.User u = LS.User.Current();

        u.CheckRoleRedirect(LS.Enums.Permission.ScanAssets);
        
        if (Request["long"] != "1")
        {
            Licence = (LS.License)LS.Controllers.CacheController.GetFromCache(LS.Enums.CacheItem.License);

            // Substring(3) throws if subdet is shorter than three characters, and a missing subdet
            // gives a null reference; for example xyzTags becomes Tags.
            sectionName = Request["subdet"].Substring(3);

            // These three sections have their own pages named after the section, while every other
            // section goes through the generic table view, which also receives subdet.
            if (LS.Strings.LCase(sectionName) == "network" || LS.Strings.LCase(sectionName) == "securitygroups" || LS.Strings.LCase(sectionName) == "subnets")
            {
                sectionPath = LS.General.PathPrefix() + "Asset/Aws/SummarySections/" + sectionName + ".aspx?assetid=" + Request["assetid"];
            }
            else
            {
                sectionPath = LS.General.PathPrefix() + "Asset/Aws/SummarySections/ConfigDataTableView.aspx?assetid=" + Request["assetid"] + "&subdet=" + Request["subdet"];
            }

            // Int32.Parse throws if assetId is missing or not numeric; Request lookups ignore key
            // case, so this reads the same value as assetid above.
            int assetId = Int32.Parse(Request["assetId"]);

            switch (LS.Strings.LCase(sectionName))
            {
                case "tags":
                    imagePath = LS.General.GetImagePath("aws_tags16.png");
                    break;
                case "network":
                    imagePath = LS.General.GetImagePath("network.png");
                    break;
                case "interfaces":
                    imagePath = LS.General.GetImagePath("awsinterfaces.gif");
                    break;
                case "volumes":
                    imagePath = LS.General.GetImagePath("awsvolumes.png");
                    break;
                case "securitygroups":
                    imagePath = LS.General.GetImagePath("awsSecurities.png");

                    awsController = new LS.Controllers.Aws.AwsController(new LS.DAL.Aws.AwsRepository());
                    int awsInstanceId = awsController.GetAwsInstanceByAwsAssetId(assetId).AwsInstanceId;

                    var securityGroups = awsController.GetAwsInstanceSecurityGroupsByAwsInstanceId(awsInstanceId);

                    // Sums permission counts across every security group of every entry, so groups
                    // holding 0 and 3 permissions give 3, and showAll is then true only if the
                    // licence also allows features.
                    showAll = Licence.HasAccessToFeatures() && securityGroups.Select(i => i.AwsSecurityGroups.Select(j => j.AwsSecurityGroupPermissions.Count).Sum()).Sum() > 0;
                    break;
                case "instances":
                    imagePath = LS.General.GetImagePath("aws_instances16.png");
                    break;                   
                case "vpcsecuritygroups":
                    imagePath = LS.General.GetImagePath("awssecurities.png");
                    // Trims the sectionName value a second time, so the title drops the leading
                    // vpc, for example VpcSecurityGroups becomes SecurityGroups.
                    sectionName = sectionName.Substring(3);
                    break;
                case "subnets":
                    imagePath = LS.General.GetImagePath("awssubnets.gif");
                    awsController = new LS.Controllers.Aws.AwsController(new LS.DAL.Aws.AwsRepository());
                    var container = awsController.GetAwsContainerByAssetId(assetId, true, true, true, true, true, true, true, true, true, true, true);
                    
                    // showAll is true when the licence allows it and at least one subnet has an
                    // IPv6 CIDR block.
                    showAll = Licence.HasAccessToFeatures() && container.AwsSubnets.Select(i => i.AwsSubnetIpv6CidrBlocks.Count).Sum() > 0;
                    break;
            }

            // Runs after the switch so the vpc trim above is reflected in the displayed title.
            sectionName = LS.Strings.CamelCaseSplit(LS.Strings.CamelCase(sectionName));
        }
        else
        {
            // The long view skips licence, icon and title work, leaving sectionName and imagePath
            // null.
            sectionPath = LS.General.PathPrefix() + "Asset/Aws/SummarySections/ConfigDataTableRowView.aspx?assetid=" + Request["assetid"] + "&subdet=" + Request["subdet"];
        }
    }
}
