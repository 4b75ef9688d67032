/*
 * Shows the relations of one asset. Once the view-permission check passes, a relation controller
 * created per request fetches the combined relations for the AssetID query value into a public
 * table for the markup.
 */
using System;
using System.Data;
using System.Web.Profile;
using LS;
using LS.Controllers;
using LS.DAL;
using LS.Enums;


public partial class Asset_Summary_ShowRelations : NoViewStatePage
{
  
    public DataTable CombinedRelations = new DataTable();

    protected DefaultProfile Profile { get { return (DefaultProfile)Context.Profile; } }
    protected ASP.global_asax ApplicationInstance { get { return (ASP.global_asax)(Context.ApplicationInstance); } }

    protected void Page_Load(object sender, EventArgs e)
    {
        LS.User.Current().CheckRoleRedirect(Permission.View);

        var relationController = new AssetRelationController(new AssetRelationRepository());
        this.CombinedRelations = relationController.GetCombinedRelations(int.Parse(Request["AssetID"]));
    }
}
