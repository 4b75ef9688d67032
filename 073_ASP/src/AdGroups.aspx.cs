/*
 * Lists the Active Directory groups linked to one asset. After the view-permission check, it
 * parses AssetID from the request and fills a public list that the page markup renders.
 */
using System;
using System.Collections.Generic;
using System.Web.Profile;
using LS;
using LS.Controllers;
using LS.DAL;
using LS.Enums;
using LS.Models.ActiveDirectory;


public partial class Asset_Summary_AdGroups : NoViewStatePage
{
    public List<AdGroup> AdGroups = new List<AdGroup>();

    protected DefaultProfile Profile { get { return (DefaultProfile)Context.Profile; } }
    protected ASP.global_asax ApplicationInstance { get { return (ASP.global_asax)(Context.ApplicationInstance); } }

    protected void Page_Load(object sender, EventArgs e)
    {
        LS.User.Current().CheckRoleRedirect(Permission.View);

        // int.Parse throws if AssetID is missing or not an integer, so no lookup runs.
        var assetId = int.Parse(Request["AssetID"]);
        var activeDirectoryController = new ActiveDirectoryController(new ActiveDirectoryRepository());
        this.AdGroups = activeDirectoryController.GetAssetAdGroups(assetId);
    }
}
