/*
 * Web page code-behind that, on each load, passes its public server list and licence fields by
 * reference to AssetRadarServerConfig.LoadServers so that method can set them.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;

using LS;
using LS.Models.AssetRadar;
using LS.DAL;
using LS.CF;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;

public partial class Scanning_AssetRadar_Servers : LS.NoViewStatePage, IRequiresSessionState
{
    public List<LS.Models.AssetRadar.AssetRadarServer> Servers = new List<LS.Models.AssetRadar.AssetRadarServer>();


    public License Licence;

    protected void Page_Load(object sender, EventArgs e)
    {
        // Because both go by ref, LoadServers can swap out the empty list the Servers field starts
        // with, not just add to it.
        LS.CF.AssetRadarServerConfig.LoadServers(ref Servers, ref Licence);
    }
}
