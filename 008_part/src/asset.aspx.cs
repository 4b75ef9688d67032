/*
 * Declares public page fields with starting values: two flags set to false, a counter at zero,
 * five empty DataTables, two URL strings set to empty, and a number style, a license and a
 * feature-gating string left at their defaults.
 */
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using LS;
using LS.Controllers;
using LS.Enums;
using System.Data.SqlClient;
using System.Data.SqlTypes;

public partial class asset : LS.NoViewStatePage
{
    public bool AssetDashboard = false;

    public int Tel = 0;
    public DataTable DsWhichVmwareHost = new DataTable();
    public DataTable DsUps = new DataTable();
    public DataTable DsAntivirus = new DataTable();
    public DataTable DsAntivirusSoftware = new DataTable();
    public DataTable DsAntivirusServer = new DataTable();
    /// <summary>
    /// Until assigned, this holds the enum's zero value, NumberStyles.None.
    /// </summary>
    public System.Globalization.NumberStyles numberStyle;
    public string featureGatingQuerystring;
    public LS.License License;
    public bool CanGetSshVolumes = false;
    public string ParamsForIndirectDataUrl = "";
    public string IndirectDataUrl = "";
}
