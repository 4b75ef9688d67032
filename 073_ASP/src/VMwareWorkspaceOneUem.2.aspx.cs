/*
 * On load, fetches the device for a positive assetid; the Type property separately reads the
 * asset's type from the assets table and caches it.
 */
using System;
using ADODB;
using ASPTK.Security;
using LS;
using LS.Enums;
using LS.Models.Assets;
using LS.WS;
using LS.Models.NativePerformanceCounters;
using LS.Native;

public partial class Asset_Summary_VMwareWorkspaceOneUem : System.Web.UI.Page
{
    private Int32 assetId;

    protected VMwareWorkspaceOneUEMDevice VMwareWorkspaceOneUEMDevice;

    private AssetType _assetType;
    public AssetType Type
    {
        get
        {
            // The query runs only while the cached value equals Unknown, so a stored Unknown type
            // is queried again on every read.
            if (_assetType == AssetType.Unknown)
            {
                Connection conn = DB.Connect();
                Recordset rs;

                rs = conn.Execute("SELECT type FROM assets WHERE assetid = " + assetId);
                _assetType = (AssetType)rs.Fields["type"].Value;
            }

            return _assetType;
        }
    }


    protected void Page_Load(object sender, EventArgs e)
    {
        assetId = WebSafe.GetInt(Request.QueryString, "assetid", true);

        // A zero or negative id skips the lookup and leaves the device field unset.
        if (assetId > 0)
        {
            VMwareWorkspaceOneUEMDevice = VMwareWorkspaceOneUEMDevice.Find(assetId);
        }
    }
}
