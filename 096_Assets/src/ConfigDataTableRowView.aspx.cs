/*
 * Shows one AWS record for an asset as a data table. Page_Load checks read permission and picks a
 * fill method from the lowercased "subdet" request value. Each fill method sets dataTable and
 * imagePath for the page. The instance case loads by asset id directly. The AMI and host cases
 * first load the asset's AWS instance, then fetch the row that its AMI or host id points to. The
 * title is trimmed only after the fill method has run, so a rename made there is what gets
 * displayed.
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

public partial class Asset_Aws_ConfigDataTableRowView : NoViewStatePage
{

    //properties
    AwsController awsController = new AwsController(new AwsRepository());
    public DataTable dataTable;
    public string title;
    public string imagePath;
    
    

    protected void Page_Load(object sender, EventArgs e)
    {
        LS.User.Current().CheckRoleRedirect(Permission.Read);

        title = Request["subdet"];

        //fill the table
        dataTable = new DataTable();
        // An unmatched value leaves dataTable as the empty table created above and imagePath null.
        switch (Strings.LCase(title))
        {
            case "awsinstance":
            case "awsinstanceinformation":
                FillObjectWithInstance();
                break;
            case "awsami":
                FillObjectWithAmi();
                break;
            case "awshost":
                FillObjectWithHost();
                break;
        }
        //display the title without the aws in front
        title = title.Substring(3);
    }

    private void FillObjectWithInstance()
    {
        dataTable = awsController.GetAwsInstanceByAssetId(Convert.ToInt32(Request["assetid"]));
        imagePath = General.GetImagePath("aws_instance16.png");
        // Renaming before Page_Load trims three characters makes both instance values display as
        // "Instance".
        if (Strings.LCase(title).Equals("awsinstanceinformation"))
        {
            title = "awsInstance";
        }
    }
    private void FillObjectWithAmi()
    {
        dataTable = awsController.GetAwsAmiByAwsAmiId(GetAwsInstance().AwsAmiId);
        // The key column is removed, so the page gets the AMI fields without their id.
        dataTable.Columns.Remove("AWSAmiId");
        imagePath = General.GetImagePath("aws_ami16.png");
    }
    private void FillObjectWithHost()
    {
        dataTable = awsController.GetAwsHostByAwsHostId(GetAwsInstance().AwsHostId);
        dataTable.Columns.Remove("AWSHostId");
        imagePath = General.GetImagePath("host1_16.png");
    }
    private AwsInstance GetAwsInstance()
    {
        // Convert.ToInt32 turns a missing assetid value into 0, so the lookup then runs with asset
        // id 0.
        return awsController.GetAwsInstanceAndExtrasByAwsAssetId(Convert.ToInt32(Request["assetid"]), true, false, false, false, false, false, false,
            false, true);
    }
}
