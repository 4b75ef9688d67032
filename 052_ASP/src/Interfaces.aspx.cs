/*
 * Prepares the interfaces view: the loader fills the interface list and the licence, and a query
 * flag turns on single-server mode.
 */
using LS;
using LS.CF;
using LS.Enums;
using System.Collections.Generic;

public partial class Scanning_AssetRadar_Interfaces : NoViewStatePage, System.Web.SessionState.IRequiresSessionState
{
    #region Variables

    /// <summary>
    /// It starts as an empty list but is passed by ref, so the loader may fill or replace it.
    /// </summary>
    public List<LS.Models.InitialNetworkInterface> Interfaces = new List<LS.Models.InitialNetworkInterface>();
    public License Licence;
    public bool SingleServer;

    #endregion

    #region Events

    protected void Page_Load(object sender, System.EventArgs e)
    {
        AssetRadarServerConfig.LoadInterfaces(ref Interfaces, ref Licence);
        // Only the exact value "1" sets the flag, so a missing or different value leaves it false.
        SingleServer = Request["singleserver"] == "1";
    }

    #endregion
}
