/*
 * Lists AWS child records of an asset as a table, chosen by the lowercased "subdet" request value.
 * The choices are tags, volumes, network interfaces, instances and VPC security groups. Each fill
 * method loads dataTable and sets imagePath. It also names the columns the page treats specially
 * in memoryColumns, hoverColumns or urlColumns. Tags, volumes and interfaces are found through the
 * asset's AWS instance, while instances and security groups are found through its AWS container.
 * The licence is read from cache on every load and exposed to the page.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Web.UI;
using System.Web.UI.WebControls;
using LS;
using LS.Controllers;
using LS.Controllers.Aws;
using LS.DAL.Aws;
using LS.Enums;
using LS.Models.AWS;

public partial class Asset_Aws_ConfigDataTableView : NoViewStatePage
{
    //properties
    public DataTable dataTable;
    public List<string> memoryColumns = new List<string>();
    public List<string> hoverColumns = new List<string>();
    public List<string> urlColumns = new List<string>();
    /// <summary>
    /// Holds one entry per table row, in row order, filled by PrepareUrls from a column that is
    /// then removed.
    /// </summary>
    public List<string> urlDetails = new List<string>();
    public string imagePath;
    public string title;
    public License Licence;
    AwsController awsController = new AwsController(new AwsRepository());

    protected void Page_Load(object sender, EventArgs e)
    {
        LS.User.Current().CheckRoleRedirect(Permission.Read);

        Licence = (License)CacheController.GetFromCache(CacheItem.License);
        title = Request["subdet"];

        //fill the table
        dataTable = new DataTable();
        // Unrecognised values leave the empty table, a null imagePath and all column lists empty.
        switch (Strings.LCase(title))
        {
            case "awstags":
                FillObjectWithTags();
                break;
            case "awsvolumes":
                FillObjectWithVolumes();
                break;
            case "awsinterfaces":
                FillObjectWithInterfaces();
                break;
            case "awsinstances":
                FillObjectWithInstances();
                break;
            case "awsvpcsecuritygroups":
                FillObjectWithVPCSecurityGroups();
                break;
        }
        //display the title without the aws in front
        title = title.Substring(3);
    }

    private void FillObjectWithTags()
    {
        dataTable = awsController.GetAwsTagsByAwsInstanceId(GetAwsInstanceId());
        imagePath = General.GetImagePath("aws_tags16.png");
        hoverColumns.Add("value");
    }
    private void FillObjectWithVolumes()
    {
        dataTable = awsController.GetAwsVolumesByAwsInstanceId(GetAwsInstanceId());
        imagePath = General.GetImagePath("diskpartition.png");
        memoryColumns.Add("size");
    }
    private void FillObjectWithInterfaces()
    {
        dataTable = awsController.GetAwsNetworkInterfacesByAwsInstanceId(GetAwsInstanceId());
        imagePath = General.GetImagePath("network.png");
        hoverColumns.Add("privatedns");
    }
    private void FillObjectWithInstances()
    {
        var assetId = int.Parse(Request["assetId"]);
        var awsContainer = awsController.GetAwsContainerByAssetId(assetId, true, true, true, true, true, true, true, true, true, true, true);

        dataTable = awsController.GetAwsInstancesByAwsContainerId(awsContainer.AwsContainerId);
        // Only the display caption changes; code still reaches the column as AMIGroupID.
        dataTable.Columns["AMIGroupID"].Caption = "AMI Group ID";
        imagePath = General.GetImagePath("aws_instance16.png");
        // Collects each instance's AssetId as the URL detail for the name column, then drops
        // AssetId from the table.
        PrepareUrls("name", "AssetId", true);
    }
    private void FillObjectWithVPCSecurityGroups()
    {
        var assetId = int.Parse(Request["assetId"]);
        var awsContainer = awsController.GetAwsContainerByAssetId(assetId, true, true, true, true, true, true, true, true, true, true, true);

        dataTable = awsController.GetAwsSecurityGroupByAwsContainerId(awsContainer.AwsContainerId);
        imagePath = General.GetImagePath("Security.png");
        hoverColumns.Add("name");
    }

    /// <summary>
    /// Resolves the asset's AWS instance first, because the tag, volume and interface queries are
    /// keyed by instance id, not asset id.
    /// </summary>
    private int GetAwsInstanceId()
    {
        var assetId = int.Parse(Request["assetId"]);
        var awsInstanceId = awsController.GetAwsInstanceByAwsAssetId(assetId).AwsInstanceId;
        return awsInstanceId;
    }

    private void PrepareUrls(string urlColumn, string urlDetail, bool hideUrlDetail = true)
    {
        urlColumns.Add(urlColumn);
        // Values must be read before the column is removed below. For example, rows with AssetId
        // 5, 8 and 9 give urlDetails 5, 8, 9 and leave the table without AssetId.
        foreach (DataRow dataRow in dataTable.Rows)
        {
            urlDetails.Add(dataRow[urlDetail].ToString());
        }
        // With hideUrlDetail false, the detail column stays visible alongside the URL column.
        if (hideUrlDetail) { dataTable.Columns.Remove(urlDetail); }
        
    }
}
