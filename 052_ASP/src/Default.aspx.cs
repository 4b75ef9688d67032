/*
 * Page code for the asset radar default view, where AssetRadarServerConfig.LoadDefault fills the
 * server name, server list and licence fields that the markup reads.
 */
using LS;
using LS.CF;
using LS.Enums;
using LS.Models;
using System.Collections.Generic;

public partial class Scanning_AssetRadar_Default : NoViewStatePage, System.Web.SessionState.IRequiresSessionState
{
    #region Variables

    public string ServerName;
    public List<ScanServer> Servers;
    public License Licence;
    public bool SingleServer;

    #endregion

    #region Events

    protected void Page_Load(object sender, System.EventArgs e)
    {
        // The fields are passed by ref so that the loader assigns them directly.
        AssetRadarServerConfig.LoadDefault(ref ServerName, ref Servers, ref Licence);
    }

    #endregion
}
