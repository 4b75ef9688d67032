/*
 * Renders the Apple Mac detail view of one asset into the "assetdetail" region of the asset.master
 * layout. After a role check, the render method reads the assetid, subdet, maindet and long query
 * values. It loads a table from a stored procedure named "Web50hwmac" plus subdet, and asks an
 * SCCM controller whether the asset has SCCM data. It then writes a category menu, a submenu
 * chosen by maindet, and the table, either as one labelled block per row (long=1) or as a grid
 * with a header row. FrameworkInitialize builds the control tree that binds this render method to
 * the master's content area, so the HTML is produced when that area renders.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.SessionState;
using System.Web.Profile;
using System.Data;
using System.Data.SqlClient;

namespace ASP {
    /// <summary>
    /// Implementing IReadOnlySessionState lets the page read session state without the runtime
    /// taking the exclusive session lock for the request.
    /// </summary>
    public class hardwaremac_aspx : System.Web.UI.Page, System.Web.SessionState.IReadOnlySessionState, System.Web.SessionState.IRequiresSessionState, System.Web.IHttpHandler {
        
        /// <summary>
        /// Static flag shared by all instances. The first constructor sets it, so the dependency
        /// list below is built once per application domain rather than once per request.
        /// </summary>
        private static bool __initialized;

        
        /// <summary>
        /// Wrapped list of the five files this page depends on. It is attached to each instance in
        /// FrameworkInitialize.
        /// </summary>
        private static object __fileDependencies;
        
        [System.Diagnostics.DebuggerNonUserCode()]
        public hardwaremac_aspx() {
            // The app-relative path is what "~/" paths, such as the master page file, are resolved
            // against.
            this.AppRelativeVirtualPath = "~/hardwaremac.aspx";
            if ((global::ASP.hardwaremac_aspx.__initialized == false)) {
                // Lists the page, asset.master, main.master and their code files; the array length
                // of five must match the assignments that follow.
                string[] dependencies = new string[5];
                dependencies[0] = "~/hardwaremac.aspx";
                dependencies[1] = "~/asset.master";
                dependencies[2] = "~/asset.master.cs";
                dependencies[3] = "~/main.master";
                dependencies[4] = "~/main.master.cs";
                global::ASP.hardwaremac_aspx.__fileDependencies = this.GetWrappedFileDependencies(dependencies);
                global::ASP.hardwaremac_aspx.__initialized = true;
            }
        }
        
        protected System.Web.Profile.DefaultProfile Profile {
            get {
                // Hard cast, so it throws InvalidCastException if the profile object is of another
                // type. A null profile passes through as null.
                return ((System.Web.Profile.DefaultProfile)(this.Context.Profile));
            }
        }
        
        protected override bool SupportAutoEvents {
            get {
                // False means Page_Load-style methods are not wired up by name. Nothing on this
                // page relies on such handlers.
                return false;
            }
        }
        
        protected global_asax ApplicationInstance {
            get {
                return ((global_asax)(this.Context.ApplicationInstance));
            }
        }
        
        public asset_master Master {
            get {
                // Hides the base Master property with a typed one. The cast throws if the master
                // is not an asset_master.
                return ((asset_master)(base.Master));
            }
        }
        
        /// <summary>
        /// Builds the "assethead" content as an empty region, so this page puts nothing into that
        /// placeholder.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private void __BuildControlContent1(System.Web.UI.Control __ctrl) {
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        private void __BuildControlContent2(System.Web.UI.Control __ctrl) {
            // Installs a render delegate, so the content container calls __RenderContent2 to write
            // its HTML directly instead of rendering child controls.
            __ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.__RenderContent2));
        }
        
        /// <summary>
        /// Writes the whole detail region in one pass: setup and queries first, then the menus,
        /// then the data table. Each step depends on the locals computed at the top.
        /// </summary>
        private void __RenderContent2(System.Web.UI.HtmlTextWriter __w, System.Web.UI.Control parameterContainer) {
            __w.Write("\n    ");

// Runs before any query or output beyond the leading whitespace, so the permission check comes
// ahead of all data access.
LS.User.Current().CheckRoleRedirect(LS.Enums.Permission.Assets);
// Row counter for alternating shading: rows written while the counter is even get class "ne".
// Starting at 1 leaves the first row plain and shades the second.
int counter;
// In the grid view this takes each column caption in turn. After the header loop it holds the last
// column's caption, and the row loop tests that value.
string dcap = "";
string subdet = Request["subdet"];
// Only letters, digits and underscore may reach the procedure name. A missing subdet stays null
// and a disallowed one becomes empty, which leaves the bare name "Web50hwmac". Example: "MacOS"
// gives "Web50hwmacMacOS", while "Disk Partition" (with a space) gives "Web50hwmac".
if (subdet != null && !System.Text.RegularExpressions.Regex.IsMatch(subdet, "^[A-Za-z0-9_]*$"))
{
    subdet = "";
}
// The assetid goes in as a parameter, not in the name. The result is used as a table: its Rows and
// Columns drive everything after the menus.
var detaildata = LS.DB.ExecuteObject("Web50hwmac" + subdet, true, LS.DB.NewDBParameter("@assetid", Request["assetid"]));
LS.Controllers.Sccm.SccmController _sccmController = new LS.Controllers.Sccm.SccmController(new LS.DAL.SccmRepository());
// int.Parse throws if assetid is missing or not an integer, so such a request fails before any
// menu HTML is written.
LS.Models.Sccm.SccmAsset sccmInfo = _sccmController.GetSccmInfoByAssetId(int.Parse(Request["assetid"]));
// Selects the submenu below. The match is case-sensitive, and a missing or unknown value matches
// no case, so no submenu row appears.
string maindet = Request["maindet"];

            // Top category menu. Every link carries the encoded assetid plus maindet, cfgname,
            // subdet, long and a title, so a click reloads this page with a new query and submenu.
            // Ampersands are written as "&amp;" because they sit inside an HTML attribute.
            __w.Write("\n\n    <table width=\"100%\" border=\"0\" cellpadding=\"0\" cellspacing=\"0\" class=\"compmenu\" style=\"border-bottom: 1px solid #CCCCCC;\">\n        <tr>\n            <td>\n                <table border=\"0\" cellpadding=\"1\" cellspacing=\"0\">\n                    <tr>\n                        <td valign=\"middle\">\n                            <img src=\"");
            
            __w.Write(LS.General.PathPrefix());
            
            __w.Write("images/macos.png\" width=\"16\" height=\"16\" hspace=\"2\" align=\"absbottom\" />\n                            <a href=\"");
            
            __w.Write(LS.General.PathPrefix());
            
            __w.Write("hardwaremac.aspx?AssetID=");
            
            __w.Write(HttpUtility.UrlEncode(Request["assetid"]));
            
            __w.Write("&amp;maindet=applemac&amp;cfgname=OS&amp;subdet=MacOS&amp;long=1&amp;Title=Apple Mac : OS\" class=\"");
            
            // The result of getSubclass for each category key becomes that link's class attribute.
            __w.Write(LS.General.getSubclass("applemac"));
            
            __w.Write("\">Apple Mac</a></td>\n                        <td valign=\"middle\">\n                            <img src=\"");
            
            __w.Write(LS.General.PathPrefix());
            
            __w.Write("images/hardware.png\" width=\"16\" height=\"16\" hspace=\"2\" align=\"absbottom\" />\n                            <a href=\"");
            
            __w.Write(LS.General.PathPrefix());
            
            __w.Write("hardwaremac.aspx?AssetID=");
            
            __w.Write(HttpUtility.UrlEncode(Request["assetid"]));
            
            __w.Write("&amp;maindet=hardware&amp;cfgname=COMPSYSPROD&amp;subdet=System&amp;long=1&amp;title=Hardware : System hardware\" class=\"");
            
            __w.Write(LS.General.getSubclass("hardware"));
            
            __w.Write("\">Hardware</a></td>\n                        <td valign=\"middle\">\n                            <img src=\"");
            
            __w.Write(LS.General.PathPrefix());
            
            __w.Write("images/devices.png\" width=\"16\" height=\"16\" hspace=\"2\" align=\"absbottom\" />\n                            <a href=\"");
            
            __w.Write(LS.General.PathPrefix());
            
            __w.Write("hardwaremac.aspx?AssetID=");
            
            __w.Write(HttpUtility.UrlEncode(Request["assetid"]));
            
            __w.Write("&amp;maindet=devices&amp;cfgname=Modem&amp;subdet=Modem&amp;long=1&amp;Title=Devices : Modem\" class=\"");
            
            __w.Write(LS.General.getSubclass("devices"));
            
            __w.Write("\">Devices</a></td>\n                        <td valign=\"middle\">\n                            <img src=\"");
            
            __w.Write(LS.General.PathPrefix());
            
            __w.Write("images/display.png\" width=\"16\" height=\"16\" hspace=\"2\" align=\"absbottom\" />\n                            <a href=\"");
            
            __w.Write(LS.General.PathPrefix());
            
            __w.Write("hardwaremac.aspx?AssetID=");
            
            __w.Write(HttpUtility.UrlEncode(Request["assetid"]));
            
            __w.Write("&amp;maindet=display&amp;cfgname=DESKTOPMON&amp;subdet=Display&amp;long=1&amp;title=Display\" class=\"");
            
            __w.Write(LS.General.getSubclass("Display"));
            
            __w.Write("\">Display</a></td>\n                        <td valign=\"middle\">\n                            <img src=\"");
            
            __w.Write(LS.General.PathPrefix());
            
            __w.Write("images/networkclient.png\" width=\"16\" height=\"16\" hspace=\"2\" align=\"absbottom\" />\n                            <a href=\"");
            
            __w.Write(LS.General.PathPrefix());
            
            __w.Write("hardwaremac.aspx?AssetID=");
            
            __w.Write(HttpUtility.UrlEncode(Request["assetid"]));
            
            // The Network and Disk links carry no long value, so they open in the grid view rather
            // than the per-row blocks.
            __w.Write("&amp;maindet=networkinfo&amp;cfgname=Network&amp;subdet=Network&amp;Title=Network\" class=\"");
            
            __w.Write(LS.General.getSubclass("NetworkInfo"));
            
            __w.Write("\">Network</a></td>\n                        <td valign=\"middle\">\n                            <img src=\"");
            
            __w.Write(LS.General.PathPrefix());
            
            __w.Write("images/diskpartition.png\" width=\"16\" height=\"16\" hspace=\"2\" align=\"absbottom\" />\n                            <a href=\"");
            
            __w.Write(LS.General.PathPrefix());
            
            __w.Write("hardwaremac.aspx?AssetID=");
            
            __w.Write(HttpUtility.UrlEncode(Request["assetid"]));
            
            __w.Write("&amp;maindet=disk&amp;cfgname=DISKPARTITION&amp;subdet=Diskpartition&amp;Title=Disk : Partitions\" class=\"");
            
            __w.Write(LS.General.getSubclass("Disk"));
            
            __w.Write("\">Disk</a></td>\n                        ");

// The SCCM link is shown only when the controller found SCCM data for this asset. It points to a
// separate page and passes Mac=1.
if (sccmInfo != null)
{
            
            __w.Write("\n                        <td valign=\"middle\">\n                            <img src=\"");
            
            __w.Write(LS.General.PathPrefix());
            
            __w.Write("images/sccm16.png\" width=\"16\" height=\"16\" hspace=\"2\" align=\"absbottom\" />\n                            <a href=\"");
            
            __w.Write(LS.General.PathPrefix());
            
            __w.Write("Asset/SCCM/SccmConfig.aspx?AssetID=");
            
            __w.Write(HttpUtility.UrlEncode(Request["assetid"]));
            
            __w.Write("&amp;maindet=sccm&amp;subdet=generalSccmInfo&amp;Mac=1&amp;Title=SCCM : General Info\" class=\"");
            
            __w.Write(LS.General.getSubclass("sccm"));
            
            __w.Write("\">SCCM</a></td>\n                        ");

}
            
            __w.Write("\n                    </tr>\n                </table>\n            </td>\n        </tr>\n    </table>\n\n    <table width=\"100%\" border=\"0\" cellspacing=\"0\" cellpadding=\"0\">\n        ");

// Submenu for the selected category. Each case writes links that keep the same maindet and change
// cfgname and subdet, which changes the procedure queried on the next load.
switch (maindet)
{
    case "applemac":
            
            __w.Write("\n        <tr>\n            <td>\n                <table border=\"0\" cellpadding=\"2\" cellspacing=\"2\">\n                    <tr>\n\n                        <td>\n                            <img src=\"");
            
            __w.Write(LS.General.PathPrefix());
            
            __w.Write("images/macos.png\" width=\"16\" height=\"16\" hspace=\"2\" align=\"absbottom\" /><a href=\"");
            
            __w.Write(LS.General.PathPrefix());
            
            __w.Write("hardwaremac.aspx?AssetID=");
            
            __w.Write(HttpUtility.UrlEncode(Request["assetid"]));
            
            // This link spells subdet as "macOS", while the top menu uses "MacOS". The raw value
            // also names the icon file and label shown in the table.
            __w.Write("&amp;maindet=applemac&amp;cfgname=OS&amp;subdet=macOS&amp;long=1&amp;Title=Apple Mac : Operating system\" class=\"");
            
            __w.Write(LS.General.getSubclass("MacOS"));
            
            __w.Write("\">OS</a></td>\n                    </tr>\n                </table>\n            </td>\n        </tr>\n        ");

        break;

    case "hardware":
            
            __w.Write("\n        <tr>\n            <td>\n                <table border=\"0\" cellpadding=\"2\" cellspacing=\"2\">\n                    <tr>\n                        <td>\n                            <img src=\"");
            
            __w.Write(LS.General.PathPrefix());
            
            __w.Write("images/systemproduct.png\" width=\"16\" height=\"16\" hspace=\"2\" align=\"absbottom\" /><a href=\"");
            
            __w.Write(LS.General.PathPrefix());
            
            __w.Write("hardwaremac.aspx?AssetID=");
            
            __w.Write(HttpUtility.UrlEncode(Request["assetid"]));
            
            // Same target as the top Hardware link, so that link and this one show the same view.
            __w.Write("&amp;maindet=hardware&amp;cfgname=COMPSYSPROD&amp;subdet=System&amp;long=1&amp;title=Hardware : System hardware\" class=\"");
            
            __w.Write(LS.General.getSubclass("System"));
            
            __w.Write("\">System hardware</a></td>\n                        <td>\n                            <img src=\"");
            
            __w.Write(LS.General.PathPrefix());
            
            __w.Write("images/memoryarray.png\" width=\"16\" height=\"16\" hspace=\"2\" align=\"absbottom\" /><a href=\"");
            
            __w.Write(LS.General.PathPrefix());
            
            __w.Write("hardwaremac.aspx?AssetID=");
            
            __w.Write(HttpUtility.UrlEncode(Request["assetid"]));
            
            // Memory keeps maindet=hardware, so the Hardware submenu stays open while the memory
            // table is shown.
            __w.Write("&amp;maindet=hardware&amp;cfgname=memory&amp;subdet=Memorydevices&amp;long=1&amp;title=Hardware : Memory\" class=\"");
            
            __w.Write(LS.General.getSubclass("Memorydevices"));
            
            __w.Write("\">Memory</a></td>\n                    </tr>\n                </table>\n            </td>\n        </tr>\n        ");

        break;

    case "devices":
            
            __w.Write("\n        <tr>\n            <td>\n                <table border=\"0\" cellpadding=\"2\" cellspacing=\"2\">\n                    <tr>\n                        <td>\n                            <img src=\"");
            
            __w.Write(LS.General.PathPrefix());
            
            __w.Write("images/modem.png\" width=\"16\" height=\"16\" hspace=\"2\" align=\"absbottom\" /><a href=\"");
            
            __w.Write(LS.General.PathPrefix());
            
            __w.Write("hardwaremac.aspx?AssetID=");
            
            __w.Write(HttpUtility.UrlEncode(Request["assetid"]));
            
            __w.Write("&amp;maindet=devices&amp;cfgname=Modem&amp;subdet=Modem&amp;long=1&amp;title=Devices : Modem\" class=\"");
            
            __w.Write(LS.General.getSubclass("Modem"));
            
            __w.Write("\">Modem</a></td>\n                        <td>\n                            <img src=\"");
            
            __w.Write(LS.General.PathPrefix());
            
            __w.Write("images/firewire.png\" width=\"16\" height=\"16\" hspace=\"2\" align=\"absbottom\" /><a href=\"");
            
            __w.Write(LS.General.PathPrefix());
            
            __w.Write("hardwaremac.aspx?AssetID=");
            
            __w.Write(HttpUtility.UrlEncode(Request["assetid"]));
            
            // Firewire keeps maindet=devices, so the Devices submenu stays open.
            __w.Write("&amp;maindet=devices&amp;cfgname=Firewire&amp;subdet=Firewire&amp;long=1&amp;title=Devices : Firewire\" class=\"");
            
            __w.Write(LS.General.getSubclass("Firewire"));
            
            __w.Write("\">Firewire</a></td>\n                    </tr>\n                </table>\n            </td>\n        </tr>\n        ");

        break;

    case "display":
            
            __w.Write("\n        <tr>\n            <td>\n                <table border=\"0\" cellpadding=\"2\" cellspacing=\"2\">\n                    <tr>\n                        <td>\n                            <img src=\"");
            
            __w.Write(LS.General.PathPrefix());
            
            __w.Write("images/video.png\" width=\"16\" height=\"16\" hspace=\"2\" align=\"absbottom\" /><a href=\"");
            
            __w.Write(LS.General.PathPrefix());
            
            __w.Write("hardwaremac.aspx?AssetID=");
            
            __w.Write(HttpUtility.UrlEncode(Request["assetid"]));
            
            __w.Write("&amp;maindet=display&amp;cfgname=DESKTOPMON&amp;subdet=Display&amp;long=1&amp;Title=Display\" class=\"");
            
            __w.Write(LS.General.getSubclass("Display"));
            
            __w.Write("\">Display</a></td>\n                    </tr>\n                </table>\n            </td>\n        </tr>\n        ");

        break;

    case "networkinfo":
            
            __w.Write("\n        <tr>\n            <td>\n                <table border=\"0\" cellpadding=\"2\" cellspacing=\"2\">\n                    <tr>\n                        <td>\n                            <img src=\"");
            
            __w.Write(LS.General.PathPrefix());
            
            __w.Write("images/network.png\" width=\"16\" height=\"16\" hspace=\"2\" align=\"absbottom\" /><a href=\"");
            
            __w.Write(LS.General.PathPrefix());
            
            __w.Write("hardwaremac.aspx?AssetID=");
            
            __w.Write(HttpUtility.UrlEncode(Request["assetid"]));
            
            // Both Network links use long absent, so both network tables render as grids.
            __w.Write("&amp;maindet=networkinfo&amp;cfgname=Network&amp;subdet=Network&amp;title=Network\" class=\"");
            
            __w.Write(LS.General.getSubclass("Network"));
            
            __w.Write("\">Network</a></td>\n                        <td>\n                            <img src=\"");
            
            __w.Write(LS.General.PathPrefix());
            
            __w.Write("images/network.png\" width=\"16\" height=\"16\" hspace=\"2\" align=\"absbottom\" /><a href=\"");
            
            __w.Write(LS.General.PathPrefix());
            
            __w.Write("hardwaremac.aspx?AssetID=");
            
            __w.Write(HttpUtility.UrlEncode(Request["assetid"]));
            
            __w.Write("&amp;maindet=networkinfo&amp;cfgname=networkvolumes&amp;subdet=NetworkVolumes&amp;Title=Network : Network volumes\" class=\"");
            
            __w.Write(LS.General.getSubclass("NetworkVolumes"));
            
            __w.Write("\">Network volumes</a></td>\n                    </tr>\n                </table>\n            </td>\n        </tr>\n        ");

        break;

    case "disk":
            
            __w.Write("\n        <tr>\n            <td>\n                <table border=\"0\" cellpadding=\"2\" cellspacing=\"2\">\n                    <tr>\n                        <td>\n                            <img src=\"");
            
            __w.Write(LS.General.PathPrefix());
            
            __w.Write("images/diskpartition.png\" width=\"16\" height=\"16\" hspace=\"2\" align=\"absbottom\" /><a href=\"");
            
            __w.Write(LS.General.PathPrefix());
            
            __w.Write("hardwaremac.aspx?AssetID=");
            
            __w.Write(HttpUtility.UrlEncode(Request["assetid"]));
            
            // Partitions passes long=0, giving the grid view, while the CDrom link beside it
            // passes long=1 and gets per-row blocks.
            __w.Write("&amp;maindet=disk&amp;cfgname=DISKPARTITION&amp;subdet=Diskpartition&amp;long=0&amp;Title=Disk : Partition\" class=\"");
            
            __w.Write(LS.General.getSubclass("Diskpartition"));
            
            __w.Write("\">Partitions</a></td>\n                        <td>\n                            <img src=\"");
            
            __w.Write(LS.General.PathPrefix());
            
            __w.Write("images/cdrom.png\" width=\"16\" height=\"16\" hspace=\"2\" align=\"absbottom\" /><a href=\"");
            
            __w.Write(LS.General.PathPrefix());
            
            __w.Write("hardwaremac.aspx?AssetID=");
            
            __w.Write(HttpUtility.UrlEncode(Request["assetid"]));
            
            __w.Write("&amp;maindet=disk&amp;cfgname=Cdrom&amp;subdet=Cdrom&amp;long=1&amp;title=Disk : CDrom\" class=\"");
            
            __w.Write(LS.General.getSubclass("Cdrom"));
            
            __w.Write("\">CDrom</a></td>\n                    </tr>\n                </table>\n            </td>\n        </tr>\n\n        ");

        break;
}
// A table with no rows skips both layouts and writes the "No information found" row instead.
if (detaildata.Rows.Count > 0)
{
// Numbers the blocks. The number is printed only when there is more than one row: three rows give
// headers "Modem 1", "Modem 2" and "Modem 3", while a single row gives just "Modem".
int tellerdoos = 0;
// This is an exact string comparison. Anything other than "1", including a missing value or "0",
// selects the grid view.
if (Request["long"] == "1")
{
            
            __w.Write("\n        <tr>\n            <td>\n                <table width=\"100%\" border=\"0\" cellpadding=\"2\" cellspacing=\"0\">\n                    ");

foreach (DataRow drr in detaildata.Rows)
{
    tellerdoos++;
            
            __w.Write("\n                    <tr>\n                        <td colspan=\"4\" class=\"mhead lijntje\" style=\"border-top: 1px solid #CCCCCC;\">&nbsp;<img src=\"");
            
            __w.Write(LS.General.PathPrefix());
            
            __w.Write("images/");
            
            // The icon name and the label use the raw request value, HTML-encoded, not the checked
            // subdet variable. A reset subdet therefore still shows the name the user sent.
            __w.Write(HttpUtility.HtmlEncode(Request["subdet"]));
            
            __w.Write(".png\" align=\"absbottom\" />&nbsp;");
            
            __w.Write(HttpUtility.HtmlEncode(Request["subdet"]));
            
            __w.Write(" ");

    if (detaildata.Rows.Count > 1)
    {
        
            __w.Write(tellerdoos);
            
    }
            
            __w.Write("</td>\n                    </tr>\n                    <tr>\n                        ");

    // Reset for each row, so shading restarts within every block.
    counter = 1;

    foreach (DataColumn dc in detaildata.Columns)
    {
        // Columns whose lowercased caption is "notscanned" are left out of the long view.
        if (LS.Strings.LCase(dc.Caption) != "notscanned")
        {
            
            __w.Write("\n                    </tr>\n                    ");

        // The cell is looked up by caption; DataColumn.Caption defaults to ColumnName when not
        // set. DBNull converts to an empty string, so both null and empty values are skipped.
        if (drr[dc.Caption].ToString() != "")
        {
            // Timestamp columns are skipped in both spaced and unspaced spellings. Inside a
            // foreach, continue moves to the next column before counter++, so skipped columns do
            // not shift the shading.
            switch(LS.Strings.LCase(dc.Caption)) {
                case "lastseen": continue;
                case "last scanned": continue;
                case "last changed": continue;
                case "lastchanged": continue;
                case "last seen": continue;
                case "lastscanned": continue;
            }
            
            __w.Write("<tr ");
            
                // Example: the first field shown in a block has counter 1 (plain), the second has
                // 2 (shaded) and the third has 3 (plain).
                if ((counter % 2) == 0)
                {
                
            __w.Write("class=\"ne\"\n                                                     ");
            
                }
            
            __w.Write(">\n                                                     <td align=\"right\" valign=\"top\" class=\"stippel\" width=\"24\" style=\"white-space: nowrap\">&nbsp;&nbsp;&nbsp;</td>\n                                                     <td align=\"right\" valign=\"top\" class=\"stippel\" style=\"white-space: nowrap\"><b>");
            
            __w.Write(HttpUtility.HtmlEncode(dc.Caption));
            
            __w.Write(":&nbsp;</b></td>\n                                                     <td valign=\"top\" class=\"stippel\" style=\"white-space: nowrap\">");
            
            // The cell value goes through HtmlEncode's object overload, which converts it to a
            // string before encoding.
            __w.Write(HttpUtility.HtmlEncode(drr[dc.Caption]));
            
            __w.Write("</td>\n                                                     <td valign=\"top\" class=\"stippel\" width=\"100%\">&nbsp;</td>\n                                                 </tr>\n                    ");

            counter++;

                }
            
        }
    }
}

 
            
            __w.Write("\n                </table>\n            </td>\n        </tr>\n        ");

}
else
{
            
            __w.Write("\n        <tr>\n            <td>");

// Grid rows use one counter for the whole table, set here once.
counter = 1;
            
            __w.Write("\n                <table width=\"100%\" border=\"0\" cellpadding=\"2\" cellspacing=\"0\" style=\"border-top: 1px solid #CCCCCC;\">\n                    <tr>\n                        <td width=\"10\" class=\"tblcell\">&nbsp;</td>\n\n                        ");

// Header cells use the same timestamp skip list as the cell loop further down. Both lists must
// stay identical, or headers and cells fall out of line.
foreach (DataColumn dc in detaildata.Columns)
{
        dcap = dc.Caption;
        switch(LS.Strings.LCase(dc.Caption)) {
                case "lastseen": continue;
                case "last scanned": continue;
                case "last changed": continue;
                case "lastchanged": continue;
                case "last seen": continue;
                case "lastscanned": continue;
            }
            
            __w.Write("\n                        <td valign=\"middle\" class=\"tblcell\" style=\"white-space: nowrap\">");
            
            __w.Write(HttpUtility.HtmlEncode(dc.Caption));
            
            __w.Write("</td>\n                        ");

}
            
            __w.Write("\n                        <td class=\"tblcell\" width=\"100%\">&nbsp;</td>\n                    </tr>\n\n                    ");

// The notscanned test reads dcap, which does not change between rows, so either every row is
// written or none is.
foreach (DataRow dr in detaildata.Rows)
    if (LS.Strings.LCase(dcap) != "notscanned")
    {
    
            
            __w.Write("\n                    <tr ");
            
        // Alternates shading per written row: the first data row is plain and the second is
        // shaded.
        if ((counter % 2) == 0)
        {
        
            __w.Write("class=\"ne\"\n                        ");
            
        }
            
            __w.Write(">\n                        <td width=\"16\" valign=\"top\" class=\"stippel\">\n                            <img src=\"");
            
            __w.Write(LS.General.PathPrefix());
            
            __w.Write("images/");
            
            __w.Write(HttpUtility.HtmlEncode(Request["subdet"]));
            
            __w.Write(".png\" />\n                            ");

        // Counts the cells shown in this row, so the first visible cell gets class "stippel" and
        // the rest get "lef".
        int tellerkleur = 0;
            
            __w.Write("                  </td>\n                        ");

        // Skips the same timestamp columns as the header loop, so each cell lands under its
        // header.
        foreach (DataColumn dc in detaildata.Columns)
        {
            switch(LS.Strings.LCase(dc.Caption)) {
                case "lastseen": continue;
                case "last scanned": continue;
                case "last changed": continue;
                case "lastchanged": continue;
                case "last seen": continue;
                case "lastscanned": continue;
            }

            tellerkleur++;
            
            __w.Write("\n                        <td valign=\"top\" ");

                // Only the first shown cell takes "stippel". Skipped columns never increment
                // tellerkleur, so a skipped leading column does not take that class away from the
                // first visible cell.
                if (tellerkleur != 1)
                {
                
            __w.Write("class=\"lef\"\n                            ");
            
                }
                else
                {
                
            __w.Write("class=\"stippel\"\n                            ");
            
                }
                
            __w.Write(" style=\"white-space: nowrap\">");
            
            __w.Write(HttpUtility.HtmlEncode(dr[dc.Caption]));
            
            __w.Write("</td>\n                        ");

        }
            
            __w.Write("<td class=\"lef\" width=\"100%\">&nbsp;</td>\n                    </tr>\n                    ");

    // Advances only for rows actually written, keeping the shading in step with the visible rows.
    counter++;
    }
            
            __w.Write("\n                </table>\n            </td>\n        </tr>\n        ");

}
}
else
{
            
            // Fallback when the procedure returned no rows. The menus above are still shown.
            __w.Write("<tr>\n                     <td>\n                         <br />\n                         &nbsp;No information found<br />\n                         <br />\n\n                     </td>\n                 </tr>\n        ");

}
            
            // Closes the outer table opened after the top menu, which all three branches write
            // rows into.
            __w.Write("\n    </table>\n");

        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        private void __BuildControlTree(global::ASP.hardwaremac_aspx __ctrl) {
            // Configures the page and maps its two content builders to placeholder IDs. Those IDs
            // must match ContentPlaceHolder controls in asset.master.
            System.Web.UI.IParserAccessor __parser = ((System.Web.UI.IParserAccessor)(__ctrl));
            // The master page must be set during this early initialization, before the page's
            // control tree is merged with the master's.
            __ctrl.MasterPageFile = "~/asset.master";
            __ctrl.ResponseEncoding = "utf-8";
            // View state and event validation are off. Nothing on this page posts back; every link
            // is a plain GET that rebuilds the page.
            __ctrl.EnableViewState = false;
            __ctrl.EnableEventValidation = false;
            // Culture is initialized before the templates are added, so any later formatting uses
            // the request's culture.
            this.InitializeCulture();
            this.AddContentTemplate("assethead", new System.Web.UI.CompiledTemplateBuilder(new System.Web.UI.BuildTemplateMethod(this.__BuildControlContent1)));
            this.AddContentTemplate("assetdetail", new System.Web.UI.CompiledTemplateBuilder(new System.Web.UI.BuildTemplateMethod(this.__BuildControlContent2)));
            // Whitespace literals from outside the content regions; with a master page only such
            // literals may sit at the top level.
            __parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\n"));
            __parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\n"));
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        protected override void FrameworkInitialize() {
            // The order matters: the base setup runs first, then the control tree and master
            // binding, then dependencies, and last the input validation that covers the later
            // Request reads.
            base.FrameworkInitialize();
            this.__BuildControlTree(this);
            this.AddWrappedFileDependencies(global::ASP.hardwaremac_aspx.__fileDependencies);
            // Marks the form, query string and cookies for validation when they are read. The
            // Request reads during rendering then throw HttpRequestValidationException on input
            // ASP.NET considers potentially dangerous.
            this.Request.ValidateInput();
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        public override int GetTypeHashCode() {
            // Returns a fixed constant for this page type rather than computing one from the
            // instance.
            return -1960292577;
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        public override void ProcessRequest(System.Web.HttpContext context) {
            // Runs the standard page lifecycle, which ends in rendering the master and this page's
            // content delegate.
            base.ProcessRequest(context);
        }
    }
}
