/*
 * Backs the asset master page by holding every value that its content pages and markup read about
 * the current asset. On init, a permission check for submit runs first, then a single call to
 * LS.WS.AssetMaster.Init fills the fields by reference: data tables, counts, flags, menu items and
 * related server data. MakeHeaderNetworkHtml turns the first row of DsAsset into the header's
 * network line. It relies on Init having loaded at least one asset row.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Data;
using LS.Enums;
using LS;
using System.Text;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using LS.Models.Printer;
using LS.Enums.Assets;
using LS.ExtensionMethods;
using LS.Controllers;
using LS.Models;
using LS.Models.Assets;
using LS.Models.Citrix;
using LS.Models.Deployment;
using LS.Models.Powershell;
using LS.Models.Printer.BrotherInformationClasses;
using LS.Extensions;
using LS.Models.Exchange;
using LS.Models.Logon;
using LS.Models.Printer.CanonInformationClasses;
using LS.Models.Printer.EpsonInformationClasses;
using LS.Models.Printer.HPInformationClasses;
using LS.Models.Printer.LexmarkInformationClasses;
using LS.Models.Printer.RicohInformationClasses;
using LS.Models.Printer.XeroxInformationClasses;
using LS.Models.Sccm;
using LS.Models.WindowsCluster;
using Appsense = LS.Models.Appsense.Appsense;
using LS.Models.Intune;
using LS.Models.HyperV;
using LS.Models.Printer.KonicaMinoltaInformationClasses;
using LS.Models.Printer.Dell;
using LS.Models.Printer.Ricoh;
using LS.Models.Printer.Display;
using LS.Models.Printer.OliveDisplay;
using LS.Models.Printer.OliveInformationClasses;
using LS.Models.Oid;
using LS.Models.VMWare;

public class assetmaster : System.Web.UI.MasterPage
{
    protected ContentPlaceHolder assethead;
    protected ContentPlaceHolder assetdetail;
    public string Currentpage = "";
    public string Actionpath;
    public DataTable DsAdvanced;
    /// <summary>
    /// Starts empty so the field is never null, but Rows[0] reads in MakeHeaderNetworkHtml need at
    /// least one row, which Init has to supply.
    /// </summary>
    public DataTable DsAsset = new DataTable();
    public DataTable DsAssetVendor = new DataTable();
    public DataTable DsBasic;
    public DataTable DsCustomNames;
    public DataTable DsDiskspace = new DataTable();
    public DataTable DsWindowsNetwork = new DataTable();
    public DataTable DsSound = new DataTable();
    public DataTable DsMotherboard = new DataTable();
    public DataTable DsGraphics = new DataTable();
    public DataTable DsOptical = new DataTable();
    public List<OIDKey> OIDKeys = new List<OIDKey>();
    public bool Editing;
    public int licensedAssets;
    public int Tel;
    public bool newasset;
    public bool shouldShowLastseen;
    public string assetimage;
    public List<CitrixHost> DsHost = new List<CitrixHost>();
    public DataTable location = new DataTable();
    public DataTable coordinates = new DataTable();
    public string Memoryname;
    /// <summary>
    /// Default of two zero values separated by a semicolon, kept unless Init assigns another.
    /// </summary>
    public string relationoffset = "0;0";
    public int CommentCount;
    public int ErrorCount;
    public int DeploymentCount;
    public int DocCount;
    public bool IsVistaOrLater;
    public bool Vproenabled;
    public string Vprourl = "";
    public string Vproversion = "";
    public int tickets;
    public int unclosedtickets;
    public bool createticket;
    public LS.License license = LS.License.Current();
    /// <summary>
    /// Static and shared across requests. Typed as IEnumerable so readers can only enumerate the OS
    /// code strings, not add to them.
    /// </summary>
    public static readonly IEnumerable<string> NonDeployableOsCodes = new List<string>
    {
        "0",
        "4.0.1381",
        "4.0.1381S",
        "5.0.2195",
        "5.0.2195S"
    };
    public List<AssetMenuItem> MenuItems;
    public List<PowershellDefinition> PowershellDefinitions = new List<PowershellDefinition>();
    public ExchangeServer ExchangeServerData;
    public WindowsClusterNode WindowsClusterNodeData;
    public LS.Models.CustomAssetPage CustomAssetPage;
    public SccmServer SccmServer;
    public SccmAsset sccmAsset;
    public int sccmServerAssetId;
    public string sccmServerName;
    public string SccmServerIcon;
    public string HeaderIcon = string.Empty;
    public string DoNotScanWarning = string.Empty;
    public List<HyperVGuest> HyperVGuests = new List<HyperVGuest>();

    /// <summary>
    /// Casts the context's profile to the default profile type so the page gets typed access.
    /// </summary>
    protected System.Web.Profile.DefaultProfile Profile
    {
        get{ return (System.Web.Profile.DefaultProfile) Context.Profile; }
    }
    protected ASP.global_asax ApplicationInstance
    {
        get{ return (ASP.global_asax) Context.ApplicationInstance; }
    }

    /// <summary>
    /// The permission check sits before Init, so no asset data is loaded until the submit role has
    /// been checked.
    /// </summary>
    protected void Page_Init(object sender, EventArgs e)
    {
        User.Current().CheckRoleRedirect(Permission.Submit);
        // Every argument is passed by ref, so the fields keep whatever values Init assigns. Fields
        // it leaves alone keep their initializers above.
        LS.WS.AssetMaster.Init(sender, e, ref Actionpath, ref DsAdvanced, ref DsAsset, ref DsAssetVendor, ref DsBasic, ref DsCustomNames, ref DsDiskspace, ref DsWindowsNetwork, ref Editing, ref newasset, ref shouldShowLastseen, ref Currentpage, ref assethead, ref assetimage, ref location, ref coordinates, ref IsVistaOrLater, ref relationoffset, ref DocCount, ref CommentCount, ref ErrorCount, ref DeploymentCount, ref tickets, ref unclosedtickets, ref createticket, ref Vproenabled, ref Vprourl, ref Vproversion, ref licensedAssets, ref Memoryname, ref DsSound, ref DsMotherboard, ref DsGraphics, ref DsOptical, ref OIDKeys, ref DsHost, ref MenuItems, ref PowershellDefinitions, ref ExchangeServerData, ref WindowsClusterNodeData, ref CustomAssetPage, ref SccmServer, ref sccmAsset, ref sccmServerAssetId, ref sccmServerName, ref SccmServerIcon, ref HeaderIcon, ref DoNotScanWarning, ref HyperVGuests);
    }

    /// <summary>
    /// Builds the header's network line from DsAsset's first row. Non-empty parts are joined with a
    /// spaced dash, an optional ping icon goes in front, and a trailing non-breaking space ends the
    /// line.
    /// </summary>
    public string MakeHeaderNetworkHtml()
    {
        var flags = new List<string>();

        // Database text is HTML-encoded because it is written straight into markup.
        flags.Add(HttpUtility.HtmlEncode(DsAsset.Rows[0]["IP Address"].ToString()));
        // An asset type of -1 shows the domain in the second slot; any other type shows the MAC
        // address.
        if (Utils.FixDbNull<int>(DsAsset.Rows[0]["Assettype"]) == -1)
        {
            flags.Add(HttpUtility.HtmlEncode(DsAsset.Rows[0]["Domain"].ToString()));
        }
        else
        {
            flags.Add(HttpUtility.HtmlEncode(DsAsset.Rows[0]["mac"].ToString()));
        }
        // The uptime part is added only when the column has text; DBNull yields an empty string
        // and is skipped.
        if (!string.IsNullOrEmpty(DsAsset.Rows[0]["uptime"].ToString()))
        {
            // The value is taken as seconds and normalized by TimeSpan. For example, 90061 gives 1
            // day, 1 h and 1 m, and the seconds are dropped from the display.
            var uptime = new TimeSpan(0, 0, 0, (int)Convert.ToInt64(DsAsset.Rows[0]["uptime"]));
            flags.Add("<span><strong>Uptime:</strong>&nbsp;" + uptime.Days + "day(s) " + uptime.Hours + " h " + uptime.Minutes + " m</span>");
        }

        var headerNetworkHtml = new StringBuilder();

        // The ping placeholder icon appears only for non-printer assets that have an IP address.
        // It starts with the neutral image and the ID "pingimg".
        if ((AssetType)DsAsset.Rows[0]["Assettype"] != AssetType.Printer && !string.IsNullOrEmpty(DsAsset.Rows[0]["IP Address"].ToString()))
        {
            var pingimg = new LS.CustomControls.LsIconControl("neutral.png", "", 10, "", "", "Ping status") {ID = "pingimg"};
            headerNetworkHtml.Append(pingimg + "&nbsp;");
        }

        // Empty entries, such as a blank IP or MAC, are filtered out so the join leaves no
        // dangling separators.
        headerNetworkHtml.Append(string.Join("&nbsp;-&nbsp;", flags.Where<string>(x => !string.IsNullOrEmpty(x))));
        headerNetworkHtml.Append("&nbsp;");

        return headerNetworkHtml.ToString();
    }
}
