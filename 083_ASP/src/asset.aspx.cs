using System.Data;
using System.Data.SqlClient;
using System.Web;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using LS;

public partial class asset : NoViewStatePage {
    public bool AssetDashboard;
    public int Tel;
    public System.Globalization.NumberStyles numberStyle;
    public string featureGatingQuerystring;
    public License License;
    public bool CanGetSshVolumes;
    public bool CanGetMacPartitions;
    public string ParamsForIndirectDataUrl;

    /// <summary>
    /// The tables start empty rather than null, so the page markup can read them even when nothing
    /// fills them.
    /// </summary>
    public DataTable DsWhichVmwareHost = new DataTable();
    public DataTable DsUps = new DataTable();
    public DataTable DsAntivirus = new DataTable();
    public DataTable DsAntivirusSoftware = new DataTable();
    public DataTable DsAntivirusServer = new DataTable();
    /// <summary>
    /// Empty by default, so the markup writes nothing when no URL is set.
    /// </summary>
    public string IndirectDataUrl = "";
}
