/*
 * Reads the asset ID from the request, then fills public tables for the page: the asset's
 * antivirus products, its installed software that matches the antivirus list, and its UPS
 * readings. Page_Load fills three tables with three parameterized queries that share that one ID.
 */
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
    /// These start as empty tables, so any table Page_Load does not replace stays empty instead of
    /// null.
    /// </summary>
    public DataTable DsWhichVmwareHost = new DataTable();
    public DataTable DsUps = new DataTable();
    public DataTable DsAntivirus = new DataTable();
    public DataTable DsAntivirusSoftware = new DataTable();
    public DataTable DsAntivirusServer = new DataTable();
    public string IndirectDataUrl = "";

    /// <summary>
    /// The summary's antivirus rows (tblAntivirus, as the scanning service stores them, and the installed software that
    /// the anti-virus list tsysantivirus names) and UPS values (tblUps). No table holds a server's antivirus apart.
    /// </summary>
    protected void Page_Load(object sender, System.EventArgs e)
    {
        int assetId;
        // A missing or non-numeric AssetID leaves assetId at 0, so the queries run with 0 instead
        // of throwing.
        int.TryParse(Request["AssetID"], out assetId);
        DsAntivirus = DB.ExecuteDataset("SELECT DisplayName, onAccessScanningEnabled, productUpToDate FROM tblAntivirus WHERE AssetID = @assetId ORDER BY DisplayName",
            DB.NewDBParameter("@assetId", assetId));
        // The inner joins keep only software whose name exactly matches an entry in tsysantivirus,
        // and return the names alone.
        DsAntivirusSoftware = DB.ExecuteDataset(@"SELECT tblSoftwareUni.softwareName FROM tblSoftware INNER JOIN tblSoftwareUni ON tblSoftwareUni.SoftID = tblSoftware.softID
    INNER JOIN tsysantivirus ON tsysantivirus.software = tblSoftwareUni.softwareName WHERE tblSoftware.AssetID = @assetId ORDER BY tblSoftwareUni.softwareName",
            DB.NewDBParameter("@assetId", assetId));
        // Each query builds its own parameter object instead of reusing one.
        DsUps = DB.ExecuteDataset("SELECT Manufacturer, Model, BatteryStatus, EstimatedMinutesRemaining FROM tblUps WHERE AssetId = @assetId", DB.NewDBParameter("@assetId", assetId));
    }
}
