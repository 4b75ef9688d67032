/*
 * Gathers everything the asset master page needs for a single asset and hands it back through ref
 * parameters. Init reads the page and request, loads the asset row by AssetID, and redirects when
 * no row exists unless a new asset is being created. It then loads the shared action, custom-name
 * and count data, and, only when the asset row exists, loads the hardware, location, tab-count,
 * Exchange and SCCM data and builds the asset menu. MakeAssetAction and MakeRescanLink turn rows
 * and values already loaded into links. All queries go through DB with one parameter named
 * @assetId wherever a query is per asset.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using LS.Enums;
using LS.Models;
using LS.Models.Assets;
using LS.Models.Citrix;
using LS.Models.Exchange;
using LS.Models.HyperV;
using LS.Models.Oid;
using LS.Models.Powershell;
using LS.Models.Sccm;
using LS.Models.WindowsCluster;

namespace LS.WS
{
    /// <summary>
    /// Loads what asset.master shows around every asset page: the asset with its type, state, OS and vendor, its
    /// hardware, its location, the configured asset actions, the tab counts and the asset menu.
    /// </summary>
    public static class AssetMaster
    {
        /// <summary>
        /// Yields one row per asset through LEFT OUTER JOINs, so the asset still appears when its
        /// custom, state, type, OS, vendor, user or device rows are missing; those columns are then
        /// DBNull. Each correlated subquery uses MIN so it returns a single value even when several
        /// rows match. Several columns are selected twice under a second alias (IP Address, First
        /// seen, Build), so callers may read either name.
        /// </summary>
        private const string AssetSql = @"SELECT tblAssets.AssetID, tblAssets.AssetUnique, tblAssets.AssetName, tblAssets.Assettype, tblAssets.Domain,
    tblAssets.IPAddress, tblAssets.IPAddress AS [IP Address], tblAssets.Mac, tblAssets.Uptime, tblAssets.Scanserver, tblAssets.OScode, tblAssets.FQDN,
    tblAssets.SP, tblAssets.Firstseen, tblAssets.Lastseen, tblAssets.Lasttried, tblAssets.Description, tblAssets.Memory, tblAssets.HostTypeId,
    tblAssets.IsEnabled, tblAssets.SnmpOID, tblAssets.LastAssetRadarScan, tblAssets.LastIPScan, tblAssets.LastWorkgroupScan,
    tblAssetCustom.Manufacturer, tblAssetCustom.Model, tblAssetCustom.Serialnumber, tblAssetCustom.SystemSKU, tblAssetCustom.State,
    tblAssetCustom.Location, tblAssetCustom.Contact, tblAssetCustom.Department, tblAssetCustom.Branchoffice, tblAssetCustom.Building,
    tblAssetCustom.BarCode, tblAssetCustom.OrderNumber, tblAssetCustom.PurchaseDate, tblAssetCustom.Warrantydate,
    tblAssetCustom.Custom1, tblAssetCustom.Custom2, tblAssetCustom.Custom3, tblAssetCustom.Custom4, tblAssetCustom.Custom5,
    tblAssetCustom.Custom6, tblAssetCustom.Custom7, tblAssetCustom.Custom8, tblAssetCustom.Custom9, tblAssetCustom.Custom10,
    tblAssetCustom.Custom11, tblAssetCustom.Custom12, tblAssetCustom.Custom13, tblAssetCustom.Custom14, tblAssetCustom.Custom15,
    tblAssetCustom.Custom16, tblAssetCustom.Custom17, tblAssetCustom.Custom18, tblAssetCustom.Custom19, tblAssetCustom.Custom20,
    tblState.Statename, tsysAssetTypes.AssetTypename, tsysAssetTypes.AssetTypeIcon16, tsysAssetTypes.AssetTypeIcon48,
    tsysOS.OSname AS OS, tblComputersystem.SystemType, tsysAssetVendors.Vendorlogo,
    (SELECT MIN(tblCitrixHost.AssetID) FROM tblCitrixGuest INNER JOIN tblCitrixHost ON tblCitrixHost.HostID = tblCitrixGuest.HostID WHERE tblCitrixGuest.AssetID = tblAssets.AssetID) AS hostAssetIdFromCurrentGuest,
    (SELECT MIN(host.AssetName) FROM tblCitrixGuest INNER JOIN tblCitrixHost ON tblCitrixHost.HostID = tblCitrixGuest.HostID
        INNER JOIN tblAssets host ON host.AssetID = tblCitrixHost.AssetID WHERE tblCitrixGuest.AssetID = tblAssets.AssetID) AS hostNameFromCurrentGuest,
    tblAssets.Firstseen AS [First seen], tblAssets.Username, tblAssets.Userdomain, tblADusers.Displayname, tblAssets.NrProcessors AS Processors,
    tblAssets.Processor AS [Processor type], tblAssets.ScannedBy, tblAssets.Version, tblAssets.BuildNumber, tblAssets.BuildNumber AS Build,
    tblAssetCustom.Comments, tblAssetCustom.LastPatched, tblAssetCustom.LastFullbackup, tblAssetCustom.LastFullimage, tblAssetCustom.HTTPTitle,
    tblAssetCustom.HttpsServer, tblAssetCustom.FTPheader, tblAssetCustom.SMTPheader, tblAssetCustom.DNSName, tblAssetCustom.SSHServer,
    tblAssetCustom.HardwareVersion, tblAssetCustom.SoftwareVersion, tblAssetCustom.FirmwareVersion, tblAssetCustom.DeviceVersion,
    tblAssets.Assetnamelock, tblAssets.Descriptionlock, tblAssets.AssetTypeLock, tblAssets.ManualMAC, tblAssetCustom.Locationlock, tblAssetCustom.Manufacturerlock,
    tblAssetCustom.Contactlock, tblAssetCustom.Modellock, tblAssetCustom.Serialnumberlock, tblAssetCustom.LockSystemSKU, tblAssetCustom.PurchaseDateLock,
    tblAssetCustom.WarrantydateLock, tblAssetCustom.PreventCleanup, tblAssetCustom.HttpServer,
    tsysOS.OSname AS OSName, tsysOS.Image AS WinBuildIcon, tsysOS.Sortorder, tblLinuxSystem.OsRelease AS OSRelease, tblMacOSInfo.SystemVersion,
    (SELECT MIN(tsysIPLocations.IPLocation) FROM tsysIPLocations WHERE tblAssets.IPNumeric BETWEEN tsysIPLocations.StartIP AND tsysIPLocations.EndIP) AS iplocation,
    tblAirWatchDevice.AirWatchDeviceId, tblAirWatchDevice.LastChanged AS AirWatchDeviceLastChanged, tblAirWatchUser.Username AS AirWatchUsername,
    tblAirWatchUser.Userdomain AS AirWatchUserdomain, tblAirWatchUser.Displayname AS AirWatchUserDisplayname, tblAirWatchUser.LastChanged AS AirWatchUserLastChanged,
    (SELECT MIN(tblIntuneDevice.Id) FROM tblIntuneDevice WHERE tblIntuneDevice.AssetId = tblAssets.AssetID) AS IntuneDeviceId,
    (SELECT MIN(tblAzureVirtualMachine.Id) FROM tblAzureVirtualMachine WHERE tblAzureVirtualMachine.AssetID = tblAssets.AssetID) AS azureVmID,
    (SELECT MIN(tblOTModule.Id) FROM tblOTModule WHERE tblOTModule.AssetId = tblAssets.AssetID) AS OtModuleId,
    (SELECT MIN(tblVmwareInfo.AssetID) FROM tblVmwareGuest INNER JOIN tblVmwareInfo ON tblVmwareInfo.VmwareID = tblVmwareGuest.HostID WHERE tblVmwareGuest.AssetID = tblAssets.AssetID) AS esxihostassetid,
    (SELECT MIN(host.AssetName) FROM tblVmwareGuest INNER JOIN tblVmwareInfo ON tblVmwareInfo.VmwareID = tblVmwareGuest.HostID
        INNER JOIN tblAssets host ON host.AssetID = tblVmwareInfo.AssetID WHERE tblVmwareGuest.AssetID = tblAssets.AssetID) AS esxihostname,
    NULL AS xenpool, NULL AS xenpoolassetid, NULL AS vcentername, NULL AS vcenterassetid, NULL AS ManagementServerIp, NULL AS vCenterIpAddress
FROM tblAssets
    LEFT OUTER JOIN tblAssetCustom ON tblAssetCustom.AssetID = tblAssets.AssetID
    LEFT OUTER JOIN tblState ON tblState.State = tblAssetCustom.State
    LEFT OUTER JOIN tsysAssetTypes ON tsysAssetTypes.AssetType = tblAssets.Assettype
    LEFT OUTER JOIN tsysOS ON tsysOS.OScode = tblAssets.OScode
    LEFT OUTER JOIN tblComputersystem ON tblComputersystem.AssetID = tblAssets.AssetID
    LEFT OUTER JOIN tsysAssetVendors ON tsysAssetVendors.Vendor = tblAssetCustom.Manufacturer
    LEFT OUTER JOIN tblADusers ON tblADusers.Username = tblAssets.Username AND tblADusers.Userdomain = tblAssets.Userdomain
    LEFT OUTER JOIN tblLinuxSystem ON tblLinuxSystem.AssetID = tblAssets.AssetID
    LEFT OUTER JOIN tblMacOSInfo ON tblMacOSInfo.AssetID = tblAssets.AssetID
    LEFT OUTER JOIN tblAirWatchDevice ON tblAirWatchDevice.AssetId = tblAssets.AssetID
    LEFT OUTER JOIN tblAirWatchUser ON tblAirWatchUser.AirWatchUserId = tblAirWatchDevice.AirWatchUserId
WHERE tblAssets.AssetID = @assetId";

        /// <summary>
        /// Every output is a ref parameter, so any value this method does not assign keeps what the
        /// caller passed. That happens when it stops early, and when an optional section such as
        /// Exchange or SCCM finds no data.
        /// </summary>
        public static void Init(object sender, EventArgs e, ref string Actionpath, ref DataTable DsAdvanced, ref DataTable DsAsset, ref DataTable DsAssetVendor,
            ref DataTable DsBasic, ref DataTable DsCustomNames, ref DataTable DsDiskspace, ref DataTable DsWindowsNetwork, ref bool Editing, ref bool newasset,
            ref bool shouldShowLastseen, ref string Currentpage, ref ContentPlaceHolder assethead, ref string assetimage, ref DataTable location,
            ref DataTable coordinates, ref bool IsVistaOrLater, ref string relationoffset, ref int DocCount, ref int CommentCount, ref int ErrorCount,
            ref int DeploymentCount, ref int tickets, ref int unclosedtickets, ref bool createticket, ref bool Vproenabled, ref string Vprourl,
            ref string Vproversion, ref int licensedAssets, ref string Memoryname, ref DataTable DsSound, ref DataTable DsMotherboard, ref DataTable DsGraphics,
            ref DataTable DsOptical, ref List<OIDKey> OIDKeys, ref List<CitrixHost> DsHost, ref List<AssetMenuItem> MenuItems,
            ref List<PowershellDefinition> PowershellDefinitions, ref ExchangeServer ExchangeServerData, ref WindowsClusterNode WindowsClusterNodeData,
            ref CustomAssetPage CustomAssetPage, ref SccmServer SccmServer, ref SccmAsset sccmAsset, ref int sccmServerAssetId, ref string sccmServerName,
            ref string SccmServerIcon, ref string HeaderIcon, ref string DoNotScanWarning, ref List<HyperVGuest> HyperVGuests)
        {
            // The sender must be the MasterPage; any other sender makes this cast throw.
            var master = (MasterPage)sender;
            HttpRequest request = master.Request;
            // Lowercasing the page type name lets every later comparison use lower-case names, for
            // example "asp.editasset_aspx" for the edit page.
            Currentpage = master.Page.GetType().FullName.ToLowerInvariant();
            // Only the exact query value "1" marks a new asset.
            newasset = request["new"] == "1";
            Editing = Currentpage == "asp.editasset_aspx";

            int assetId;
            // A missing or non-numeric AssetID leaves assetId at 0, and 0 is then looked up like
            // any other ID.
            int.TryParse(request["AssetID"], out assetId);
            // This one parameter array is reused by the per-asset queries below, so each of those
            // SQL strings must name its parameter @assetId.
            IDbDataParameter[] asset = { DB.NewDBParameter("@assetId", assetId) };
            DsAsset = DB.ExecuteDataset(AssetSql, asset);
            // A new asset may have no row yet, so only an existing-asset request with an unknown
            // ID is sent to the default page.
            if (DsAsset.Rows.Count == 0 && !newasset)
            {
                HttpContext.Current.Response.Redirect(General.PathPrefix() + "Default.aspx");
                // The return stops the rest of the loading on this path.
                return;
            }

            // A missing row or a NULL Actionpath both yield an empty string, because the as-cast
            // turns DBNull into null.
            Actionpath = DB.ExecuteScalar("SELECT TOP 1 Actionpath FROM tsysConfig") as string ?? "";
            // One query text serves both action lists. Only enabled actions are included, each
            // list is ordered by Sortorder, and the advanced flag decides which list an action
            // lands in.
            const string actionSql = "SELECT ActionID, Description, Action, Icon, confirmation, ishyperlink FROM tsysactions WHERE enabled = 1 AND advanced = @advanced ORDER BY Sortorder";
            DsBasic = DB.ExecuteDataset(actionSql, DB.NewDBParameter("@advanced", false));
            DsAdvanced = DB.ExecuteDataset(actionSql, DB.NewDBParameter("@advanced", true));
            DsCustomNames = DB.ExecuteDataset("SELECT Custom, Displayname, Info, Type, [Values] FROM tsysCustomNames ORDER BY CustomID");
            // Counts every asset except those of type 66, the same type the location lookup below
            // requires of the parent asset.
            licensedAssets = Convert.ToInt32(DB.ExecuteScalar("SELECT COUNT(*) FROM tblAssets WHERE Assettype <> 66"));
            // Ticket creation is allowed when at least one help desk setup row has disablehelpdesk
            // = 0.
            createticket = Convert.ToInt32(DB.ExecuteScalar("SELECT COUNT(*) FROM htblhdsetup WHERE disablehelpdesk = 0")) > 0;
            // A new asset with no row stops here, after the shared action, custom-name and count
            // data have been loaded.
            if (DsAsset.Rows.Count == 0) return;

            DataRow row = DsAsset.Rows[0];
            var type = (AssetType)Utils.FixDbNull<int>(row["Assettype"]);
            assetimage = row["AssetTypeIcon16"].ToString();
            HeaderIcon = row["AssetTypeIcon48"].ToString();
            shouldShowLastseen = row["Lastseen"] != DBNull.Value;
            // Only the leading digits and dots of OScode are parsed. For example, "6.1.7601" gives
            // major 6 and true, and "5.1.2600" gives false. A bare "10" also gives false, because
            // Version.TryParse needs at least two components. Non-Windows assets are always false.
            IsVistaOrLater = type == AssetType.Windows && Version.TryParse(new string(row["OScode"].ToString().TakeWhile(c => char.IsDigit(c) || c == '.').ToArray()), out Version os) && os.Major >= 6;
            Memoryname = "";

            // The vendor is matched on the manufacturer text exactly as it is stored on the asset.
            DsAssetVendor = DB.ExecuteDataset("SELECT Vendor, Vendorlogo, AssetLink FROM tsysAssetVendors WHERE Vendor = @manufacturer", DB.NewDBParameter("@manufacturer", row["Manufacturer"].ToString()));
            DsDiskspace = DB.ExecuteDataset("SELECT Caption, Volumename, Freespace, Size, Lastchanged FROM tblDiskdrives WHERE AssetID = @assetId ORDER BY Caption", asset);
            DsWindowsNetwork = DB.ExecuteDataset(@"SELECT tblNetwork.Description, tblNetwork.MACAddress, tblNetwork.IPAddress, tblNetwork.LastSeen, tblNetwork.SwitchAssetID,
    tblAssets.AssetName AS SwitchAssetName, tblNetwork.Portname, tblNetwork.IfIndex, tblNetwork.IfDescription, tblNetwork.IfName, tblNetwork.IfAlias
FROM tblNetwork LEFT OUTER JOIN tblAssets ON tblAssets.AssetID = tblNetwork.SwitchAssetID WHERE tblNetwork.AssetID = @assetId ORDER BY tblNetwork.Description", asset);
            DsSound = DB.ExecuteDataset("SELECT Caption FROM tblSoundDevice WHERE AssetID = @assetId", asset);
            DsMotherboard = DB.ExecuteDataset("SELECT Manufacturer, Product FROM tblBaseBoard WHERE AssetID = @assetId", asset);
            DsGraphics = DB.ExecuteDataset("SELECT Caption, MaxRam FROM tblVideoController WHERE AssetID = @assetId", asset);
            DsOptical = DB.ExecuteDataset("SELECT Drive, Caption FROM tblCDROMDrive WHERE AssetID = @assetId", asset);

            // the scanning servers that must not scan the asset (TsysDonotscan, as the scanning server actions read it)
            string[] excludedBy = DB.ExecuteDataset("SELECT ServerName FROM TsysDonotscan WHERE AssetName = @assetname", DB.NewDBParameter("@assetname", row["AssetName"].ToString()))
                .Rows.Cast<DataRow>().Select(x => x["ServerName"].ToString()).ToArray();
            // The warning is set only when some scanning server excludes this asset name. Two
            // servers A and B produce "(A, B)".
            if (excludedBy.Length > 0) DoNotScanWarning = "This asset is excluded from scanning (" + string.Join(", ", excludedBy) + ")";

            // Finds the parents of this asset through tblAssetRelations, keeping only parents of
            // asset type 66. RelationID is returned with each parent.
            location = DB.ExecuteDataset(@"SELECT tblAssets.AssetID, tblAssets.AssetName, tblAssetRelations.RelationID FROM tblAssetRelations
    INNER JOIN tblAssets ON tblAssets.AssetID = tblAssetRelations.ParentAssetID WHERE tblAssetRelations.ChildAssetID = @assetId AND tblAssets.Assettype = 66", asset);

            // Each tab count is a separate scalar query that shares the @assetId parameter through
            // Count.
            CommentCount = Count("SELECT COUNT(*) FROM tblAssetComments WHERE AssetID = @assetId", assetId);
            DocCount = Count("SELECT COUNT(*) FROM tblAssetDocs WHERE AssetID = @assetId", assetId);
            ErrorCount = Count("SELECT COUNT(*) FROM tblerrors WHERE AssetID = @assetId", assetId);
            DeploymentCount = Count("SELECT COUNT(*) FROM tsysPackageLogs WHERE AssetID = @assetId AND IsVisible = 1", assetId);
            // Counts every ticket linked to the asset, while the next query counts only links
            // whose ticket state id is not 1.
            tickets = Count("SELECT COUNT(*) FROM htblticketasset WHERE assetid = @assetId", assetId);
            unclosedtickets = Count(@"SELECT COUNT(*) FROM htblticketasset INNER JOIN htblticket ON htblticket.ticketid = htblticketasset.ticketid
    WHERE htblticketasset.assetid = @assetId AND htblticket.ticketstateid <> 1", assetId);

            // OID rows are ordered by OidKey as text.
            OIDKeys = DB.ExecuteDataset("SELECT OidKey, Label, Data FROM tblOIDData WHERE AssetID = @assetId ORDER BY OidKey", asset).Rows.Cast<DataRow>()
                .Select(x => new OIDKey { Key = x["OidKey"].ToString(), Label = x["Label"].ToString(), Data = x["Data"].ToString() }).ToList();
            // Selects rows whose GuestAssetID is this asset. AssetId and HostName come from the
            // asset joined on tblHyperVGuest.AssetID. The inner join means that AssetID is never
            // NULL here.
            HyperVGuests = DB.ExecuteDataset(@"SELECT tblHyperVGuest.Name, tblHyperVGuest.AssetID, tblAssets.AssetName FROM tblHyperVGuest
    INNER JOIN tblAssets ON tblAssets.AssetID = tblHyperVGuest.AssetID WHERE tblHyperVGuest.GuestAssetID = @assetId", asset).Rows.Cast<DataRow>()
                .Select(x => new HyperVGuest { Name = x["Name"].ToString(), AssetId = Convert.ToInt32(x["AssetID"]), HostName = x["AssetName"].ToString() }).ToList();
            // an Exchange server: its mailboxes, groups, licensed users and licences (CALs), and its ActiveSync devices (AssetExchange.aspx)
            DataTable exchange = DB.ExecuteDataset("SELECT Edition, ServerRole, ExchangeVersion, WhenCreatedUTC, WhenChangedUTC FROM tblExchangeServer WHERE AssetID = @assetId", asset);
            // Without a tblExchangeServer row, ExchangeServerData keeps the value the caller
            // passed.
            if (exchange.Rows.Count > 0)
            {
                DataRow[] mailboxes = DB.ExecuteDataset("SELECT License, IsGroup FROM tblExchangeMailbox WHERE ServerAssetID = @assetId", asset).Rows.Cast<DataRow>().ToArray();
                // Licensed users are non-group mailboxes with a non-empty License. Example: three
                // user mailboxes licensed Std, Std and Ent, one unlicensed user and one group give
                // MailboxCount 4, GroupCount 1, UserCount 3 and CalCount 2, since CalCount counts
                // distinct licences.
                DataRow[] licensed = mailboxes.Where(x => !(bool)x["IsGroup"] && x["License"].ToString() != "").ToArray();
                // NULL creation or change times become DateTime.MinValue.
                ExchangeServerData = new ExchangeServer
                {
                    AssetId = assetId, Name = DsAsset.Rows[0]["AssetName"].ToString(), Edition = exchange.Rows[0]["Edition"].ToString(),
                    ServerRole = exchange.Rows[0]["ServerRole"].ToString(), ExchangeVersion = exchange.Rows[0]["ExchangeVersion"].ToString(),
                    WhenCreatedUTC = exchange.Rows[0]["WhenCreatedUTC"] as DateTime? ?? DateTime.MinValue, WhenChangedUTC = exchange.Rows[0]["WhenChangedUTC"] as DateTime? ?? DateTime.MinValue,
                    MailboxCount = mailboxes.Count(x => !(bool)x["IsGroup"]), GroupCount = mailboxes.Count(x => (bool)x["IsGroup"]), UserCount = licensed.Length,
                    CalCount = licensed.Select(x => x["License"].ToString()).Distinct().Count(),
                    DeviceCount = Convert.ToInt32(DB.ExecuteScalar("SELECT COUNT(*) FROM tblExchangeActiveSyncDevice WHERE ServerAssetID = @assetId", asset))
                };
            }

            // an SCCM client: the SCCM server of its site (asset.aspx's "SCCM Server" row)
            var sccm = new Controllers.Sccm.SccmController(new DAL.SccmRepository());
            // When this returns null, every SCCM output keeps the value the caller passed.
            sccmAsset = sccm.GetSccmInfoByAssetId(assetId);
            if (sccmAsset != null)
            {
                // The site's server asset and its type icon are LEFT JOINed, so a server with no
                // matching asset still returns a row with a DBNull AssetName.
                DataTable server = DB.ExecuteDataset(@"SELECT tblSccmServer.AssetId, tblAssets.AssetName, tsysAssetTypes.AssetTypeIcon16 FROM tblSccmSite
    INNER JOIN tblSccmServer ON tblSccmServer.SccmServerId = tblSccmSite.SccmServerId LEFT OUTER JOIN tblAssets ON tblAssets.AssetID = tblSccmServer.AssetId
    LEFT OUTER JOIN tsysAssetTypes ON tsysAssetTypes.AssetType = tblAssets.Assettype WHERE tblSccmSite.SccmSiteId = @site", DB.NewDBParameter("@site", sccmAsset.SccmSiteId));
                // The default icon is set first so it stays in place when the server has no asset
                // row.
                SccmServerIcon = "sccm16.png";
                // Without a server asset name, only the default icon is set and the server ID,
                // name and SccmServer data are left unchanged.
                if (server.Rows.Count > 0 && server.Rows[0]["AssetName"] != DBNull.Value)
                {
                    sccmServerAssetId = Convert.ToInt32(server.Rows[0]["AssetId"]);
                    sccmServerName = server.Rows[0]["AssetName"].ToString();
                    // An asset type with no icon yields DBNull, which the as-cast turns into null,
                    // so the default icon remains.
                    SccmServerIcon = server.Rows[0]["AssetTypeIcon16"] as string ?? SccmServerIcon;
                    SccmServer = sccm.GetSccmServerByAssetId(sccmServerAssetId);
                }
            }

            string prefix = General.PathPrefix();
            // The ID is URL-encoded once and reused in every menu link.
            string id = HttpUtility.UrlEncode(assetId.ToString());
            // Summary is always the first menu item, including for asset types that get no further
            // items.
            MenuItems = new List<AssetMenuItem> { MenuItem("Summary", "summary.png", prefix + "asset.aspx?AssetID=" + id, Currentpage == "asp.asset_aspx") };
            // an Azure virtual machine's or AWS instance's hardware menu links its sections (HardwareConfigMenu.aspx's showAzure, showAws)
            string cloud = (row["azureVmID"] != DBNull.Value ? "&showAzure=1" : "") + (Count("SELECT COUNT(*) FROM tblAWSInstance WHERE AssetId = @assetId", assetId) > 0 ? "&showAws=1" : "");
            // Windows assets get Hardware, Software and Uptime entries. Each entry is marked
            // current by comparing its page type name with Currentpage.
            if (type == AssetType.Windows)
            {
                MenuItems.Add(MenuItem("Hardware", "hardware.png", prefix + "hardware.aspx?AssetID=" + id + "&win=1" + cloud, Currentpage == "asp.hardware_aspx"));
                MenuItems.Add(MenuItem("Software", "software.png", prefix + "softcomp.aspx?AssetID=" + id + "&maindet=software&cfgname=Software&subdet=Pointing&long=1&Title=Software%20:%20Software&filter=1", Currentpage == "asp.softcomp_aspx"));
                MenuItems.Add(MenuItem("Uptime", "uptime.png", prefix + "uptime.aspx?AssetID=" + id, Currentpage == "asp.uptime_aspx"));
            }
            // the Linux and Mac hardware pages open on the first section of their menu (HardwareConfigMenu.aspx's lin=1, hardwaremac's own)
            else if (type == AssetType.Linux)
            {
                // The Linux hardware link opens the System section directly.
                MenuItems.Add(MenuItem("Hardware", "hardware.png", prefix + "hardwarelinux.aspx?AssetID=" + id + "&lin=1&maindet=System&subdet=System&long=1" + cloud, Currentpage == "asp.hardwarelinux_aspx"));
                MenuItems.Add(MenuItem("Software", "software.png", prefix + "softlinux.aspx?AssetID=" + id, Currentpage == "asp.softlinux_aspx"));
            }
            // a Chrome OS device's tabs (ChromeOsConfig.aspx finds the device by the asset)
            else if (type == AssetType.ChromeOS)
                MenuItems.Add(MenuItem("Chrome OS", "hardware.png", prefix + "Asset/ChromeOs/ChromeOsConfig.aspx?AssetID=" + id + "&subdet=ChromeOsEntity&Title=Chrome%20OS", Currentpage == "asp.asset_chromeos_chromeosconfig_aspx"));
            else if (type == AssetType.Macintosh)
                MenuItems.Add(MenuItem("Hardware", "hardware.png", prefix + "hardwaremac.aspx?AssetID=" + id + "&maindet=applemac&cfgname=OS&subdet=MacOS&long=1", Currentpage == "asp.hardwaremac_aspx"));
        }

        private static int Count(string sql, int assetId)
        {
            return Convert.ToInt32(DB.ExecuteScalar(sql, DB.NewDBParameter("@assetId", assetId)));
        }

        /// <summary>
        /// The current page's item gets the "seltext" class and every other item gets an empty
        /// class.
        /// </summary>
        private static AssetMenuItem MenuItem(string title, string image, string link, bool current)
        {
            return new AssetMenuItem { Title = title, Image = image, Link = link, Classname = current ? "seltext" : "" };
        }

        /// <summary>
        /// The link of a configured asset action (tsysactions.Action) for the asset: its parameters {actionpath},
        /// {smartname}, {assetname}, {dnsname}, {computer}, {domain}, {tag}, {username}, {mac}, {userdomain}, {ipaddress},
        /// {fqdn}, {scanserver} and {assetid} replaced by the asset's values; {smartname} is the IP address, FQDN or
        /// asset name by the asset's type.
        /// </summary>
        public static string MakeAssetAction(DataRow action, string actionpath, DataRow asset)
        {
            string ip = asset["IPAddress"].ToString();
            string fqdn = asset["FQDN"].ToString();
            string name = asset["AssetName"].ToString();
            int type = Utils.FixDbNull<int>(asset["Assettype"]);
            // Windows assets use the FQDN and fall back to the asset name; other types use the IP
            // address and fall back to the asset name. Example: a Windows asset named PC1 with an
            // empty FQDN gives "PC1".
            string smartname = type == (int)AssetType.Windows ? (fqdn != "" ? fqdn : name) : (ip != "" ? ip : name);
            // {username} and {userdomain} map to empty strings, and {computer} and {tag} map to
            // the asset name, just like {assetname}.
            var values = new Dictionary<string, string>
            {
                { "actionpath", actionpath ?? "" }, { "smartname", smartname }, { "assetname", name }, { "dnsname", fqdn },
                { "computer", name }, { "domain", asset["Domain"].ToString() }, { "tag", name }, { "username", "" }, { "userdomain", "" },
                { "mac", asset["Mac"].ToString() }, { "ipaddress", ip }, { "fqdn", fqdn }, { "scanserver", asset["Scanserver"].ToString() },
                { "assetid", asset["AssetID"].ToString() }
            };
            string link = action["Action"].ToString();
            // Replacement is ordinal and case-sensitive, so only placeholders written in exactly
            // this lower-case form are filled in. Any other brace text is left in the link
            // unchanged.
            foreach (KeyValuePair<string, string> value in values)
                link = link.Replace("{" + value.Key + "}", value.Value);
            return link;
        }

        /// <summary>
        /// The link that asks the asset's scan server to scan it again, empty where no scan server scanned it. A guest
        /// is scanned through its host, a Citrix pool through its master host.
        /// </summary>
        public static string MakeRescanLink(int assetId, string ipAddress, AssetType assetType, HostType hostType, string scanserver, List<CitrixHost> hosts,
            DateTime? lastAssetRadarScan, DateTime? lastIpScan, DateTime? lastWorkgroupScan, int hostAssetIdFromCurrentGuest)
        {
            // Returns an empty string when the scan server is null or empty.
            if (string.IsNullOrEmpty(scanserver)) return "";
            // A guest whose host asset ID is greater than 0 is rescanned through that host's ID;
            // otherwise the asset's own ID is used.
            string target = hostAssetIdFromCurrentGuest > 0 ? hostAssetIdFromCurrentGuest.ToString() : assetId.ToString();
            // A master Citrix host in the list overrides the target with its address. A null list
            // yields no master, so the earlier target stays.
            CitrixHost master = hosts?.FirstOrDefault(x => x.IsMaster);
            if (master != null) target = master.Address;
            // Both the target and the scan server are URL-encoded. The query always carries
            // type=1.
            return General.PathPrefix() + "rescan.aspx?type=1&scantarget=" + HttpUtility.UrlEncode(target) + "&scanserver=" + HttpUtility.UrlEncode(scanserver);
        }
    }
}
