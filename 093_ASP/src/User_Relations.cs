/*
 * Gathers a user's asset relations for the relations view. Request parameters identify the user,
 * and Active Directory supplies the OU and group object IDs. Those values feed the relation
 * lookup. Edit mode, requested with edit=1, adds a role check and loads the list of relation
 * types.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.Caching;
using System.Web.Profile;
using System.Web.SessionState;
using ASP;
using LS;
using LS.Controllers;
using LS.DAL;
using LS.Enums;
using LS.Models.ActiveDirectory;
using LS.Models.Assets;

public class User_Relations : NoViewStatePage, IRequiresSessionState
{
	public bool Editing;

	public string Username;

	public string Userdomain;

	public string Email;

	public string Upn;

	public string Ou;

	public List<int> AdObjectIds;

	public AdUser AdUser;

	public List<AssetUserRelation> AssetUserRelations = new List<AssetUserRelation>();

	public List<AssetRelationType> RelationTypes = new List<AssetRelationType>();

	protected DefaultProfile Profile
	{
		get
		{
			return (DefaultProfile)Context.Profile;
		}
	}

	protected global_asax ApplicationInstance
	{
		get
		{
			return (global_asax)Context.ApplicationInstance;
		}
	}

	protected void Page_Load(object sender, EventArgs e)
	{
		AssetRelationController assetRelationController = new AssetRelationController(new AssetRelationRepository());
		ActiveDirectoryRepository repository = new ActiveDirectoryRepository();
		ActiveDirectoryController activeDirectoryController = new ActiveDirectoryController(repository);
		Username = base.Request["Username"];
		Userdomain = base.Request["Userdomain"];
		Email = base.Request["Email"];
		Upn = base.Request["Upn"];
		AdUser = activeDirectoryController.GetAdUser(Userdomain, Username, Email, Upn);
		// Ou and AdObjectIds stay null when no directory user is found.
		if (AdUser != null)
		{
			Ou = AdUser.Ou;
			AdObjectIds = (from x in AdUser.AdGroups
			select x.AdObjectId).ToList();
		}
		// Relations are loaded for a domain and user name pair, a UPN, or an OU. An OU is only
		// present when the directory user was found.
		if ((!string.IsNullOrEmpty(Username) && !string.IsNullOrEmpty(Userdomain)) || (!string.IsNullOrEmpty(Upn) || !string.IsNullOrEmpty(Ou)))
		{
			// When the request has no Upn but the directory user was found, that user's Upn is
			// passed instead.
			AssetUserRelations = assetRelationController.GetAssetUserRelations(Username, Userdomain, Ou, AdObjectIds, (AdUser != null && string.IsNullOrEmpty(Upn)) ? AdUser.Upn : Upn);
		}
		// Only the exact value 1 turns edit mode on.
		Editing = (base.Request["edit"] == "1");
		if (Editing)
		{
			// The role check runs before any relation types are loaded.
			LS.User.Current().CheckRoleRedirect(Permission.ManageRelations);
			RelationTypes = assetRelationController.GetAssetRelationTypes(RelationType.Undefined);
		}
	}
}
