/*
 * Builds a hardware-detail page for one asset by handing the master page two content templates.
 * Each template draws its output through a render delegate that writes HTML strings directly. The
 * head template checks a permission and emits CSS and a script. The script hides submenu cells
 * whose labels are missing from the popup menu, then sizes any embedded iframe. The detail
 * template reads query values (assetid, maindet, subdet, cfgname, long, icon, partdet). It loads
 * scan timing and the item's rows, embeds the configuration menu and writes a submenu of links.
 * Last comes a scan-status bar, then the data as per-record blocks or a grid, or a hand-off to
 * another page or iframe.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Linq;
using System.Text;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Xml.Linq;
using System.Drawing;
using LS;
using Ralvorix.FeatureToggles;
using System.Web.Script.Serialization;
using Newtonsoft.Json.Linq;
using LS.Enums;
using LS.Models.Assets;
using LS.Models.Assets.Hardware;
using Newtonsoft.Json;

public partial class hardware : System.Web.SessionState.IRequiresSessionState
{
    /// <summary>
    /// ASP.NET lets a page change its master page only up to PreInit, so the master file and both
    /// content templates have to be set here. The template names must match the ContentPlaceHolder
    /// IDs in the master page, or that content is not shown.
    /// </summary>
    protected void Page_PreInit(object sender, EventArgs e)
    {
        // The title is cleared here, so any text the page shows comes from the master or from the
        // markup written below.
        Title = "";
        MasterPageFile = "~/asset.master";
        // View state is off for the whole page. Nothing written by the render delegates keeps
        // state between requests, and each request rebuilds all output from the query string and
        // database.
        EnableViewState = false;
        // A CompiledTemplateBuilder calls the given method with the placeholder's container
        // control when the master instantiates that placeholder. The method then sets up how that
        // container renders.
        AddContentTemplate("assethead", new CompiledTemplateBuilder(BuildAssetHead));
        AddContentTemplate("assetdetail", new CompiledTemplateBuilder(BuildAssetDetail));
    }

    /// <summary>
    /// Adds no child controls. Instead it swaps the container's rendering for RenderAssetHead, so
    /// the container's output is exactly what that method writes.
    /// </summary>
    private void BuildAssetHead(Control container)
    {
        container.SetRenderMethodDelegate(RenderAssetHead);
    }

    /// <summary>
    /// Works the same way as the head builder, pointing the detail placeholder's container at
    /// RenderAssetDetail.
    /// </summary>
    private void BuildAssetDetail(Control container)
    {
        container.SetRenderMethodDelegate(RenderAssetDetail);
    }

    /// <summary>
    /// Writes the head content: a permission check, a CSS class for embedded report frames, and a
    /// jQuery script. The script depends on the element ids that RenderAssetDetail writes into the
    /// submenu.
    /// </summary>
    private void RenderAssetHead(HtmlTextWriter writer, Control container)
    {
        writer.Write(@"
    ");
        // The permission check runs when this placeholder is rendered, not in an earlier page
        // event. What happens to a user without Hardware_Detail is decided inside
        // CheckRoleRedirect.
        LS.User.Current().CheckRoleRedirect(Permission.Hardware_Detail);
        // For each of eight labels, the script looks for a link in .menupopuptbl2 whose text
        // matches exactly. If none exists, it hides the submenu cell with the paired id, so
        // renaming a label on either side hides the cell. The Pcmcia cell id is spelled
        // assetHardwarePcmia and must stay that way in both places. The resize handler sets every
        // .hardwareIframe to the window height minus 265 px (a 900 px window gives 635 px). The
        // trigger at the end of the ready handler applies that height once on load.
        writer.Write(@"
<style type=""text/css"">
        .hardwareIframe {
            width: 100%;
            height: 100%;
            border: none;
            margin-left: -1px;
        }
    </style>
    <script type=""text/javascript"">
        $(document).ready(function () {
            var popupTable2Links = $('.menupopuptbl2 a');
            if (popupTable2Links.filter(function () { return $(this).text() === 'Modem' }).length === 0) {
                $('#assetDeviceModem').hide();
            }
            if (popupTable2Links.filter(function () { return $(this).text() === 'Tape' }).length === 0) {
                $('#assetDeviceTape').hide();
            }
            if (popupTable2Links.filter(function () { return $(this).text() === 'Pcmcia' }).length === 0) {
                $('#assetHardwarePcmia').hide();
            }
            if (popupTable2Links.filter(function () { return $(this).text() === 'Portable battery' }).length === 0) {
                $('#assetHardwarePortableBattery').hide();
            }
            if (popupTable2Links.filter(function () { return $(this).text() === 'Serial port' }).length === 0) {
                $('#assetHardwareSerialport').hide();
            }
            if (popupTable2Links.filter(function () { return $(this).text() === 'Infrared' }).length === 0) {
                $('#assetHardwareInfrared').hide();
            }
            if (popupTable2Links.filter(function () { return $(this).text() === 'Battery' }).length === 0) {
                $('#assetHardwareBattery').hide();
            }
            if (popupTable2Links.filter(function () { return $(this).text() === 'Parallel port' }).length === 0) {
                $('#assetHardwareParallelport').hide();
            }

            $(window).trigger('resize');
        });

        $(window).resize(function () {
            $('.hardwareIframe').css('height', (parseInt($(window).height()) - 265 + 'px'));
        });
    </script>
");
    }

    /// <summary>
    /// Builds the detail body in four steps: configuration menu, submenu for the chosen category,
    /// scan-status bar, then the item's data. The data is shown in one of several layouts or passed
    /// on to another page. The order matters: the scan tables and dt are loaded before any output
    /// and read much later, when choosing the status bar and the empty-data message.
    /// </summary>
    private void RenderAssetDetail(HtmlTextWriter writer, Control container)
    {
        writer.Write(@"
    ");
        // These three tables stay null unless cfgname is present. Printers fill only dsScantimeP,
        // and every other item fills only dsScantime and ScantimeDataset. Each later test checks
        // for null before reading them.
        DataTable dsScantime = null;
        DataTable ScantimeDataset = null;
        DataTable dsScantimeP = null;
        // When cfgname is absent (for example on the recovery-keys link, which sends none), no
        // scan timing is loaded. The status bar is then skipped, and an empty result falls through
        // to the "No information found" text.
        if (Request["cfgname"] != null)
        {
            if (Request["subdet"] == "Printers")
            {
                // Returns wait-time settings for the PRINTERS and PRINTERDRIVERS scan items,
                // joined to this asset's last-scan record. Where the left join finds no scan
                // record, Lasttime and Scantime are null. Descending CFGname order puts PRINTERS
                // before PRINTERDRIVERS, since S sorts after D. Row 0 is therefore the printer
                // device and row 1 the printer driver, which is how the status bar reads them.
                dsScantimeP = DB.ExecuteDataset(@"SELECT 
	                                                        TsysWaittime.CFGname,
	                                                        TsysWaittime.Waitdays,
                                                            TsysWaittime.Mode,
	                                                        TsysLastscan.Lasttime, 
	                                                        TsysLastscan.Scantime  
                                                        FROM TsysWaittime
                                                        LEFT OUTER JOIN TsysLastscan ON TsysWaittime.CFGCode = TsysLastscan.CFGcode
                                                        WHERE (TsysLastscan.AssetID = @AssetID OR TsysLastscan.AssetID IS NULL) AND (TsysWaittime.CFGname = 'PRINTERS' OR TsysWaittime.CFGname = 'PRINTERDRIVERS')
                                                        ORDER BY CFGname DESC",
                                                        true,
                                                        DB.NewDBParameter("@AssetID", Request["assetid"])
                                                    );
            }
            else
            {
                // Loads this asset's last scan for the requested cfgname. The status bar below
                // reads its Lasttime, Scantime, Mode and Waitdays columns from row 0.
                dsScantime = DB.ExecuteObject("web50getScantime", true,
                    DB.NewDBParameter("@comp", Request["assetid"]),
                    DB.NewDBParameter("@CFGNAME", Request["cfgname"])
                    );
                // Reads only the wait days and mode of the scan item, with no asset filter. It is
                // used only in the empty-data branch, where a Disabled mode switches the message
                // from "No information found" to "Scanning of this item is disabled".
                ScantimeDataset = DB.ExecuteDataset("SELECT Waitdays, mode FROM TsysWaittime WHERE (CFGname = @CFGNAME)", true, DB.NewDBParameter("@CFGNAME", Request["cfgname"]));
            }
        }

        // dt starts as an empty table, so if the lookup throws, dt.Rows.Count is 0 and the page
        // takes the empty-data path. The procedure name is built from subdet: subdet=Processor
        // calls Web50hwProcessor, and a missing subdet calls Web50hw. Any exception, such as a
        // subdet with no matching procedure, is swallowed.
        DataTable dt = new DataTable();
        try
        {
            dt = DB.ExecuteObject("Web50hw" + Request["subdet"], true, DB.NewDBParameter("@AssetID", Request["assetid"]));
        }
        catch
        {
        }
        // Share permissions are fetched only for subdet=shares. For every other item the table
        // stays empty, and the grid's per-share permission check, which needs at least one row,
        // never runs.
        DataTable dtPermissions = new DataTable();
        if (Request["subdet"] == "shares")
        {
            try
            {
                dtPermissions = DB.ExecuteObject("Web50hwSharePermissions", true, DB.NewDBParameter("@AssetID", Request["assetid"]));
            }
            catch
            {
            }
        }

        // Opens the outer one-column table. Every later row of the page is written inside it, and
        // it is closed at the very end of the method.
        writer.Write(@"
    <table width=""100%"" border=""0"" cellspacing=""0"" cellpadding=""0"">
        ");
        // These flags (win, vm, showAzure, showAws, plus fromhardwarepage=1) are added to the menu
        // URL and to every submenu link, so they survive navigation between items.
        // HttpUtility.UrlEncode returns null for a missing value, and that concatenates as empty
        // text, giving for example "&win=&vm=".
        string hardwareMasters = "&win=" + HttpUtility.UrlEncode(Request["win"]) + "&vm=" + HttpUtility.UrlEncode(Request["vm"]) + "&showAzure=" + HttpUtility.UrlEncode(Request["showAzure"]) + "&fromhardwarepage=1&showAws=" + HttpUtility.UrlEncode(Request["showAws"]);
        writer.Write(@"
    
        <tr>
            <td>
                <table width=""100%"" border=""0"" cellpadding=""0"" cellspacing=""0"" class=""compmenu"" style=""border-bottom: 1px solid #CCCCCC;"">
                    <tr>
                        <td>
                           ");
        // Runs the configuration menu page in the same request, with the asset id, the current
        // maindet and the flags, so its output appears inside this cell.
        Server.Execute(General.PathPrefix() + "HardwareConfigMenu.aspx?AssetID=" + System.Web.HttpUtility.UrlEncode(Request["assetid"]) + "&maindet=" + System.Web.HttpUtility.UrlEncode(Request["maindet"]) + hardwareMasters);
        writer.Write(@"
                        </td>
                    </tr>
                </table>
                <table width=""100%"" border=""0"" cellpadding=""0"" cellspacing=""1"" class=""lijntje"">
                    ");
        // mdet picks the submenu. An empty maindet falls back to userinfo. A missing maindet stays
        // null, so the switch below takes its default case and writes only a non-breaking space.
        string mdet;
        if (Request["maindet"] == "")
        {
            mdet = "userinfo";
        }
        else
        {
            mdet = Request["maindet"];
        }
        // myurl is the base for every submenu link: it keeps the asset and category, and each link
        // adds cfgname, subdet, an optional long=1 and a title. A null mdet adds nothing after
        // maindet=. myurl and hardwareMasters are HtmlEncoded wherever they go into href
        // attributes.
        string myurl = General.PathPrefix() + "hardware.aspx?AssetID=" + System.Web.HttpUtility.UrlEncode(Request["assetid"]) + "&maindet=" + mdet;
        // Each case writes one row of links for a category. In every link, cfgname picks the
        // scan-time record and subdet picks the data procedure, icon and title. long=1 chooses the
        // per-record block layout instead of the grid. The value passed to General.getSubclass
        // becomes the link's class attribute.
        switch (mdet)
        {
            case "userinfo":
                // User-info links: Last logon sends no cfgname, so it shows no scan-status bar.
                // The other three send users, groups and usersingroup as cfgname.
                writer.Write(@"
                    <tr>
                        <td align=""left"" valign=""top"">  
                            <table border=""0"" cellpadding=""1"" cellspacing=""2"">
                                <tr>
                                    <td>
                                        <img src=""" + General.PathPrefix() + @"images/logoninfo.png"" width=""16"" height=""16"" hspace=""2"" align=""absbottom"" /><a href=""" + HttpUtility.HtmlEncode(myurl) + @"&amp;subdet=logoninfo&amp;Title=User info : Last logon" + HttpUtility.HtmlEncode(hardwareMasters) + @""" class=""" + General.getSubclass("logoninfo") + @""">Last logon</a></td>
                                    <td><span class=""small"">
                                        <img src=""" + General.PathPrefix() + @"images/user.png"" width=""16"" height=""16"" hspace=""2"" align=""absbottom"" /><a href=""" + HttpUtility.HtmlEncode(myurl) + @"&amp;cfgname=users&amp;subdet=users&amp;Title=User info : Defined users" + HttpUtility.HtmlEncode(hardwareMasters) + @""" class=""" + General.getSubclass("users") + @""">Users</a></span><a href=""" + General.PathPrefix() + @"hardware.aspx?AssetID=" + HttpUtility.UrlEncode(Request["assetid"]) + @"&amp;maindet= &amp;item=hardware"" class=""" + General.getSubclass("hardware") + @"""></a></td>
                                    <td><span class=""small"">
                                        <img src=""" + General.PathPrefix() + @"images/groups.png"" width=""16"" height=""16"" hspace=""2"" align=""absbottom"" /></span><a href=""" + HttpUtility.HtmlEncode(myurl) + @"&amp;cfgname=groups&amp;subdet=groups&amp;Title=User info : Defined groups" + HttpUtility.HtmlEncode(hardwareMasters) + @""" class=""" + General.getSubclass("groups") + @""">Groups</a><a href=""" + General.PathPrefix() + @"hardware.aspx?AssetID=" + HttpUtility.UrlEncode(Request["assetid"]) + @"&amp;maindet=installation&amp;item=hardware"" class=""" + General.getSubclass("installation") + @"""></a></td>
                                    <td><span class=""small"">
                                        <img src=""" + General.PathPrefix() + @"images/users.png"" width=""16"" height=""16"" hspace=""2"" align=""absbottom"" /></span><a href=""" + HttpUtility.HtmlEncode(myurl) + @"&amp;cfgname=usersingroup&amp;subdet=useringroups&amp;Title=User info : Users in windows groups" + HttpUtility.HtmlEncode(hardwareMasters) + @""" class=""" + General.getSubclass("useringroups") + @""">Users in groups</a><a href=""" + General.PathPrefix() + @"hardware.aspx?AssetID=" + HttpUtility.UrlEncode(Request["assetid"]) + @"&amp;maindet=configuration&amp;item=hardware"" class=""" + General.getSubclass("configuration") + @"""></a></td>
                                </tr>
                            </table>
                        </td>
                    </tr>
                    ");
                break;

            // Device links. The Tape and Modem cells carry the ids that the head script hides when
            // the popup menu has no Tape or Modem entry. Printer is the one link here without
            // long=1, so it uses the grid and the two-row printer status bar.
            case "devices":
                writer.Write(@"
                    <tr>
                        <td align=""left"" valign=""top"">
                            <table border=""0"" cellpadding=""1"" cellspacing=""2"">
                                <tr>
                                    <td>
                                        <img src=""" + General.PathPrefix() + @"images/pointing.png"" width=""16"" height=""16"" hspace=""2"" align=""absbottom"" /><a href=""" + HttpUtility.HtmlEncode(myurl) + @"&amp;cfgname=pointing&amp;subdet=Pointing&amp;long=1&amp;title=Hardware : Pointing device" + HttpUtility.HtmlEncode(hardwareMasters) + @""" class=""" + General.getSubclass("Pointing") + @""">Mouse</a></td>
                                    <td>
                                        <img src=""" + General.PathPrefix() + @"images/keyboard.png"" width=""16"" height=""16"" hspace=""2"" align=""absbottom"" /><a href=""" + HttpUtility.HtmlEncode(myurl) + @"&amp;cfgname=Keyboard&amp;subdet=Keyboard&amp;long=1&amp;title=Hardware : Keyboard" + HttpUtility.HtmlEncode(hardwareMasters) + @""" class=""" + General.getSubclass("Keyboard") + @""">Keyboard</a></td>
                                    <td><span class=""small"">
                                        <img src=""" + General.PathPrefix() + @"images/printers.png"" width=""16"" height=""16"" hspace=""2"" align=""absbottom"" /><a href=""" + HttpUtility.HtmlEncode(myurl) + @"&amp;cfgname=Printers&amp;subdet=Printers&amp;title=Hardware : Printer" + HttpUtility.HtmlEncode(hardwareMasters) + @""" class=""" + General.getSubclass("Printers") + @""">Printer</a></span></td>
                                    <td id=""assetDeviceTape""><span class=""small"">
                                        <img src=""" + General.PathPrefix() + @"images/tape.png"" width=""16"" height=""16"" hspace=""2"" align=""absbottom"" /><a href=""" + HttpUtility.HtmlEncode(myurl) + @"&amp;cfgname=Tape&amp;subdet=Tape&amp;long=1&amp;title=Hardware : Tape" + HttpUtility.HtmlEncode(hardwareMasters) + @""" class=""" + General.getSubclass("Tape") + @""">Tape</a></span></td>
                                    <td id=""assetDeviceModem"">
                                        <img src=""" + General.PathPrefix() + @"images/modem.png"" width=""16"" height=""16"" hspace=""2"" align=""absbottom"" /><a href=""" + HttpUtility.HtmlEncode(myurl) + @"&amp;cfgname=potsmodem&amp;subdet=Modem&amp;long=1&amp;title=Hardware : Modem" + HttpUtility.HtmlEncode(hardwareMasters) + @""" class=""" + General.getSubclass("Modem") + @""">Modem</a></td>
                                </tr>
                            </table>
                        </td>
                    </tr>
                    ");
                break;
            // Disk links. Harddisk and Volumes send no long flag and render as grids. Partitions,
            // IDE, Diskdrive and CDrom send long=1 and render as per-record blocks.
            case "disk":
                writer.Write(@"
                    <tr>
                        <td align=""left"" valign=""top"">
                            <table border=""0"" cellpadding=""1"" cellspacing=""2"">
                                <tr>
                                    <td>
                                        <img src=""" + General.PathPrefix() + @"images/drives.png"" width=""16"" height=""16"" hspace=""2"" align=""absbottom"" /><a href=""" + HttpUtility.HtmlEncode(myurl) + @"&amp;cfgname=harddisk&amp;subdet=Drives&amp;Title=Windows : Harddisk" + HttpUtility.HtmlEncode(hardwareMasters) + @""" class=""" + General.getSubclass("Drives") + @""">Harddisk</a></td>
                                    <td>
                                        <img src=""" + General.PathPrefix() + @"images/diskpartition.png"" width=""16"" height=""16"" hspace=""2"" align=""absbottom"" /><a href=""" + HttpUtility.HtmlEncode(myurl) + @"&amp;cfgname=Diskpartition&amp;subdet=Diskpartition&amp;long=1&amp;Title=Configuration : Disk partition" + HttpUtility.HtmlEncode(hardwareMasters) + @""" class=""" + General.getSubclass("Diskpartition") + @""">Partitions</a></td>
                                    <td>
                                        <img src=""" + General.PathPrefix() + @"images/drives.png"" width=""16"" height=""16"" hspace=""2"" align=""absbottom"" /><a href=""" + HttpUtility.HtmlEncode(myurl) + @"&amp;cfgname=Volume&amp;subdet=Volume&amp;Title=Windows : Volumes" + HttpUtility.HtmlEncode(hardwareMasters) + @""" class=""" + General.getSubclass("Volume") + @""">Volumes</a></td>
                                    <td>
                                        <img src=""" + General.PathPrefix() + @"images/ide.png"" width=""16"" height=""16"" hspace=""2"" align=""absbottom"" /><a href=""" + HttpUtility.HtmlEncode(myurl) + @"&amp;cfgname=IDECONTROLLER&amp;subdet=IDE&amp;long=1&amp;title=Hardware : IDE" + HttpUtility.HtmlEncode(hardwareMasters) + @""" class=""" + General.getSubclass("IDE") + @""">IDE</a></td>
                                    <td>
                                        <img src=""" + General.PathPrefix() + @"images/drives.png"" width=""16"" height=""16"" hspace=""2"" align=""absbottom"" /><a href=""" + HttpUtility.HtmlEncode(myurl) + @"&amp;cfgname=Floppy&amp;subdet=Floppy&amp;long=1&amp;title=Hardware : Diskdrive" + HttpUtility.HtmlEncode(hardwareMasters) + @""" class=""" + General.getSubclass("Floppy") + @""">Diskdrive</a></td>
                                    <td>
                                        <img src=""" + General.PathPrefix() + @"images/cdrom.png"" width=""16"" height=""16"" hspace=""2"" align=""absbottom"" /><a href=""" + HttpUtility.HtmlEncode(myurl) + @"&amp;cfgname=Cdrom&amp;subdet=Cdrom&amp;long=1&amp;title=Hardware : CDrom" + HttpUtility.HtmlEncode(hardwareMasters) + @""" class=""" + General.getSubclass("Cdrom") + @""">CDrom</a></td>
                               </tr>
                            </table>
                        </td>
                    </tr>
                    ");
                break;
            // Hardware links, laid out over three rows. The Pcmcia, Portable battery, Serial port,
            // Infrared, Battery and Parallel port cells carry the ids the head script may hide.
            // Bus, Ports and Trusted platform modules send no long flag and render as grids.
            case "hardware":
                writer.Write(@"
                    <tr>
                        <td align=""left"" valign=""top"">
                            <table border=""0"" cellpadding=""1"" cellspacing=""2"">
                                <tr>
                                    <td>
                                        <img src=""" + General.PathPrefix() + @"images/systemproduct.png"" width=""16"" height=""16"" hspace=""2"" align=""absbottom"" /><a href=""" + HttpUtility.HtmlEncode(myurl) + @"&amp;cfgname=COMPSYSPROD&amp;subdet=SystemProduct&amp;long=1&amp;title=Hardware : System product" + HttpUtility.HtmlEncode(hardwareMasters) + @""" class=""" + General.getSubclass("SystemProduct") + @""">System product</a></td>
                                    <td>
                                        <img src=""" + General.PathPrefix() + @"images/processor.png"" width=""16"" height=""16"" hspace=""2"" align=""absbottom"" /><a href=""" + HttpUtility.HtmlEncode(myurl) + @"&amp;cfgname=Processor&amp;subdet=Processor&amp;long=1&amp;title=Hardware : Processor" + HttpUtility.HtmlEncode(hardwareMasters) + @""" class=""" + General.getSubclass("Processor") + @""">Processor</a></td>
                                    <td>
                                        <img src=""" + General.PathPrefix() + @"images/baseboard.png"" width=""16"" height=""16"" hspace=""2"" align=""absbottom"" /><a href=""" + HttpUtility.HtmlEncode(myurl) + @"&amp;cfgname=Baseboard&amp;subdet=Baseboard&amp;long=1&amp;title=Hardware : Baseboard" + HttpUtility.HtmlEncode(hardwareMasters) + @""" class=""" + General.getSubclass("Baseboard") + @""">Baseboard</a></td>
                                    <td>
                                        <img src=""" + General.PathPrefix() + @"images/scsi.png"" width=""16"" height=""16"" hspace=""2"" align=""absbottom"" /><a href=""" + HttpUtility.HtmlEncode(myurl) + @"&amp;cfgname=Scsi&amp;subdet=Scsi&amp;long=1&amp;title=Hardware : SCSI" + HttpUtility.HtmlEncode(hardwareMasters) + @""" class=""" + General.getSubclass("Scsi") + @""">Scsi</a></td>
                                    <td id=""assetHardwarePcmia"">
                                        <img src=""" + General.PathPrefix() + @"images/pcmcia.png"" width=""16"" height=""16"" hspace=""2"" align=""absbottom"" /><a href=""" + HttpUtility.HtmlEncode(myurl) + @"&amp;cfgname=Pcmcia&amp;subdet=Pcmcia&amp;long=1&amp;title=Hardware : PCMCIA" + HttpUtility.HtmlEncode(hardwareMasters) + @""" class=""" + General.getSubclass("Pcmcia") + @""">Pcmcia</a></td>
                                    <td id=""assetHardwarePortableBattery"">
                                        <img src=""" + General.PathPrefix() + @"images/PortableBattery.png"" width=""16"" height=""16"" hspace=""2"" align=""absbottom"" /><a href=""" + HttpUtility.HtmlEncode(myurl) + @"&amp;cfgname=PortableBattery&amp;subdet=PortableBattery&amp;long=1&amp;title=Hardware : Portable battery" + HttpUtility.HtmlEncode(hardwareMasters) + @""" class=""" + General.getSubclass("PortableBattery") + @""">Port. battery</a></td>
                                    <td id=""assetHardwareSerialport""><span class=""small"">
                                        <img src=""" + General.PathPrefix() + @"images/serialport.png"" width=""16"" height=""16"" hspace=""2"" align=""absbottom"" /><a href=""" + HttpUtility.HtmlEncode(myurl) + @"&amp;cfgname=Serialport&amp;subdet=Serialport&amp;long=1&amp;title=Hardware : Serial port" + HttpUtility.HtmlEncode(hardwareMasters) + @""" class=""" + General.getSubclass("Serialport") + @""">Serial port</a></span></td>
                                    <td>
                                        <img src=""" + General.PathPrefix() + @"images/bios.png"" width=""16"" height=""16"" hspace=""2"" align=""absbottom"" /><a href=""" + HttpUtility.HtmlEncode(myurl) + @"&amp;cfgname=Bios&amp;subdet=Bios&amp;long=1&amp;title=Hardware : Bios" + HttpUtility.HtmlEncode(hardwareMasters) + @""" class=""" + General.getSubclass("Bios") + @""">Bios</a></td>
                                    <td>
                                        <img src=""" + General.PathPrefix() + @"images/memory.png"" width=""16"" height=""16"" hspace=""2"" align=""absbottom"" /><a href=""" + HttpUtility.HtmlEncode(myurl) + @"&amp;cfgname=Memory&amp;subdet=Memory&amp;long=1&amp;title=Hardware : Memory" + HttpUtility.HtmlEncode(hardwareMasters) + @""" class=""" + General.getSubclass("Memory") + @""">Memory</a></td>
                                </tr>
                                <tr>
                                    <td>
                                        <img src=""" + General.PathPrefix() + @"images/chassis.png"" width=""16"" height=""16"" hspace=""2"" align=""absbottom"" /><a href=""" + HttpUtility.HtmlEncode(myurl) + @"&amp;cfgname=SYSTEMENCLOSURE&amp;subdet=Chassis&amp;long=1&amp;title=Hardware : System chassis" + HttpUtility.HtmlEncode(hardwareMasters) + @""" class=""" + General.getSubclass("Chassis") + @""">System chassis</a><span class=""small""></span></td>
                                    <td>
                                        <img src=""" + General.PathPrefix() + @"images/onboard.png"" width=""16"" height=""16"" hspace=""2"" align=""absbottom"" /><a href=""" + HttpUtility.HtmlEncode(myurl) + @"&amp;cfgname=ONBOARDDEVICE&amp;subdet=Onboard&amp;long=1&amp;title=Hardware : Onboard" + HttpUtility.HtmlEncode(hardwareMasters) + @""" class=""" + General.getSubclass("Onboard") + @""">Onboard</a><span class=""small""></span></td>
                                    <td>
                                        <img src=""" + General.PathPrefix() + @"images/sound.png"" width=""16"" height=""16"" hspace=""2"" align=""absbottom"" /><a href=""" + HttpUtility.HtmlEncode(myurl) + @"&amp;cfgname=Sound&amp;subdet=Sound&amp;long=1&amp;title=Hardware : Sound" + HttpUtility.HtmlEncode(hardwareMasters) + @""" class=""" + General.getSubclass("Sound") + @""">Sound</a></td>
                                    <td>
                                        <img src=""" + General.PathPrefix() + @"images/usb.png"" width=""16"" height=""16"" hspace=""2"" align=""absbottom"" /><a href=""" + HttpUtility.HtmlEncode(myurl) + @"&amp;cfgname=USBCONTROLLER&amp;subdet=Usb&amp;long=1&amp;title=Hardware : USB" + HttpUtility.HtmlEncode(hardwareMasters) + @""" class=""" + General.getSubclass("Usb") + @""">Usb</a></td>
                                    <td id=""assetHardwareInfrared"">
                                        <img src=""" + General.PathPrefix() + @"images/infrared.png"" width=""16"" height=""16"" hspace=""2"" align=""absbottom"" /><a href=""" + HttpUtility.HtmlEncode(myurl) + @"&amp;cfgname=Infrared&amp;subdet=Infrared&amp;long=1&amp;title=Hardware : Infrared" + HttpUtility.HtmlEncode(hardwareMasters) + @""" class=""" + General.getSubclass("Infrared") + @""">Infrared</a></td>
                                    <td id=""assetHardwareBattery"">
                                        <img src=""" + General.PathPrefix() + @"images/battery.png"" width=""16"" height=""16"" hspace=""2"" align=""absbottom"" /><a href=""" + HttpUtility.HtmlEncode(myurl) + @"&amp;cfgname=Battery&amp;subdet=Battery&amp;long=1&amp;title=Hardware : Battery" + HttpUtility.HtmlEncode(hardwareMasters) + @""" class=""" + General.getSubclass("Battery") + @""">Battery</a></td>
                                    <td id=""assetHardwareParallelport""><span class=""small"">
                                        <img src=""" + General.PathPrefix() + @"images/parallelport.png"" width=""16"" height=""16"" hspace=""2"" align=""absbottom"" /><a href=""" + HttpUtility.HtmlEncode(myurl) + @"&amp;cfgname=Parallelport&amp;subdet=Parallelport&amp;long=1&amp;title=Hardware : Parallel port" + HttpUtility.HtmlEncode(hardwareMasters) + @""" class=""" + General.getSubclass("Parallelport") + @""">Par. port</a></span></td>
                                    <td>
                                        <img src=""" + General.PathPrefix() + @"images/bus.png"" width=""16"" height=""16"" hspace=""2"" align=""absbottom"" /><a href=""" + HttpUtility.HtmlEncode(myurl) + @"&amp;cfgname=Bus&amp;subdet=Bus&amp;title=Hardware : Bus" + HttpUtility.HtmlEncode(hardwareMasters) + @""" class=""" + General.getSubclass("Bus") + @""">Bus</a></td>
                                    <td>
                                        <img src=""" + General.PathPrefix() + @"images/memoryarray.png"" width=""16"" height=""16"" hspace=""2"" align=""absbottom"" /><a href=""" + HttpUtility.HtmlEncode(myurl) + @"&amp;cfgname=MemoryArray&amp;subdet=MemoryArray&amp;long=1&amp;title=Hardware : MemoryArray" + HttpUtility.HtmlEncode(hardwareMasters) + @""" class=""" + General.getSubclass("MemoryArray") + @""">Mem. Array</a></td>
                                </tr>
                                <tr>
                                    <td>
                                        <img src=""" + General.PathPrefix() + @"images/tpm.png"" width=""16"" height=""16"" hspace=""2"" align=""absbottom"" /><a href=""" + HttpUtility.HtmlEncode(myurl) + @"&amp;cfgname=TPM&amp;subdet=tpm&amp;Title=Hardware : Trusted platform modules" + HttpUtility.HtmlEncode(hardwareMasters) + @""" class=""" + General.getSubclass("tpm") + @""">Trusted platform modules</a></td>
                                    <td><span class=""small"">
                                        <img src=""" + General.PathPrefix() + @"images/portconnector.png"" width=""16"" height=""16"" hspace=""2"" align=""absbottom"" /><a href=""" + HttpUtility.HtmlEncode(myurl) + @"&amp;cfgname=Portconnector&amp;subdet=Portconnector&amp;title=Hardware : Port connector" + HttpUtility.HtmlEncode(hardwareMasters) + @""" class=""" + General.getSubclass("Portconnector") + @""">Ports</a></span></td>
                                    <td>");
                // The cast assumes the master set in PreInit is an assetmaster and throws
                // InvalidCastException otherwise. The USB Devices link is written only when the
                // master reports IsVistaOrLater, and the cell is always written, so the row keeps
                // its shape either way.
                if (((assetmaster)Master).IsVistaOrLater)
                {
                    writer.Write(@"<img src=""" + General.PathPrefix() + @"images/usb.png"" width=""16"" height=""16"" hspace=""2"" align=""absbottom"" /><a href=""" + HttpUtility.HtmlEncode(myurl) + @"&amp;cfgname=USBDevices&amp;subdet=USBDevices&amp;Title=Hardware : USB Devices" + HttpUtility.HtmlEncode(hardwareMasters) + @""" class=""" + General.getSubclass("USBDevices") + @""">USB Devices</a>");
                }
                // Closes the USB cell and pads the third row with six empty cells.
                writer.Write(@"</td>
                                    <td>&nbsp;</td>
                                    <td>&nbsp;</td>
                                    <td>&nbsp;</td>
                                    <td>&nbsp;</td>
                                    <td>&nbsp;</td>
                                    <td>&nbsp;</td>
                                </tr>

                            </table>
                        </td>
                    </tr>
                    ");
                break;

            // Display links. Display and Network send the subdet values DisplayDetail and
            // NetworkDetail, which the data section maps back to Display and Network when choosing
            // icons and default titles.
            case "display":
                writer.Write(@"
                    <tr>
                        <td align=""left"" valign=""top"">
                            <table border=""0"" cellpadding=""1"" cellspacing=""2"">
                                <tr>
                                    <td>
                                        <img src=""" + General.PathPrefix() + @"images/desktopmonitor.png"" width=""16"" height=""16"" hspace=""2"" align=""absbottom"" /><a href=""" + HttpUtility.HtmlEncode(myurl) + @"&amp;cfgname=DESKTOPMON&amp;subdet=Desktopmonitor&amp;long=1&amp;Title=Configuration : Desktop monitor" + HttpUtility.HtmlEncode(hardwareMasters) + @""" class=""" + General.getSubclass("Desktopmonitor") + @""">Monitor</a></td>
                                    <td>
                                        <img src=""" + General.PathPrefix() + @"images/display.png"" width=""16"" height=""16"" hspace=""2"" align=""absbottom"" /><a href=""" + HttpUtility.HtmlEncode(myurl) + @"&amp;cfgname=DISPLAYCONF&amp;subdet=DisplayDetail&amp;long=1&amp;Title=Configuration : Display" + HttpUtility.HtmlEncode(hardwareMasters) + @""" class=""" + General.getSubclass("DisplayDetail") + @""">Display</a></td>
                                    <td>
                                        <img src=""" + General.PathPrefix() + @"images/video.png"" width=""16"" height=""16"" hspace=""2"" align=""absbottom"" /><a href=""" + HttpUtility.HtmlEncode(myurl) + @"&amp;cfgname=VIDEOCONTROLLER&amp;subdet=Video&amp;long=1&amp;title=Hardware : Video" + HttpUtility.HtmlEncode(hardwareMasters) + @""" class=""" + General.getSubclass("Video") + @""">Video card</a></td>
                                    <td>
                                        <img src=""" + General.PathPrefix() + @"images/displaycontroller.png"" width=""16"" height=""16"" hspace=""2"" align=""absbottom"" /><a href=""" + HttpUtility.HtmlEncode(myurl) + @"&amp;cfgname=DISPLAYCONTRCONF&amp;subdet=Displaycontroller&amp;long=1&amp;Title=Configuration : Display controller" + HttpUtility.HtmlEncode(hardwareMasters) + @""" class=""" + General.getSubclass("Displaycontroller") + @""">Display controller</a></td>
                                    <td><span class=""small"">
                                        <img src=""" + General.PathPrefix() + @"images/desktop.png"" width=""16"" height=""16"" hspace=""2"" align=""absbottom"" /></span><a href=""" + HttpUtility.HtmlEncode(myurl) + @"&amp;cfgname=Desktop&amp;subdet=Desktop&amp;long=1&amp;Title=Configuration : Desktop" + HttpUtility.HtmlEncode(hardwareMasters) + @""" class=""" + General.getSubclass("Desktop") + @""">Desktop</a></td>
                                </tr>
                            </table>
                        </td>
                    </tr>
                    ");
                break;

            // Network links. Only Network client sends a subdet that is used unchanged for its
            // icon name.
            case "network":
                writer.Write(@"
                    <tr>
                        <td align=""left"" valign=""top"">
                            <table border=""0"" cellpadding=""1"" cellspacing=""2"">
                                <tr>
                                    <td><span class=""small"">
                                        <img src=""" + General.PathPrefix() + @"images/network.png"" width=""16"" height=""16"" hspace=""2"" align=""absbottom"" /></span><a href=""" + HttpUtility.HtmlEncode(myurl) + @"&amp;cfgname=Network&amp;subdet=NetworkDetail&amp;title=Hardware : Network" + HttpUtility.HtmlEncode(hardwareMasters) + @""" class=""" + General.getSubclass("NetworkDetail") + @""">Network</a></td>
                                    <td>
                                        <img src=""" + General.PathPrefix() + @"images/networkclient.png"" width=""16"" height=""16"" hspace=""2"" align=""absbottom"" /><a href=""" + HttpUtility.HtmlEncode(myurl) + @"&amp;cfgname=networkclient&amp;subdet=networkclient&amp;Title=Windows : Network client" + HttpUtility.HtmlEncode(hardwareMasters) + @""" class=""" + General.getSubclass("networkclient") + @""">Network client</a></td>
                                </tr>
                            </table>
                        </td>
                    </tr>
                    ");
                break;

            // Scanned-item links. File is the only subdet for which the per-record layout turns a
            // size column into human-readable form.
            case "scanned":
                writer.Write(@"
                    <tr>
                        <td align=""left"" valign=""top"">
                            <table border=""0"" cellpadding=""1"" cellspacing=""2"">
                                <tr>
                                    <td>
                                        <img src=""" + General.PathPrefix() + @"images/file.png"" width=""16"" height=""16"" hspace=""2"" align=""absbottom"" /><a href=""" + HttpUtility.HtmlEncode(myurl) + @"&amp;cfgname=Files&amp;subdet=File&amp;long=1&amp;Title=Extra : Scanned files" + HttpUtility.HtmlEncode(hardwareMasters) + @""" class=""" + General.getSubclass("File") + @""">File info</a></td>
                                    <td>
                                        <img src=""" + General.PathPrefix() + @"images/registry.png"" width=""16"" height=""16"" hspace=""2"" align=""absbottom"" /><a href=""" + HttpUtility.HtmlEncode(myurl) + @"&amp;cfgname=Registry&amp;subdet=Registry&amp;long=1&amp;Title=Extra : Scanned registry keys" + HttpUtility.HtmlEncode(hardwareMasters) + @""" class=""" + General.getSubclass("Registry") + @""">Registry keys</a></td>
                                </tr>
                            </table>
                        </td>
                    </tr>
                    ");
                break;

            // Windows links, with optional second rows for certificates and BitLocker. Which
            // sub-row appears depends on partdet and the user's permissions, computed below.
            case "windows":
                writer.Write(@"
                    <tr>
                        ");
                // Both flags need partdet to match case-insensitively (BitLocker or bitlocker both
                // match) and the user to hold the matching permission. The && short-circuits, so a
                // missing partdet gives false before the comparison or role check runs.
                bool isBitlockerDetail = Request["partdet"] != null && String.Compare(Request["partdet"], "bitlocker", StringComparison.InvariantCultureIgnoreCase) == 0 && LS.User.Current().IsInRole(Permission.Hardware_Detail_Windows_BitLocker);
                bool isCertificatesDetail = Request["partdet"] != null && String.Compare(Request["partdet"], "certificates", StringComparison.InvariantCultureIgnoreCase) == 0 && LS.User.Current().IsInRole(Permission.Hardware_Detail_Windows_Certificates);
                // When the BitLocker detail is active, the main link cell gets a grey background
                // so that it stands out against the BitLocker sub-row written below.
                writer.Write(@"
                        <td align=""left"" valign=""top"" " + (isBitlockerDetail ? @"style=""background-color: #f7f7f7;""" : "") + @">
                            <table border=""0"" cellpadding=""1"" cellspacing=""2"">
                                <tr>
                                    <td>
                                        <img src=""" + General.PathPrefix() + @"images/os.png"" width=""16"" height=""16"" hspace=""2"" align=""absbottom"" /><a href=""" + HttpUtility.HtmlEncode(myurl) + @"&amp;cfgname=OS&amp;subdet=OS&amp;long=1&amp;Title=Configuration : Operating system" + HttpUtility.HtmlEncode(hardwareMasters) + @""" class=""" + General.getSubclass("OS") + @""">OS </a></td>
                                    <td><span class=""small"">
                                        <img src=""" + General.PathPrefix() + @"images/processes.png"" width=""16"" height=""16"" hspace=""2"" align=""absbottom"" /></span><a href=""" + HttpUtility.HtmlEncode(myurl) + @"&amp;cfgname=process&amp;subdet=processes&amp;Title=Windows : Processes" + HttpUtility.HtmlEncode(hardwareMasters) + @""" class=""" + General.getSubclass("processes") + @""">Processes</a></td>
                                    <td>
                                        <img src=""" + General.PathPrefix() + @"images/quickfix.png"" width=""16"" height=""16"" hspace=""2"" align=""absbottom"" /><a href=""" + HttpUtility.HtmlEncode(myurl) + @"&amp;cfgname=quickfix&amp;subdet=quickfix&amp;Title=Windows : Quick fix" + HttpUtility.HtmlEncode(hardwareMasters) + @""" class=""" + General.getSubclass("quickfix") + @""">Quickfix</a></td>
                                    <td>
                                        <img src=""" + General.PathPrefix() + @"images/autorun.png"" width=""16"" height=""16"" hspace=""2"" align=""absbottom"" /><a href=""" + HttpUtility.HtmlEncode(myurl) + @"&amp;cfgname=autorun&amp;subdet=autorun&amp;Title=Windows : Autorun" + HttpUtility.HtmlEncode(hardwareMasters) + @""" class=""" + General.getSubclass("autorun") + @""">Autorun</a></td>
                                    <td>
                                        <img src=""" + General.PathPrefix() + @"images/pagefile.png"" width=""16"" height=""16"" hspace=""2"" align=""absbottom"" /><a href=""" + HttpUtility.HtmlEncode(myurl) + @"&amp;cfgname=pagefile&amp;subdet=pagefile&amp;long=1&amp;Title=Windows : Page file" + HttpUtility.HtmlEncode(hardwareMasters) + @""" class=""" + General.getSubclass("pagefile") + @""">Page file</a></td>
                                    <td>
                                        <img src=""" + General.PathPrefix() + @"images/recovery.png"" width=""16"" height=""16"" hspace=""2"" align=""absbottom"" /><a href=""" + HttpUtility.HtmlEncode(myurl) + @"&amp;cfgname=OSRecovery&amp;subdet=Recovery&amp;long=1&amp;Title=Configuration : Recovery" + HttpUtility.HtmlEncode(hardwareMasters) + @""" class=""" + General.getSubclass("Recovery") + @""">Recovery</a></td>
                                    ");
                // Performance Information is offered only when the master reports IsVistaOrLater.
                // Its subdet, Performanceinfo, is rendered by the score panel at the end of this
                // method rather than by the generic layouts.
                if (((assetmaster)Master).IsVistaOrLater)
                {
                    writer.Write(@"
                                    <td>
                                        <img src=""" + General.PathPrefix() + @"images/Performanceinfo.png"" width=""16"" height=""16"" hspace=""2"" align=""absbottom"" /><a href=""" + HttpUtility.HtmlEncode(myurl) + @"&amp;cfgname=WINSAT&amp;subdet=Performanceinfo&amp;long=1&amp;Title=Configuration : Performance Information" + HttpUtility.HtmlEncode(hardwareMasters) + @""" class=""" + General.getSubclass("Performanceinfo") + @""">Performance Information</a></td>
                                    ");
                }

                // Rest of the first Windows row and the full second row. Firewall rules also sends
                // icon=firewall, which overrides the icon used in the data layouts. Certificates
                // and BitLocker encryption also send partdet, which turns on their sub-rows.
                writer.Write(@"
                                    <td>
                                        <img src=""" + General.PathPrefix() + @"images/environment.png"" width=""16"" height=""16"" hspace=""2"" align=""absbottom"" /><a href=""" + HttpUtility.HtmlEncode(myurl) + @"&amp;cfgname=environment&amp;subdet=environment&amp;Title=Configuration : Environment" + HttpUtility.HtmlEncode(hardwareMasters) + @""" class=""" + General.getSubclass("environment") + @""">Environment</a></td>
                                    <td>
                                        <img src=""" + General.PathPrefix() + @"images/componentcategory.png"" width=""16"" height=""16"" hspace=""2"" align=""absbottom"" /><a href=""" + HttpUtility.HtmlEncode(myurl) + @"&amp;cfgname=COMAPPLICATION&amp;subdet=Com&amp;title=Installation : COM" + HttpUtility.HtmlEncode(hardwareMasters) + @""" class=""" + General.getSubclass("Com") + @""">COM</a></td>
                                    <td>
                                        <img src=""" + General.PathPrefix() + @"images/system.png"" width=""16"" height=""16"" hspace=""2"" align=""absbottom"" /><a href=""" + HttpUtility.HtmlEncode(myurl) + @"&amp;cfgname=COMPSYSTEM &amp;subdet=System&amp;long=1&amp;Title=Configuration : System" + HttpUtility.HtmlEncode(hardwareMasters) + @""" class=""" + General.getSubclass("System") + @""">System</a></td>
                                    <td>
                                        <img src=""" + General.PathPrefix() + @"images/services.png"" width=""16"" height=""16"" hspace=""2"" align=""absbottom"" /><a href=""" + HttpUtility.HtmlEncode(myurl) + @"&amp;cfgname=systemdrivers&amp;subdet=systemdrivers&amp;Title=Windows : Drivers" + HttpUtility.HtmlEncode(hardwareMasters) + @""" class=""" + General.getSubclass("systemdrivers") + @""">Drivers</a></td>
                                </tr>
                                <tr>
                                    <td>
                                        <img src=""" + General.PathPrefix() + @"images/services.png"" width=""16"" height=""16"" hspace=""2"" align=""absbottom"" /><a href=""" + HttpUtility.HtmlEncode(myurl) + @"&amp;cfgname=services&amp;subdet=services&amp;Title=Windows : Services" + HttpUtility.HtmlEncode(hardwareMasters) + @""" class=""" + General.getSubclass("services") + @""">Services</a></td>
                                    <td>
                                        <img src=""" + General.PathPrefix() + @"images/firewall.png"" width=""16"" height=""16"" hspace=""2"" align=""absbottom"" /><a href=""" + HttpUtility.HtmlEncode(myurl) + @"&amp;cfgname=firewallrules&amp;subdet=firewallrules&amp;icon=firewall&amp;Title=Windows : Firewall rules" + HttpUtility.HtmlEncode(hardwareMasters) + @""" class=""" + General.getSubclass("firewallrules") + @""">Firewall rules</a></td>
                                    <td>
                                        <img src=""" + General.PathPrefix() + @"images/shares.png"" width=""16"" height=""16"" hspace=""2"" align=""absbottom"" /><a href=""" + HttpUtility.HtmlEncode(myurl) + @"&amp;cfgname=shares&amp;subdet=shares&amp;Title=Windows : Shares" + HttpUtility.HtmlEncode(hardwareMasters) + @""" class=""" + General.getSubclass("shares") + @""">Shares</a></td>
                                    <td>
                                        <img src=""" + General.PathPrefix() + @"images/codecs.png"" width=""16"" height=""16"" hspace=""2"" align=""absbottom"" /><a href=""" + HttpUtility.HtmlEncode(myurl) + @"&amp;cfgname=codec&amp;subdet=codecs&amp;title=Installation : Codecs" + HttpUtility.HtmlEncode(hardwareMasters) + @""" class=""" + General.getSubclass("codecs") + @""">Codecs</a></td>
                                    <td>
                                        <img src=""" + General.PathPrefix() + @"images/boot.png"" width=""16"" height=""16"" hspace=""2"" align=""absbottom"" /><a href=""" + HttpUtility.HtmlEncode(myurl) + @"&amp;cfgname=BOOTCONFIG&amp;subdet=Boot&amp;long=1&amp;Title=Configuration : Boot" + HttpUtility.HtmlEncode(hardwareMasters) + @""" class=""" + General.getSubclass("Boot") + @""">Boot</a></td>
                                    <td>
                                        <img src=""" + General.PathPrefix() + @"images/shares.png"" width=""16"" height=""16"" hspace=""2"" align=""absbottom"" /><a href=""" + HttpUtility.HtmlEncode(myurl) + @"&amp;cfgname=mappeddrives&amp;subdet=mappeddrives&amp;Title=Windows : User mapped drives" + HttpUtility.HtmlEncode(hardwareMasters) + @""" class=""" + General.getSubclass("mappeddrives") + @""">Mapped drives</a></td>
                                    <td>
                                        <img src=""" + General.PathPrefix() + @"images/certificate.png"" width=""16"" height=""16"" hspace=""2"" align=""absbottom"" /><a href=""" + HttpUtility.HtmlEncode(myurl) + @"&amp;cfgname=CERTIFICATES&amp;subdet=localcomputer&amp;partdet=certificates&amp;Title=Windows: Local computer" + HttpUtility.HtmlEncode(hardwareMasters) + @""" class=""" + General.getSubclass("certificates") + @""">Certificates</a></td>
                                    <td>
                                        <img src=""" + General.PathPrefix() + @"images/encryptablevolumes.png"" width=""16"" height=""16"" hspace=""2"" align=""absbottom"" /><a href=""" + HttpUtility.HtmlEncode(myurl) + @"&amp;cfgname=ENCRYPTABLEVOLUME&amp;subdet=encryptablevolumes&amp;partdet=bitlocker&amp;Title=Windows : BitLocker encryption" + HttpUtility.HtmlEncode(hardwareMasters) + @""" class=""" + General.getSubclass("bitlocker") + @""">BitLocker encryption</a></td>
                                    <td>
                                        <img src=""" + General.PathPrefix() + @"images/componentcategory.png"" width=""16"" height=""16"" hspace=""2"" align=""absbottom"" /><a href=""" + HttpUtility.HtmlEncode(myurl) + @"&amp;cfgname=COMPONENTCAT	&amp;subdet=componentcategory&amp;title=Installation : Component category" + HttpUtility.HtmlEncode(hardwareMasters) + @""" class=""" + General.getSubclass("componentcategory") + @""">Components</a></td>
                                    <td>
                                        <img src=""" + General.PathPrefix() + @"images/componentcategory.png"" width=""16"" height=""16"" hspace=""2"" align=""absbottom"" /><a href=""" + HttpUtility.HtmlEncode(myurl) + @"&amp;cfgname=DCOMAPP&amp;subdet=dcom&amp;title=Installation : DCOM" + HttpUtility.HtmlEncode(hardwareMasters) + @""" class=""" + General.getSubclass("dcom") + @""">DCOM</a></td>
");
                // The LAPS link needs both LAPS feature toggles and the Hardware_Detail_LAPS
                // permission. The laps data branch further down re-checks only the permission.
                if (FeatureTogglesProvider.IsLapsEnabled && FeatureTogglesProvider.IsViewLapsEnabled && LS.User.Current().IsInRole(Permission.Hardware_Detail_LAPS))
                {
                    writer.Write(@"
                                        <td>
                                            <img src=""" + General.PathPrefix() + @"images/domain.gif"" width=""16"" height=""16"" hspace=""2"" align=""absbottom"" /><a href=""" + HttpUtility.HtmlEncode(myurl) + @"&amp;cfgname=LAPS&amp;subdet=laps&amp;title=LAPS" + HttpUtility.HtmlEncode(hardwareMasters) + @""" class=""" + General.getSubclass("laps") + @""" title=""Local Administrator Password Solution"">LAPS</a>
                                        </td>
");
                }
                // Closes the Windows link row and its table. The optional sub-rows follow as
                // separate rows of the submenu table.
                writer.Write(@"
                                </tr>
                            </table>
                        </td>
                    </tr>
                    ");
                // The certificates sub-row holds one link, which repeats the Local computer target
                // of the main Certificates link. It appears only when isCertificatesDetail is
                // true.
                if (isCertificatesDetail)
                {
                    writer.Write(@"
                        <tr>
                            <td align=""left"" valign=""top"" style=""border-top: solid 1px #ccc;"">
                                <table border=""0"" cellpadding=""1"" cellspacing=""2"">
                                    <tr>
                                        <td>
                                            <img src=""" + General.PathPrefix() + @"images/certificate.png"" width=""16"" height=""16"" hspace=""2"" align=""absbottom"" />
                                            <a href=""" + HttpUtility.HtmlEncode(myurl) + @"&amp;cfgname=CERTIFICATES&amp;subdet=localcomputer&amp;partdet=certificates&amp;Title=Windows: Local computer" + HttpUtility.HtmlEncode(hardwareMasters) + @""" class=""" + General.getSubclass("certificates") + @""">Local computer</a>
                                        </td>
                                    </tr>
                                </table>
                            </td>
                        </tr>
                    ");
                }

                // Without the BitLocker detail, the case ends here and no BitLocker sub-row is
                // written. Otherwise it adds links for encryptable volumes and recovery keys.
                if (!isBitlockerDetail)
                    break;
                // The recovery-keys link sends no cfgname, so no scan timing is loaded for it. If
                // dt comes back empty, subdet=recoverykeys reaches the branch that runs
                // Asset/Bitlocker.aspx.
                writer.Write(@"
                        <tr>
                            <td align=""left"" valign=""top"" style=""border-top: solid 1px #ccc;"">
                                <table border=""0"" cellpadding=""1"" cellspacing=""2"">
                                    <tr>
                                        <td>
                                            <img src=""" + General.PathPrefix() + @"images/encryptablevolumes.png"" width=""16"" height=""16"" hspace=""2"" align=""absbottom"" />
                                            <a href=""" + HttpUtility.HtmlEncode(myurl) + @"&amp;cfgname=ENCRYPTABLEVOLUME&amp;subdet=encryptablevolumes&amp;partdet=bitlocker&amp;Title=Windows : BitLocker encryptable volumes" + HttpUtility.HtmlEncode(hardwareMasters) + @""" class=""" + General.getSubclass("encryptablevolumes") + @""">Encryptable volumes</a>
                                        </td>
                                        <td>
                                            <img src=""" + General.PathPrefix() + @"images/key2.png"" width=""16"" height=""16"" hspace=""2"" align=""absbottom"" />
                                            <a href=""" + HttpUtility.HtmlEncode(myurl) + @"&amp;subdet=recoverykeys&amp;partdet=bitlocker&amp;Title=Windows : BitLocker recovery keys" + HttpUtility.HtmlEncode(hardwareMasters) + @""" class=""" + General.getSubclass("recoverykeys") + @""">Recovery keys</a>
                                        </td>
                                    </tr>
                                </table>
                            </td>
                        </tr>
                    ");
                break;


            // Internet Explorer links. None sends long=1, so all four render as grids.
            case "ie":
                writer.Write(@"
                    <tr>
                        <td align=""left"" valign=""top"">
                            <table border=""0"" cellpadding=""1"" cellspacing=""2"">
                                <tr>
                                    <td><span class=""small"">
                                        <img src=""" + General.PathPrefix() + @"images/activex.png"" width=""16"" height=""16"" hspace=""2"" align=""absbottom"" /></span><a href=""" + HttpUtility.HtmlEncode(myurl) + @"&amp;cfgname=IEActiveX&amp;subdet=activex&amp;Title=Internet explorer : Active-X" + HttpUtility.HtmlEncode(hardwareMasters) + @""" class=""" + General.getSubclass("activex") + @""">ActiveX</a></td>
                                    <td><span class=""small"">
                                        <img src=""" + General.PathPrefix() + @"images/activex.png"" width=""16"" height=""16"" hspace=""2"" align=""absbottom"" /></span><a href=""" + HttpUtility.HtmlEncode(myurl) + @"&amp;cfgname=IEBARS&amp;subdet=bars&amp;Title=Internet explorer : Browser Bars" + HttpUtility.HtmlEncode(hardwareMasters) + @""" class=""" + General.getSubclass("bars") + @""">Browser Bars</a></td>
                                    <td><span class=""small"">
                                        <img src=""" + General.PathPrefix() + @"images/activex.png"" width=""16"" height=""16"" hspace=""2"" align=""absbottom"" /></span><a href=""" + HttpUtility.HtmlEncode(myurl) + @"&amp;cfgname=IEbho&amp;subdet=bho&amp;Title=Internet explorer : Browser helper objects" + HttpUtility.HtmlEncode(hardwareMasters) + @""" class=""" + General.getSubclass("bho") + @""">Browser Helper Objects</a></td>
                                    <td><span class=""small"">
                                        <img src=""" + General.PathPrefix() + @"images/activex.png"" width=""16"" height=""16"" hspace=""2"" align=""absbottom"" /></span><a href=""" + HttpUtility.HtmlEncode(myurl) + @"&amp;cfgname=IEEXT&amp;subdet=ieextensions&amp;Title=Internet explorer : Browser Extensions" + HttpUtility.HtmlEncode(hardwareMasters) + @""" class=""" + General.getSubclass("ieextensions") + @""">Browser Extensions</a></td>
                                </tr>
                            </table>
                        </td>
                    </tr>
                    ");
                break;
            // Reached for any maindet not listed above, including a missing one. Only a
            // non-breaking space is written, so the submenu row stays empty.
            default:
                writer.Write(@"&nbsp;
                    ");
                break;
        }
        // Closes the submenu table and the row holding the menus. The status bar and the data rows
        // that follow are new rows of the outer table.
        writer.Write(@"
                </table>
            </td>
        </tr>
        ");
        // The scan-status bar is never shown for system drivers, since that item is handed to
        // Asset/Drivers.aspx. The status bar needs one or more scan rows for normal items, but
        // more than one for printers, because both row 0 and row 1 are read. A printer result with
        // only the PRINTERS row therefore shows no bar.
        if (Request["subdet"] != "systemdrivers")
        {
            if ((dsScantime != null && dsScantime.Rows.Count > 0) || (dsScantimeP != null && dsScantimeP.Rows.Count > 1))
            {
                writer.Write(@"
            <tr>
                <td class=""mhead"">
                    <table width=""100%"" border=""0"" cellspacing=""0"" cellpadding=""0"">
                        <tr>
                            ");
                // Normal items read row 0 of dsScantime. The cast to DateTime requires Lasttime to
                // hold a date, and a DBNull there makes the cast throw. The date is formatted with
                // the current user's DateTimeFormat.
                if (Request["subdet"] != "Printers")
                {
                    writer.Write(@"
                            <td>
                                Last scan attempt:&nbsp;" + ((DateTime)dsScantime.Rows[0]["Lasttime"]).ToString(LS.User.Current().DateTimeFormat) + @" took
                                ");
                    try
                    {
                        writer.Write(Convert.ToDouble(dsScantime.Rows[0]["Scantime"]).ToString("N2"));
                        writer.Write(@"
                                ");
                    }
                    catch
                    {
                        writer.Write(@"
                                    &nbsp;
                                ");
                    }
                    writer.Write(@" 
                                seconds,
                                ");
                    // Unboxing Mode to ScanItemMode needs the column to hold a value of the enum's
                    // underlying type. A Disabled mode replaces the wait-time text with a red
                    // notice.
                    if ((ScanItemMode)dsScantime.Rows[0]["Mode"] == ScanItemMode.Disabled)
                    {
                        writer.Write(@"
                                    <span class=""rred"">item is disabled from scanning.</span>
                                ");
                    }
                    else
                    {
                        writer.Write(@"
                                    waittime is " + dsScantime.Rows[0]["Waitdays"] + @" days.
                                ");
                    }
                    writer.Write(@"
                                <br />
                            </td>
                            ");
                }
                else
                {
                    // The printer bar shows two cells, one for the device (row 0, PRINTERS) and
                    // one for the driver (row 1, PRINTERDRIVERS), following the descending order
                    // of the printer query.
                    writer.Write(@"
                                <td style=""float: left;"">
                                    Printer device:
                                    ");
                    // DBNull.ToString() gives an empty string, so a device row whose left join
                    // found no scan record is shown as disabled from scanning without reading its
                    // mode.
                    if (dsScantimeP.Rows[0]["Lasttime"].ToString() == "")
                    {
                        writer.Write(@"
                                        <span class=""rred"">item is disabled from scanning.</span>
                                    ");
                    }
                    else
                    {
                        // Once Lasttime is non-empty, it is cast and formatted the same way as for
                        // normal items.
                        writer.Write(@"
                                        last scan attempt:&nbsp;" + ((DateTime)dsScantimeP.Rows[0]["Lasttime"]).ToString(LS.User.Current().DateTimeFormat) + @" took
                                        ");
                        try
                        {
                            writer.Write(Convert.ToDouble(dsScantimeP.Rows[0]["Scantime"]).ToString("N2"));
                            writer.Write(@"
                                        ");
                        }
                        catch
                        {
                            writer.Write(@"
                                            &nbsp;
                                        ");
                        }
                        writer.Write(@" 
                                        seconds,
                                        ");
                        // A device row that has a scan record but a Disabled mode is still
                        // reported as disabled, after its last scan time and duration.
                        if ((ScanItemMode)dsScantimeP.Rows[0]["Mode"] == ScanItemMode.Disabled)
                        {
                            writer.Write(@"
                                            <span class=""rred"">item is disabled from scanning.</span>
                                        ");
                        }
                        else
                        {
                            writer.Write(@"
                                            waittime is " + dsScantimeP.Rows[0]["Waitdays"] + @" days.
                                        ");
                        }
                    }
                    writer.Write(@"
                                    <br />
                                </td>
                                <td style=""float: left;"">&nbsp;Printer driver:
                                    ");
                    // The driver cell repeats the device logic on row 1. The earlier Rows.Count >
                    // 1 check is what guarantees row 1 exists.
                    if (dsScantimeP.Rows[1]["Lasttime"].ToString() == "")
                    {
                        writer.Write(@"
                                        <span class=""rred"">item is disabled from scanning.</span>
                                    ");
                    }
                    else
                    {
                        writer.Write(@"
                                        last scan attempt:&nbsp;" + ((DateTime)dsScantimeP.Rows[1]["Lasttime"]).ToString(LS.User.Current().DateTimeFormat) + @" took
                                        ");
                        try
                        {
                            writer.Write(Convert.ToDouble(dsScantimeP.Rows[1]["Scantime"]).ToString("N2"));
                            writer.Write(@"
                                        ");
                        }
                        catch
                        {
                            writer.Write(@"
                                            &nbsp;
                                        ");
                        }
                        writer.Write(@" 
                                        seconds,
                                        ");
                        if ((ScanItemMode)dsScantimeP.Rows[1]["Mode"] == ScanItemMode.Disabled)
                        {
                            writer.Write(@"
                                            <span class=""rred"">item is disabled from scanning.</span>
                                        ");
                        }
                        else
                        {
                            writer.Write(@"
                                            waittime is " + dsScantimeP.Rows[1]["Waitdays"] + @" days.
                                        ");
                        }
                    }
                    writer.Write(@"
                                    <br />
                                </td>
                            ");
                }
                // Closes the status-bar table and its row of the outer table.
                writer.Write(@"
                        </tr>
                    </table>
                </td>
            </tr>
        ");
            }
        }
        // The generic layouts run only when data rows exist and subdet is not one of the three
        // items shown by their own branches below. Enumerable.Contains returns false for a null
        // subdet, so a missing subdet does not exclude this branch.
        if (dt.Rows.Count > 0 && !(new[] { "Performanceinfo", "systemdrivers", "localcomputer" }.Contains(Request["subdet"])))
        {
            int i = 0;
            // cubCFG names the icon file and the default heading. DisplayDetail and NetworkDetail
            // are mapped to Display and Network, so those items use display.png and network.png.
            // Every other subdet is used as given.
            string cubCFG = Request["subdet"];
            if (cubCFG == "DisplayDetail")
            {
                cubCFG = "Display";
            }
            if (cubCFG == "NetworkDetail")
            {
                cubCFG = "Network";
            }
            // long=1 chooses one block per record, with a heading row followed by a label/value
            // row per column. Any other value chooses a single grid with one row per record.
            if (Request["long"] == "1")
            {
                writer.Write(@"
        <tr>
            <td>
                <table width=""100%"" border=""0"" cellpadding=""2"" cellspacing=""0"">
                    ");
                // i numbers the blocks. The number is added to the heading only when there is more
                // than one record, so three processor records give "Processor 1", "Processor 2",
                // "Processor 3", while a single record gives just "Processor".
                foreach (DataRow mydr in dt.Rows)
                {
                    i++;
                    writer.Write(@"
                    <tr>
                        <td colspan=""4"" class=""mhead lijntje"">
                            ");
                    // The heading icon comes from the icon query value if given, from drives.png
                    // for floppy, or else from cubCFG. The heading text is PageSettings.Title when
                    // set, otherwise cubCFG. The floppy heading is always the fixed word
                    // Diskdrive.
                    if (!String.IsNullOrWhiteSpace(Request["icon"]))
                    {
                        writer.Write(@"
                                    <img src=""" + General.PathPrefix() + @"images/" + HttpUtility.HtmlEncode(Request["icon"]) + @".png"" align=""absbottom"" width=""16"" height=""16""/>&nbsp;" + HttpUtility.HtmlEncode(( PageSettings != null && PageSettings.Title != null ) ? PageSettings.Title : cubCFG) + @" " + (dt.Rows.Count > 1 ? (i.ToString()) : ""));
                    }
                    else if (Request["subdet"].ToLowerInvariant() == "floppy")
                    {
                        writer.Write(@"
                &nbsp;<img src=""" + General.PathPrefix() + @"images/drives.png"" align=""absbottom"" />&nbsp;Diskdrive " + (dt.Rows.Count > 1 ? (i.ToString()) : ""));
                    }
                    else
                    {
                        writer.Write(@"
                &nbsp;<img src=""" + General.PathPrefix() + @"images/" + HttpUtility.HtmlEncode(cubCFG) + @".png"" align=""absbottom"" />&nbsp;" + HttpUtility.HtmlEncode(( PageSettings != null && PageSettings.Title != null ) ? PageSettings.Title : cubCFG) + @" " + (dt.Rows.Count > 1 ? (i.ToString()) : ""));
                    }
                    writer.Write(@"</td>
                    </tr>
                    <tr>
                        ");
                    // irow counts only the value rows actually written and starts at 1, so even
                    // rows get the "ne" stripe class. Columns that are skipped do not advance it,
                    // which keeps the striping alternating across the visible rows.
                    int irow = 1;
                    foreach (DataColumn mycolumn in dt.Columns)
                    {
                        // A column's field settings are found by comparing Field to the column
                        // caption ignoring case. A non-null AlternateName then replaces the
                        // caption as the row label.
                        var pageSettings = (PageSettings != null && PageSettings.FieldSettings != null) ? PageSettings.FieldSettings.Find(x => x.Field.ToLowerInvariant() == mycolumn.Caption.ToLowerInvariant()) : null;
                        // A column captioned notscanned (in any case) is never shown as a row.
                        if (Strings.LCase(mycolumn.Caption) != "notscanned")
                        {
                            writer.Write(@"
                    </tr>
                    ");
                            // Empty values are left out, and that includes DBNull because its
                            // ToString() is empty. A record with few filled fields therefore shows
                            // only those fields.
                            if (mydr[mycolumn.Caption].ToString() != "")
                            {
                                // The six timestamp captions are skipped. Inside a switch,
                                // continue goes on to the next column of the foreach, so these
                                // columns write nothing and do not advance irow.
                                switch (Strings.LCase(mycolumn.Caption))
                                {
                                    case "lastseen": 
                                    case "last scanned": 
                                    case "last changed": 
                                    case "lastchanged":
                                    case "last seen":
                                    case "lastscanned":
                                        {
                                            continue;
                                        }
                                }
                                writer.Write(@"
                            <tr " + (((irow % 2) == 0) ? "class=\"ne\" " : "") + @">
                            <td align=""right"" valign=""top"" class=""stippel"" width=""24"" style=""white-space: nowrap"">&nbsp;&nbsp;&nbsp;</td>
                            <td align=""right"" valign=""top"" class=""stippel"" style=""white-space: nowrap""><b>" + HttpUtility.HtmlEncode(pageSettings != null && pageSettings.AlternateName != null ? pageSettings.AlternateName : mycolumn.Caption) + @":&nbsp;</b></td>
                            <td valign=""top"" class=""stippel"" style=""white-space: nowrap"">
                                ");
                                // size receives the parsed value only when the column is "size",
                                // subdet is file and the text parses as a decimal.
                                decimal size = 0;
                                // The type check compares the full type name as a string. Date
                                // columns are shown in the current user's DateTimeFormat, and a
                                // DBNull never reaches this cast because empty values were skipped
                                // above.
                                if (mycolumn.DataType.ToString() == "System.DateTime")
                                {
                                    writer.Write(((DateTime)mydr[mycolumn.Caption]).ToString(LS.User.Current().DateTimeFormat));
                                    writer.Write(@"
                                ");
                                }
                                else if (mycolumn.Caption.ToLowerInvariant() == "size" && Request["subdet"].ToLower() == "file" && decimal.TryParse(mydr[mycolumn.Caption].ToString(), out size))
                                {
                                    // The parsed decimal is turned back into text with the
                                    // invariant culture, so the formatter always receives a dot as
                                    // decimal separator whatever the thread culture is. The
                                    // formatted result is HtmlEncoded before it is written.
                                    writer.Write(HttpUtility.HtmlEncode(General.ConvertSizeToHumanReadableFormat(size.ToString(System.Globalization.CultureInfo.InvariantCulture), true)));
                                    writer.Write(@"
                                ");
                                }
                                else
                                {
                                    // Every other value goes through the HtmlEncode(object)
                                    // overload, which encodes the value's string form.
                                    writer.Write(HttpUtility.HtmlEncode(mydr[mycolumn.Caption]));
                                }
                                writer.Write(@"
                            </td>
                            <td valign=""top"" class=""stippel"" width=""100%"">&nbsp;</td>
                             </tr>
                            ");
                                irow++;
                            }
                        }
                    }
                    // For keyboards, extra rows from ExtraKeyboardLayout follow each record. They
                    // receive the current irow so the striping can carry on. The record must have
                    // a Layout column, since the DataRow indexer throws ArgumentException for an
                    // unknown column name.
                    if (Request["subdet"].ToLowerInvariant() == "keyboard")
                    {
                         writer.Write(ExtraKeyboardLayout(mydr["Layout"].ToString(), irow));
                    }
                }
                writer.Write(@"
                </table>
            </td>
        </tr>
        ");
            }
            else
            {
                // The grid layout writes one header row of captions, then one row per record with
                // an icon cell and one cell per shown column. For shares, matching permission rows
                // are nested inside the first cell.
                writer.Write(@"
        <tr>
            <td>");
                int irow = 1;
                writer.Write(@"
                <table width=""100%"" border=""0"" cellpadding=""1"" cellspacing=""0"">
                    <tr>
                        <td width=""10"" class=""tblcell"">&nbsp;</td>

                        ");
                // ex ends up holding the caption of the last column in dt. It is assigned before
                // the timestamp test, so skipped columns count too. The per-row notscanned test
                // below reads it, so if the last column is notscanned, no data rows are written.
                // The nested permission table reassigns ex to each permission column caption, so
                // after the first matching share it holds the last permission column's caption.
                string ex = "";
                foreach (DataColumn mycolumn in dt.Columns)
                {
                    // Same case-insensitive field-settings lookup as in the block layout.
                    // AlternateName, when present, becomes the header text.
                    var pageSettings = (PageSettings != null && PageSettings.FieldSettings != null) ? PageSettings.FieldSettings.Find(x => x.Field.ToLowerInvariant() == mycolumn.Caption.ToLowerInvariant()) : null;
                    ex = mycolumn.Caption;
                    switch (Strings.LCase(mycolumn.Caption))
                    {
                        case "lastseen": 
                        case "last scanned": 
                        case "last changed": 
                        case "lastchanged":
                        case "last seen":
                        case "lastscanned":
                            {
                                continue;
                            }
                    }
                    // Header cells are written for every column except the six timestamp captions,
                    // including a notscanned column.
                    writer.Write(@"
                        <td valign=""middle"" class=""tblcell"" style=""white-space: nowrap"">" + (pageSettings != null && pageSettings.AlternateName != null ? pageSettings.AlternateName : mycolumn.Caption));
                    writer.Write(@"</td>
                        ");
                }
                writer.Write(@"
                        <td class=""tblcell"" width=""100%"">&nbsp;</td>
                    </tr>

                    ");
                // Each record becomes one row. irow starts at 1 and is incremented after each
                // written row, so even-numbered rows get the "ne" stripe class.
                foreach (DataRow mydr in dt.Rows)
                {
                    if (Strings.LCase(ex) != "notscanned")
                    {
                        writer.Write(@"
                    <tr " + (((irow % 2) == 0) ? "class=\"ne\"\r\n                        " : "") + @">
                        <td width=""16"" valign=""top"" class=""stippel"">
                            ");
                        // The row icon is the icon query value if given, otherwise an image named
                        // after cubCFG.
                        if (!String.IsNullOrWhiteSpace(Request["icon"]))
                        {
                            writer.Write(@"
                                    <img src=""" + General.PathPrefix() + @"images/" + HttpUtility.HtmlEncode(Request["icon"]) + @".png"" align=""absbottom"" width=""16"" height=""16""/>
                                ");
                        }
                        else
                        {
                            writer.Write(@"
                                    <img src=""images/" + HttpUtility.HtmlEncode(cubCFG) + @".png"" />
                                ");
                        }
                        // icol counts only the cells written, so the first shown column gets the
                        // "lef" class and the rest get "stippel".
                        int icol = 0;
                        writer.Write(@"</td>
                        ");
                        // j counts every column, skipped ones included. Permissions are attached
                        // only when the table's very first column is also shown: if it were a
                        // timestamp column it would be skipped before the j == 1 test is reached.
                        int j = 0;
                        foreach (DataColumn mycolumn in dt.Columns)
                        {
                            j++;
                            switch (Strings.LCase(mycolumn.Caption))
                            {
                                case "lastseen": 
                                case "last scanned": 
                                case "last changed": 
                                case "lastchanged":
                                case "last seen":
                                case "lastscanned":
                                    {
                                        continue;
                                    }
                            }
                            icol++;
                            writer.Write(@"
                        <td valign=""top"" " + (icol == 1 ? "class=\"lef\"\r\n                            " : "class=\"stippel\"\r\n                            ") + @" style=""white-space: nowrap"">");
                            // Date columns use the user's DateTimeFormat. Other values are written
                            // through HtmlEncode.
                            if (mycolumn.DataType.ToString() == "System.DateTime")
                            {
                                writer.Write(((DateTime)mydr[mycolumn.Caption]).ToString(LS.User.Current().DateTimeFormat));
                            }
                            else
                            {
                                writer.Write(HttpUtility.HtmlEncode(mydr[mycolumn.Caption]));
                            }
                            // A share counts as matched when a permission row equals the data row
                            // on Caption, Name and Path as strings. Both tables must have those
                            // three columns, or the indexer throws. The loop stops at the first
                            // match, and matching rows are then listed in full below.
                            if (j == 1 && dtPermissions.Rows.Count > 0)
                            {
                                bool isSharedFolder = false;
                                foreach (DataRow dr in dtPermissions.Rows)
                                {
                                    if (Strings.LCase(ex) != "notscanned" && dr["Caption"].ToString() == mydr["Caption"].ToString() && dr["Name"].ToString() == mydr["Name"].ToString() && dr["Path"].ToString() == mydr["Path"].ToString())
                                    {
                                        isSharedFolder = true;
                                        break;
                                    }
                                }
                                if (isSharedFolder)
                                {
                                    // i0 starts one past the current row number, so the first
                                    // nested permission row gets the opposite stripe from the
                                    // share row around it.
                                    int i0 = irow + 1;
                                    writer.Write(@"
                            <table width=""100%"" border=""0"" cellpadding=""1"" cellspacing=""0"" style=""margin-top: 5px;"">

                                <tr>
                                    <td width=""10"" class=""tblcell"">&nbsp;</td>

                                    ");
                                    // Permission headers leave out last changed and the three
                                    // columns used for matching. Caption, Name and Path are the
                                    // same as the share's, so they would only repeat it.
                                    foreach (DataColumn dc in dtPermissions.Columns)
                                    {
                                        ex = dc.Caption;
                                        switch (Strings.LCase(dc.Caption))
                                        {
                                            case "last changed": 
                                            case "lastchanged":
                                            case "caption":
                                            case "name":
                                            case "path":
                                                {
                                                    continue;
                                                }
                                        }
                                        writer.Write(@"
                                    <td valign=""middle"" class=""tblcell"" style=""white-space: nowrap"">" + HttpUtility.HtmlEncode(dc.Caption) + @"</td>
                                    ");
                                    }
                                    writer.Write(@"
                                </tr>

                                ");
                                    // Every permission row for the same share is written as a
                                    // nested row, with a user icon in its first cell.
                                    foreach (DataRow dr in dtPermissions.Rows)
                                    {
                                        if (Strings.LCase(ex) != "notscanned" && dr["Caption"].ToString() == mydr["Caption"].ToString() && dr["Name"].ToString() == mydr["Name"].ToString() && dr["Path"].ToString() == mydr["Path"].ToString())
                                        {
                                            writer.Write(@"
                                <tr " + (((i0 % 2) == 0) ? "class=\"ne\" " : "style=\"background-color: white;\" ") + @">
                                    <td width=""16"" valign=""top"" class=""stippel"">
                                        <img src=""" + General.PathPrefix() + @"images/user.png"" />
                                        ");
                                            // iByte counts the permission cells written, so only
                                            // the first one gets the "lef" class.
                                            int iByte = 0;
                                            writer.Write(@"</td>
                                    ");
                                            foreach (DataColumn dc in dtPermissions.Columns)
                                            {
                                                // In this switch, break only leaves the switch, so
                                                // the matching and timestamp columns are simply not
                                                // written.
                                                switch (Strings.LCase(dc.Caption))
                                                {
                                                    case "last changed": 
                                                    case "lastchanged":
                                                    case "caption":
                                                    case "name":
                                                    case "path":
                                                        {
                                                            break;
                                                        }

                                                    // The four access columns are shown as icons: s1.png
                                                    // titled yes when the value's string form is exactly
                                                    // "True", otherwise s2.png titled no, which covers
                                                    // False and DBNull.
                                                    case "read": 
                                                    case "write": 
                                                    case "full access": 
                                                    case "deny":
                                                        {
                                                            iByte++;
                                                            writer.Write(@"
                                    <td valign=""top"" " + (iByte == 1 ? "class=\"lef\"\r\n                                        " : "class=\"stippel\"\r\n                                        ") + @" style=""white-space: nowrap;"">");
                                                            if (dr[dc.Caption].ToString() == "True")
                                                            {
                                                                writer.Write(@"<img alt=""yes"" title=""yes"" style=""margin: auto; display: block; padding-top: 3px;"" src=""" + General.PathPrefix() + @"images/s1.png"" />");
                                                            }
                                                            else
                                                            {
                                                                writer.Write(@"<img alt=""no"" title=""no"" style=""margin: auto; display: block; padding-top: 3px;"" src=""" + General.PathPrefix() + @"images/s2.png"" />");
                                                            }
                                                            writer.Write(@"
                                    </td>
                                    ");
                                                            break;
                                                        }

                                                    // Any other permission column gets a 250 px cell.
                                                    // Dates use the user's DateTimeFormat and other
                                                    // values are HtmlEncoded.
                                                    default:
                                                        {
                                                            iByte++;
                                                            writer.Write(@"
                                    <td valign=""top"" " + (iByte == 1 ? "class=\"lef\"\r\n                                        " : "class=\"stippel\"\r\n                                        ") + @" style=""white-space: nowrap; width: 250px;"">");
                                                            if (dc.DataType.ToString() == "System.DateTime")
                                                            {
                                                                writer.Write(((DateTime)dr[dc.Caption]).ToString(LS.User.Current().DateTimeFormat));
                                                            }
                                                            else
                                                            {
                                                                writer.Write(HttpUtility.HtmlEncode(dr[dc.Caption]));
                                                            }
                                                            writer.Write(@"</td>
                                    ");
                                                            break;
                                                        }
                                                }
                                            }
                                            writer.Write(@"
                                </tr>
                                ");
                                            // i0 advances only for permission rows that were
                                            // written, keeping the nested stripes alternating.
                                            i0++;
                                        }
                                    }
                                    writer.Write(@"
                            </table>
                            ");
                                }
                            }
                            // Closes the data cell. For the first column, that cell may now also
                            // hold the nested permission table.
                            writer.Write(@"
                        </td>
                        ");
                        }
                        // A trailing full-width cell fills each data row out to the width of the
                        // header row.
                        writer.Write(@"
                        <td class=""lef"" width=""100%"">&nbsp;</td>
                    </tr>
                    ");
                        irow++;
                    }
                }
                writer.Write(@"
                </table>
            </td>
        </tr>
        ");
            }
        }
        else if (Request["subdet"] == "recoverykeys")
        {
            // Recovery keys are shown by running Asset/Bitlocker.aspx with the asset id. Request
            // lookups ignore case, so AssetID and assetid give the same value.
            Server.Execute(General.PathPrefix() + "Asset/Bitlocker.aspx?AssetID=" + Request["AssetID"]);
        }
        else if (dt.Rows.Count > 0 && Request["subdet"] == "localcomputer")
        {
            // The local computer certificate view needs rows in dt before it hands off to
            // LocalComputer.aspx. With no rows, it falls through to the empty-data message.
            Server.Execute(General.PathPrefix() + "Asset/Config/Windows/LocalComputer.aspx?AssetID=" + Request["AssetID"]);
        }
        else if (Request["subdet"] == "systemdrivers")
        {
            // System drivers are always handed off, rows or not, to Asset/Drivers.aspx, which also
            // receives the cfgname.
            Server.Execute(General.PathPrefix() + "Asset/Drivers.aspx?AssetID=" + Request["AssetID"] + "&cfgname=" + Request["cfgname"]);
        }
        else if (Request["subdet"] == "laps" && LS.User.Current().IsInRole(Permission.Hardware_Detail_LAPS))
        {
            // The LAPS report opens in a frame sized by the head script's resize handler. The
            // asset name comes from row 0 of the master's DsAsset and is URL-encoded into the
            // report's @computername value.
            writer.Write(@"
            <tr>
                <td>
                    <iframe class=""hardwareIframe"" src=""" + General.PathPrefix() + @"ReportInsert.aspx?det=web50lapsresults&@computername=" + HttpUtility.UrlEncode(((assetmaster)Master).DsAsset.Rows[0]["AssetName"].ToString()) + @"&title=Local Administrator Password Solution""></iframe>
                </td>
            </tr>
        ");
        }
        else if (Request["subdet"] == "firewallrules")
        {
            // Firewall rules open in the same kind of resizable frame, as a report filtered by
            // asset id.
            writer.Write(@"
            <tr>
                <td>
                    <iframe class=""hardwareIframe"" src=""" + General.PathPrefix() + @"ReportInsert.aspx?det=web50WindowsFirewallRules&@AssetID=" + HttpUtility.HtmlEncode(Request["AssetID"]) + @"&title=Firewall+rules&maxwidth=350""></iframe>
                </td>
            </tr>
        ");
        }
        else
        {
            // Reached when none of the branches above applied. The empty-data message is written
            // unless subdet is Performanceinfo with rows, in which case the Windows performance
            // score panel is built from row 0.
            if ((dt.Rows.Count <= 0 || Request["subdet"] != "Performanceinfo") && Request["subdet"] != "firewallrules" && Request["subdet"] != "laps")
            {
                writer.Write(@"<tr>
            <td>");
                // Chooses between "No information found" and the disabled notice. A normal item
                // shows the first text unless ScantimeDataset has a row whose Mode is Disabled. A
                // printer shows it when dsScantimeP is null, or when it has both rows and the
                // device row is not Disabled. A printer result with a single row therefore shows
                // the disabled notice.
                if ((Request["subdet"] != "Printers" && (ScantimeDataset == null || ScantimeDataset.Rows.Count == 0 || (ScanItemMode)ScantimeDataset.Rows[0]["Mode"] != ScanItemMode.Disabled)) || (Request["subdet"] == "Printers" && (dsScantimeP == null || (dsScantimeP.Rows.Count > 1 && (ScanItemMode)dsScantimeP.Rows[0]["Mode"] != ScanItemMode.Disabled))))
                {
                    writer.Write(@"<br />
                &nbsp;No information found<br />
                <br />
                ");
                }
                else
                {
                    writer.Write(@"<br />
                &nbsp;<span style=""color: #FF0000"">Scanning of this item is disabled</span><br />
                ");
                    // The link to the scanned-items settings is shown only to users with the
                    // Hardware_Detail_Hardware_BootConfiguration permission. Other users see only
                    // the notice.
                    if (LS.User.Current().IsInRole(Permission.Hardware_Detail_Hardware_BootConfiguration))
                    {
                        writer.Write(@"<br />
                &nbsp;<a class=""btn"" href=""" + General.PathPrefix() + @"Scanning/Itemwaittime/"" style=""color: #000000""><img src=""" + General.PathPrefix() + @"images/lastseen.png"" alt="""" width=""16"" height=""16"" align=""absbottom"" />&nbsp;Edit scanned items</a>
                ");
                    }
                }
                writer.Write(@"

            </td>
        </tr>
        ");
            }
            else
            {
                // WinSPRLevel is the base score read from row 0 as text. It is compared as a
                // string both with the literal "0,0" and with each component score below.
                string WinSPRLevel = dt.Rows[0]["WinSPRLevel"].ToString();
                writer.Write(@"
        <tr>
            <td>
                <table width=""100%"" border=""0"" cellpadding=""0"" cellspacing=""0"">
                    <tr>
                        <td colspan=""4"" class=""mhead lijntje"">&nbsp;<img src=""" + General.PathPrefix() + @"images/" + HttpUtility.HtmlEncode(Request["subdet"]) + @".png"" align=""absbottom"" />&nbsp;" + HttpUtility.HtmlEncode(Request["Title"]) + @" 
                        </td>
                    </tr>
                </table>
                <div style=""position: relative;"">
                    ");
                // A base score of exactly "0,0" means no index has been established, and the score
                // table is replaced by a sentence.
                if (WinSPRLevel == "0,0")
                {
                    writer.Write(@"
                   Windows Experience Index has not yet been established.
                ");
                }
                else
                {
                    // Each component score whose text equals the base score is shaded grey,
                    // marking it as the score that sets the base. With a CPUScore of "5,9" and a
                    // WinSPRLevel of "5,9", the processor cell is shaded. The total badge moves
                    // its text to 31 px for a base score longer than one character and 37 px
                    // otherwise, so "5,9" sits at 31 px.
                    writer.Write(@"
                    <table border=""0"" cellpadding=""2"" cellspacing=""0"" style=""float: left; background: url('" + General.PathPrefix() + @"images/performanceBG2.png') repeat-y;"">
                        <tr>
                            <td valign=""middle"" class=""tblcell"" style=""white-space: nowrap""><strong>Component</strong></td>
                            <td valign=""middle"" class=""tblcell"" style=""white-space: nowrap"">What is rated</td>
                            <td valign=""middle"" class=""tblcell"" style=""white-space: nowrap"">Score</td>
                            <td align=""center"" class=""tblcell"" style=""white-space: nowrap; width: 80px;"">Base score</td>
                        </tr>
                        <tr>
                            <td><strong>Processor:</strong></td>
                            <td>Calculations per second</td>
                            <td align=""center"" " + (dt.Rows[0]["CPUScore"].ToString() == WinSPRLevel ? "style=\"background-color: #eeeeee;\" " : "") + @">" + HttpUtility.HtmlEncode(dt.Rows[0]["CPUScore"]) + @"</td>
                        </tr>
                        <tr>
                            <td><strong>Memory (RAM):</strong></td>
                            <td>Memory operations per second</td>
                            <td align=""center"" " + (dt.Rows[0]["MemoryScore"].ToString() == WinSPRLevel ? "style=\"background-color: #eeeeee;\" " : "") + @">" + HttpUtility.HtmlEncode(dt.Rows[0]["MemoryScore"]) + @"</td>
                        </tr>
                        <tr>
                            <td><strong>Graphics:</strong></td>
                            <td>Desktop performance for Windows Aero</td>
                            <td align=""center"" " + (dt.Rows[0]["GraphicsScore"].ToString() == WinSPRLevel ? "style=\"background-color: #eeeeee;\" " : "") + @">" + HttpUtility.HtmlEncode(dt.Rows[0]["GraphicsScore"]) + @"</td>
                        </tr>
                        <tr>
                            <td><strong>Gaming graphics:</strong></td>
                            <td>3D business and gaming graphics performance</td>
                            <td align=""center"" " + (dt.Rows[0]["D3DScore"].ToString() == WinSPRLevel ? "style=\"background-color: #eeeeee;\" " : "") + @">" + HttpUtility.HtmlEncode(dt.Rows[0]["D3DScore"]) + @"</td>
                        </tr>
                        <tr>
                            <td><strong>Primary hard disk:</strong></td>
                            <td>Disk data transfer rate</td>
                            <td align=""center"" " + (dt.Rows[0]["DiskScore"].ToString() == WinSPRLevel ? "style=\"background-color: #eeeeee;\" " : "") + @">" + HttpUtility.HtmlEncode(dt.Rows[0]["DiskScore"]) + @"</td>
                        </tr>
                    </table>
                    <div id=""performanceInfoTotal"" style=""position: absolute; top: 21px; left: 415px; width: 87px; height: 95px; background-color: #eeeeee;"">
                        <div style=""margin: 0 auto; background: url('" + General.PathPrefix() + @"images/performanceBG.png'); width: 50px; height: 66px; margin-top: 12px; border-radius: 10px; box-shadow: 4px 4px 5px #aaa;""></div>
                        <p style=""color: white; font-size: 20px; margin-top: -45px; margin-left: " + HttpUtility.HtmlEncode(WinSPRLevel.Length > 1 ? "31" : "37") + @"px;"">" + HttpUtility.HtmlEncode(WinSPRLevel) + @"</p>
                    </div>
                    ");
                }
                // Closes the relatively positioned container that holds the absolutely placed
                // total badge, then its row.
                writer.Write(@"
                </div>
            </td>
        </tr>
        ");
            }
        }
        // Closes the outer table opened at the start of the detail output. Every branch above
        // writes only whole rows inside it.
        writer.Write(@"
    </table>
");
    }
}
