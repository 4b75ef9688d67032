/*
 * Loads one asset radar server and the licence, by ref, into the public fields that the
 * single-server view reads.
 */
using LS.CF;
using LS.Enums;

public partial class Scanning_AssetRadar_SingleServer : LS.NoViewStatePage, System.Web.SessionState.IRequiresSessionState
{
    public LS.License Licence;
    public LS.Models.AssetRadar.AssetRadarServer SingleServer;

    protected void Page_Load(object sender, System.EventArgs e)
    {
        AssetRadarServerConfig.LoadServer(ref SingleServer, ref Licence);
    }
}
