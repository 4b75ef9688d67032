/*
 * Fills a new EchoViewModel after the Asset_LsAgent_View permission check. It holds the relay
 * configuration, the config and the scan server list, and the cached license is exposed alongside.
 */
using System;
using System.Web.UI.WebControls;
using LS.Controllers;
using LS.DAL;
using LS.Enums;
using LS.Models.ViewModels;

public partial class Scanning_Echo_RemoteServiceConfiguration : LS.NoViewStatePage, System.Web.SessionState.IRequiresSessionState
{
    public EchoViewModel ViewModel { get; set; }
    public LS.License License { get; set; }

    protected void Page_Load(object sender, EventArgs e)
    {
        // ViewModel and License are null until Page_Load assigns them here, since they are
        // properties without initializers.
        this.ViewModel = new EchoViewModel();
        this.License = (LS.License)CacheController.GetFromCache(CacheItem.License);
        LS.User.Current().CheckRoleRedirect(LS.Enums.Permission.Asset_LsAgent_View);
        var echoController = new LsAgentController(new LsAgentRepository());
        var configController = new ConfigController(new ConfigRepository());

        ViewModel.RelayConfig = echoController.GetLsAgentRelayConfig();
        ViewModel.Config = configController.GetConfig(new string[] { });
        // The scan server rows come ordered by Servername through the cache helper, under the key
        // web60scanServers.
        ViewModel.Scanservers = LS.DB.GetDataFromCache(false, 30, "web60scanServers", "SELECT * FROM tsysASServers ORDER BY Servername");

    }
}
