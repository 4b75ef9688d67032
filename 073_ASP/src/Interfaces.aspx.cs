/*
 * Loads the network-interface data for one asset into public DataTables that the page markup
 * reads. Page_Load checks view permission and parses AssetID and type from the request. For every
 * asset type it then runs two SNMP queries: one for the asset's own interfaces with the switch
 * ports that saw their MACs, and one for the devices whose MACs were seen on this asset's ports.
 * Depending on type it may add a Linux/UNIX or Macintosh query, and it ends with a call to the
 * shared static AssetController. Tables that are not queried stay empty instead of null.
 */
using System;
using System.Data;
using System.Web.Profile;
using LS;
using LS.Controllers;
using LS.Controllers.Aws;
using LS.Controllers.Azure;
using LS.Controllers.ChromeOs;
using LS.Controllers.HyperV;
using LS.Controllers.Intune;
using LS.Controllers.Sccm;
using LS.Controllers.VMwareWorkspaceOneUem;
using LS.Controllers.WindowsCluster;
using LS.DAL;
using LS.DAL.Aws;
using LS.DAL.HyperV;
using LS.DAL.VMwareWorkspaceOneUem;
using LS.DAL.Windows;
using LS.Enums;


public partial class Asset_Summary_Interfaces : NoViewStatePage
{
    /// <summary>
    /// Declared before assetController because static initializers run in textual order; placed
    /// below it, this field would still be null when passed into the AssetController constructor.
    /// </summary>
    private static readonly HyperVGuestController HyperVGuestController = new HyperVGuestController(new HyperVGuestRepository(), new WindowsClusterLogRepository(), new HyperVLogRepository());
    /// <summary>
    /// These three controllers are built first for the same reason and are reused inside
    /// assetController, so the page and the controller share one instance of each.
    /// </summary>
    private static readonly AzureController azureController = new AzureController(new AzureRepository());
    private static readonly AwsController awsController = new AwsController(new AwsRepository());
    private static readonly AssetRelationController assetRelationController = new AssetRelationController(new AssetRelationRepository());

    /// <summary>
    /// Built once when the class is first used and shared by every request to this page; only
    /// LoadLimitedNetworkInfo is called on it here.
    /// </summary>
    private static readonly AssetController assetController = new AssetController(new AssetRepository(), new VmwareRepository(), new LsAgentRepository(), new AssetMacAddressRepository(), new OidRepository(), azureController, new IntuneController(new IntuneRepository()), awsController, assetRelationController, new ChromeOsController(new ChromeOsRepository()), new WindowsClusterNodeController(new WindowsClusterNodeRepository()), new WindowsClusterLogController(new WindowsClusterLogRepository()), new WindowsClusterController(new WindowsClusterRepository()), HyperVGuestController, new HyperVLogController(new HyperVLogRepository()), new VMwareWorkspaceOneUemController(new VMwareWorkspaceOneUemRepository()), new SccmController(new SccmRepository()), new AzureAdController(new AzureAdRepository()), new CertificateController(new CertificateRepository()), new OtController(new OtRepository()), new MacOsRepository(), new LinuxSystemRepository());

    /// <summary>
    /// Asset type code from the request; it decides which OS-specific query runs and is public so
    /// the markup can read it.
    /// </summary>
    public int Type;
    /// <summary>
    /// One row per combination of interface, switch port that saw its MAC, and MAC seen on the
    /// interface itself, so one port with several learned MACs gives several rows.
    /// </summary>
    public DataTable DsSNMPInterfaces = new DataTable();
    /// <summary>
    /// MACs learned on this asset's ports, each joined to the owning asset and its type icons; the
    /// inner join on tsysAssetTypes keeps only MACs that resolve to an asset with a type.
    /// </summary>
    public DataTable DsSNMPInterfaces2 = new DataTable();
    /// <summary>
    /// Filled only for UNIX or Linux assets.
    /// </summary>
    public DataTable DsLinuxNetwork = new DataTable();
    /// <summary>
    /// Filled only for Macintosh assets; since it sits in an else-if, a Linux or UNIX type never
    /// reaches it.
    /// </summary>
    public DataTable DsMacintoshNetwork = new DataTable();
    /// <summary>
    /// Filled for every asset type by the shared controller.
    /// </summary>
    public DataTable DsOnlyIpAndMac = new DataTable();

    /// <summary>
    /// Casts Context.Profile on each access; the cast throws if the configured profile is not a
    /// DefaultProfile.
    /// </summary>
    protected DefaultProfile Profile { get { return (DefaultProfile)Context.Profile; } }
    protected ASP.global_asax ApplicationInstance { get { return (ASP.global_asax)(Context.ApplicationInstance); } }

