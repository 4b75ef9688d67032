/*
 * Checks the current user's echo view permission on load, then fills the view model with agent
 * groups for the page to render.
 */
using System;
using LS;
using LS.Controllers;
using LS.DAL;
using LS.Enums;
using LS.Models.ViewModels;

public partial class Scanning_Echo_Default : NoViewStatePage, System.Web.SessionState.IRequiresSessionState
{
	public EchoViewModel ViewModel = new EchoViewModel();
	/// <summary>
	/// Read from cache when the page object is constructed, before Page_Load runs.
	/// </summary>
	public License License = (License)CacheController.GetFromCache(CacheItem.LicenseInfo);

	protected void Page_Load(object sender, EventArgs e)
	{
		LS.User.Current().CheckRoleRedirect(Permission.echo_View);
		var lsAgentController = new LsAgentController(new LsAgentRepository());
		ViewModel.EchoAssetGroups = lsAgentController.GetLsAgentGroups();
	}
}