    /// <summary>
    /// The permission check runs before any parsing or query, and every query below binds the same
    /// asset id as a parameter.
    /// </summary>
    protected void Page_Load(object sender, EventArgs e)
    {
        LS.User.Current().CheckRoleRedirect(LS.Enums.Permission.View);

        // int.Parse throws on a missing or non-numeric AssetID or type, so the page fails before
        // any database work.
        int assetID = int.Parse(Request["AssetID"]);
        // Type only selects the OS-specific query; both SNMP queries below run for every type. The
        // first one keeps every interface of the asset through its RIGHT JOINs, even when no
        // switch saw its MAC or its IfType has no name. Its coalesce calls prefer the interface's
        // own ifName and ifAlias over those of the switch port.
        Type = int.Parse(Request["type"]);

        //SNMP Network Interfaces
        DsSNMPInterfaces = LS.DB.ExecuteDataset(@"SELECT tblSNMPIfTypes.IfTypename, tblSNMPAssetMac.AssetMacAddress, tblSNMPAssetMac_1.IfIndex AS SwitchIfIndex, tblAssets_2.AssetName AS SwitchAssetname,
                                               tblAssets_2.AssetID AS Switchassetid, tblSNMPInfo_1.IfIndex, tblSNMPInfo_1.Portname, tblSNMPInfo_1.IfDescription, tblSNMPInfo_1.IfType, tblSNMPInfo_1.Uplink,
                                               tblSNMPInfo_1.IfMTU, tblSNMPInfo_1.IfSpeed, tblSNMPInfo_1.IfIPAddress, tblSNMPInfo_1.IfMask, tblSNMPInfo_1.IfMacaddress, tblSNMPInfo_1.IfAdminstatus,
                                               tblSNMPInfo_1.IfOperstatus, tblSNMPAssetMac.LastSeen, tblSNMPInfo_1.Vlan, tblSNMPInfo.IfDescription AS descriptionpn,
                                               coalesce(tblSNMPInfo_1.ifName, tblSNMPInfo.ifName) as ifName, coalesce(tblSNMPInfo_1.ifAlias, tblSNMPInfo.ifAlias) as ifAlias
                                               FROM tblSNMPIfTypes
                                               RIGHT JOIN tblSNMPAssetMac AS tblSNMPAssetMac_1
                                               JOIN tblSNMPInfo ON tblSNMPAssetMac_1.IfIndex = tblSNMPInfo.IfIndex AND tblSNMPAssetMac_1.AssetID = tblSNMPInfo.AssetID
                                               LEFT JOIN tblAssets AS tblAssets_2 ON tblSNMPAssetMac_1.AssetID = tblAssets_2.AssetID
                                               RIGHT JOIN tblSNMPInfo AS tblSNMPInfo_1 ON tblSNMPAssetMac_1.AssetMacAddress = tblSNMPInfo_1.IfMacaddress ON tblSNMPIfTypes.IfType = tblSNMPInfo_1.IfType
                                               LEFT JOIN tblSNMPAssetMac ON tblSNMPInfo_1.IfIndex = tblSNMPAssetMac.IfIndex AND tblSNMPInfo_1.AssetID = tblSNMPAssetMac.AssetID
                                               WHERE (tblSNMPInfo_1.AssetID = @assetid)
                                               ORDER BY tblSNMPInfo_1.IfIndex", true, LS.DB.NewDBParameter("@assetid", assetID));

        //SNMP Connected Devices (switch asset info)
        DsSNMPInterfaces2 = LS.DB.ExecuteDataset(@"SELECT tblAssets.AssetID AS deviceassetid, tblAssets.AssetName AS deviceassetname, tblAssets.Assettype AS deviceassettype,
                                                tsysAssetTypes.AssetTypeIcon16 AS deviceAssetTypeIcon16, tsysAssetTypes.AssetTypeIcon10 AS deviceAssetTypeIcon10, tblSNMPAssetMac.AssetMacAddress,
                                                tblSNMPAssetMac.AssetID, tblSNMPAssetMac.IfIndex
                                                FROM tblSNMPAssetMac LEFT OUTER JOIN
                                                tblAssetMacAddress ON tblAssetMacAddress.Mac = tblSNMPAssetMac.AssetMacAddress LEFT OUTER JOIN
                                                tblAssets ON tblAssetMacAddress.AssetID = tblAssets.AssetID INNER JOIN
                                                tsysAssetTypes ON tsysAssetTypes.AssetType = tblAssets.Assettype
                                                WHERE (tblSNMPAssetMac.AssetID = @assetid) ORDER BY tblSNMPAssetMac.IfIndex ASC", true, LS.DB.NewDBParameter("@assetid", assetID));

        //Linux Interfaces
        if (Type == (int)AssetType.UNIX || Type == (int)AssetType.Linux)
        {
            DsLinuxNetwork = LS.DB.ExecuteDataset(@"SELECT tblLinuxNetworkDetection.Name, tblLinuxNetworkDetection.Ipv4 +
                                                CASE WHEN tblLinuxNetworkDetection.Ipv6 IS NULL OR tblLinuxNetworkDetection.Ipv6 = ''
                                                 THEN '' ELSE ' - ' + tblLinuxNetworkDetection.Ipv6 END AS ipaddress, tblLinuxNetworkDetection.Subnetmask, tblLinuxNetworkDetection.Mac,
                                                 tblAssets.AssetID AS SwitchAssetID, tblAssets.AssetName AS switchassetname, tblSNMPAssetMac.IfIndex, tblSNMPInfo.Portname,
                        tblSNMPInfo.IfDescription, tblSNMPInfo.ifName, tblSNMPInfo.ifAlias, tblSNMPAssetMac.LastSeen
                                                 FROM tblLinuxNetworkDetection LEFT OUTER JOIN
                                                 tblSNMPAssetMac ON tblLinuxNetworkDetection.Mac = tblSNMPAssetMac.AssetMacAddress LEFT OUTER JOIN
                                                 tblSNMPInfo ON tblSNMPAssetMac.AssetID = tblSNMPInfo.AssetID AND
                                                 tblSNMPAssetMac.IfIndex = tblSNMPInfo.IfIndex LEFT OUTER JOIN
                                                 tblAssets ON tblSNMPAssetMac.AssetID = tblAssets.AssetID
                                                 WHERE (tblLinuxNetworkDetection.AssetID = @assetid) AND
                                                 (NOT (tblLinuxNetworkDetection.Ipv4 + CASE WHEN tblLinuxNetworkDetection.Ipv6 IS NULL OR tblLinuxNetworkDetection.Ipv6 = ''
                                                 THEN '' ELSE ' - ' + tblLinuxNetworkDetection.Ipv6 END IS NULL)) AND (COALESCE (tblLinuxNetworkDetection.Mac, N'') <> '')
                                                ORDER BY tblSNMPAssetMac.LastSeen DESC", true, LS.DB.NewDBParameter("@assetid", assetID));
        }

        //Mac Interfaces
        else if (Type == (int)AssetType.Macintosh)
        {
            // Same shape as the Linux query but reads tblMacNetwork: ipaddress is Ipv4 alone with
            // null mapped to '', Gateway is added, and rows with an empty Ipv4 or MAC are dropped.
            DsMacintoshNetwork = LS.DB.ExecuteDataset(@"SELECT tblMacNetwork.Name, COALESCE (tblMacNetwork.Ipv4, N'') AS ipaddress, tblMacNetwork.Ipv4Mask AS Subnetmask,
                                                     tblMacNetwork.Mac, tblMacNetwork.Gateway, tblAssets.AssetID AS SwitchAssetID, tblAssets.AssetName AS switchassetname,
                                                     tblSNMPAssetMac.IfIndex, tblSNMPInfo.Portname, tblSNMPInfo.IfDescription, tblSNMPInfo.ifName, tblSNMPInfo.ifAlias, tblSNMPAssetMac.LastSeen
                                                     FROM tblMacNetwork LEFT OUTER JOIN
                                                     tblSNMPAssetMac ON tblMacNetwork.Mac = tblSNMPAssetMac.AssetMacAddress LEFT OUTER JOIN
                                                     tblSNMPInfo ON tblSNMPAssetMac.AssetID = tblSNMPInfo.AssetID AND
                                                     tblSNMPAssetMac.IfIndex = tblSNMPInfo.IfIndex LEFT OUTER JOIN
                                                     tblAssets ON tblSNMPAssetMac.AssetID = tblAssets.AssetID
                                                     WHERE (COALESCE (tblMacNetwork.Ipv4, N'') <> '') AND (tblMacNetwork.AssetID = @assetid) AND (COALESCE (tblMacNetwork.Mac, N'') <> '')
                                                     ORDER BY tblSNMPAssetMac.LastSeen DESC", true, LS.DB.NewDBParameter("@assetid", assetID));
        }

        //Common active interfaces
        DsOnlyIpAndMac = assetController.LoadLimitedNetworkInfo(assetID);

    } //EndPage_Load 
}
