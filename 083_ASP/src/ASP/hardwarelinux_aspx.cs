/*
 * Renders the detail pane of an asset page for Linux hardware data, showing one category of
 * records chosen by the request's MainDet, SubDet, cfgname, long and assetid values. The render
 * method first runs a permission check. It then loads the records for the chosen category through
 * a stored procedure whose name is built from SubDet, and loads an optional scan-time summary. It
 * writes a menu row of category links, a scan summary, and then either a license notice or the
 * records. Records appear as one block per record when long is 1, and as a grid otherwise. The
 * control-tree builder ties that render method to the master page's "assetdetail" content area,
 * and FrameworkInitialize runs the builder before request validation is switched on.
 */
namespace ASP {
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Diagnostics;
    using System.Globalization;
    using System.IO;
    using System.Reflection;
    using System.Web;
    using System.Web.Caching;
    using System.Web.SessionState;
    using System.Web.Profile;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;
    using System.Web.UI.WebControls.WebParts;
    using LS;
    using LS.Controllers.Citrix;
    using LS.Enums;
    using Enums = LS.Enums;
    using LS.Models.Assets.Hardware;
    using LS.Models.Citrix;
    
    /// <summary>
    /// The page class joins the hardwarelinux base class, which supplies MainDet, SubDet,
    /// PageSettings and DB, with IHttpHandler, so the runtime can hand a request straight to
    /// ProcessRequest.
    /// </summary>
    [global::System.Runtime.CompilerServices.CompilerGlobalScopeAttribute()]
    public class hardwarelinux_aspx : hardwarelinux, global::System.Web.IHttpHandler {
        
        /// <summary>
        /// Set by the first constructor call, so the dependency list below is built once per loaded
        /// type and not once per request.
        /// </summary>
        private static bool @__initialized;
        
        /// <summary>
        /// Holds the wrapped dependency list shared by every instance. FrameworkInitialize
        /// registers it with each page, so a change to any listed file makes the page stale.
        /// </summary>
        private static object @__fileDependencies;
        
        [global::System.Diagnostics.DebuggerNonUserCode()]
        public hardwarelinux_aspx() {
            string[] dependencies;
            // The app-relative path is set on every instance, before the one-time initialisation,
            // so each page knows its own location whether or not the static list is already built.
            this.AppRelativeVirtualPath = "~/hardwarelinux.aspx";
            if ((hardwarelinux_aspx.@__initialized == false)) {
                // The six entries are the page markup, both master pages and their code files, and
                // this page's code file. The list must grow with any new master or include the
                // page comes to depend on.
                dependencies = new string[6];
                dependencies[0] = "~/hardwarelinux.aspx";
                dependencies[1] = "~/asset.master";
                dependencies[2] = "~/asset.master.cs";
                dependencies[3] = "~/main.master";
                dependencies[4] = "~/main.master.cs";
                dependencies[5] = "~/hardwarelinux.aspx.cs";
                hardwarelinux_aspx.@__fileDependencies = this.GetWrappedFileDependencies(dependencies);
                hardwarelinux_aspx.@__initialized = true;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCode()]
        private void @__BuildControlContent1(global::System.Web.UI.Control @__ctrl) {
            global::System.Web.UI.IParserAccessor @__parser = ((global::System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(new global::System.Web.UI.LiteralControl("\n"));
        }

        [global::System.Diagnostics.DebuggerNonUserCode()]
        private void @__BuildControlContent2(global::System.Web.UI.Control @__ctrl) {
            // Instead of adding child controls, it hands the "assetdetail" area a render delegate,
            // so all of the detail markup is written directly by __RenderContent2 when the page
            // renders.
            @__ctrl.SetRenderMethodDelegate(this.@__RenderContent2);
        }
        
        /// <summary>
        /// Writes the whole detail pane in one pass. It runs the checks and queries, then the menu,
        /// the scan summary and the result section. Every output string is written to the writer in
        /// document order, so moving a block changes the HTML order.
        /// </summary>
        private void @__RenderContent2(global::System.Web.UI.HtmlTextWriter @__w, global::System.Web.UI.Control parameterContainer) {
            @__w.Write("\n    ");
            
            // The permission check comes before any query or output beyond a newline, so a user
            // without EDIT rights is stopped before any asset data is read.
            LS.User.Current().CheckRoleRedirect(Enums.Permission.EDIT);
            
        // counter drives the alternating row class. Even values get class "ne". The detail view
        // resets it to 1 for each record, while the grid view sets it once and bumps it per data
        // row.
        int counter = 0;
        // heading keeps the last column caption seen by the header loops. The grid view later
        // tests this one value against "notscanned" for every row, so all rows are shown or none
        // are.
        string heading = "";
        // int.Parse requires assetid to be numeric. A missing or non-numeric value throws here,
        // before any other query runs. A null host is allowed and becomes host id 0 in the queries
        // below.
        LS.Models.Citrix.CitrixHost citrixHost = CitrixHostController.GetHostByAssetId(int.Parse(Request["assetid"]));

        // Starts empty, so for the MainDet value that skips both queries the row count stays 0 and
        // the result section is never entered.
        System.Data.DataTable myDatatable = new System.Data.DataTable();
        // An underscore in SubDet marks a host extra-info category whose query is chosen from
        // settings. For example, "ExtraInfo_9" has prefix "ExtraInfo" and info type id "9".
        bool componentIsConfiguredInSettings = SubDet.Contains("_");
        string hostExtraInfoTypeIconName = null;

        string cfgname, cardNumber, size;
        if (componentIsConfiguredInSettings)
        {
            // Only the first two underscore parts are used. For "ExtraInfo_9" the procedure
            // becomes "Web50configcitrixhostExtraInfo" and "9" is passed as @infoTypeId.
            string procedure = "Web50configcitrixhost" + SubDet.Split('_')[0];

            myDatatable = DB.ExecuteObject(procedure, true, DB.NewDBParameter("@hostId",
                citrixHost == null ? 0 : citrixHost.HostId),
                DB.NewDBParameter("@infoTypeId", SubDet.Split('_')[1]));

            // Convert.ToInt32 turns the second SubDet part into the info type id. The returned
            // icon name is kept so the grid view can fall back to it when a row has no Icon value.
            hostExtraInfoTypeIconName = CitrixHostController.GetExtraInfoTypeIcon(Convert.ToInt32(SubDet.Split('_')[1]));
        }
        else if (!string.Equals(MainDet, "azure", StringComparison.InvariantCultureIgnoreCase))
        {
            // The procedure name is the fixed prefix plus SubDet. For example, the Memory devices
            // link sends subdet=Memorydevices, which selects "Web50hwlinuxMemorydevices".
            cfgname = "Web50hwlinux" + SubDet;
            cardNumber = Request["assetid"];

            myDatatable = DB.ExecuteObject(cfgname, true, DB.NewDBParameter("@AssetID", cardNumber),
                DB.NewDBParameter("@hostId", citrixHost == null ? 0 : citrixHost.HostId));

            // The lowercased comparison lets any casing of the Memorydevices SubDet reach the
            // empty-slot filter below.
            if (cfgname.ToLower().Equals("web50hwlinuxmemorydevices"))
            {
                size = "No Module Installed";

                // Counts rows whose Size is the empty-slot text. With 16 or more such rows, the
                // empty slots are dropped from the display. With fewer, for example 8 empty slots
                // out of 12, every row is kept.
                bool emptyPhysicalMemory = myDatatable.Select("Size = '" + size + "'").Length >= 16;
                if (emptyPhysicalMemory)
                {
                    // The table is replaced by a copy holding only the populated modules. Later
                    // code sees only the filtered rows, including the row count used for the "no
                    // information" test.
                    myDatatable = myDatatable.Select("Size <> '" + size + "'").CopyToDataTable();
                }
            }
        }

        // Reads the dmidecodeerror flag for the asset and casts row 0 directly to bool, so the
        // query is expected to return a row for every asset shown here. The flag only matters when
        // no records were found.
        bool hasDmidecodeError = (bool) DB.ExecuteDataset("Select dmidecodeerror from tblassetcustom WHERE AssetID=@assetID",
            true, DB.NewDBParameter("@assetID", Request["assetid"])).Rows[0]["dmidecodeerror"];

        // The extra-info type list feeds the host menu. Entry 0 provides the single "Extra Info"
        // link, and the whole list provides the second link row, so the host menu needs at least
        // one type.
        List<CitrixHostExtraInfoType> citrixHostExtraInfoTypes = CitrixHostController.GetExtraInfoTypes();

        // Becomes "&onlySCCM=1" only when the request carries a non-empty onlySCCM value, and is
        // forwarded only to the menu page and not to the category links.
        string menu_onlySCCM = string.IsNullOrEmpty(Request["onlySCCM"]) ? "" : "&onlySCCM=1";

        System.Data.DataTable scantime = null;
        // The scan summary is fetched only when a category was picked through cfgname. The first
        // visit without cfgname leaves scantime null and skips the summary block.
        if (Request["cfgname"] != null)
        {
            scantime = DB.ExecuteObject("web50getScantime", true,
                DB.NewDBParameter("@comp", Request["assetid"]),
                DB.NewDBParameter("@CFGNAME", Request["cfgname"]));
        }

            @__w.Write("\n    <table width=\"100%\" border=\"0\" cellspacing=\"0\" cellpadding=\"0\">\n        ");
            
        // Base URL for every category link. An empty MainDet falls back to "userinfo", which
        // matches the default case chosen by the switch below, so links stay in the section being
        // shown.
        string location = General.PathPrefix() + "hardwarelinux.aspx?AssetID=" +
                           HttpUtility.UrlEncode(Request["assetid"]) + "&maindet=" +
                           (MainDet == "" ? "userinfo" : MainDet);

        // Carries five view flags from the current request onto each link, each URL-encoded.
        // Absent flags still appear with empty values, for example "&lin=&vm=".
        string navHrefQueryStrings = "&lin=" + HttpUtility.UrlEncode(Request["lin"]) + "&vm=" + HttpUtility.UrlEncode(Request["vm"]) +
          "&xen=" + HttpUtility.UrlEncode(Request["xen"]) + "&showAzure=" + HttpUtility.UrlEncode(Request["showAzure"]) + "&showAws=" + HttpUtility.UrlEncode(Request["showAws"]);

            @__w.Write("\n        <tr>\n            <td>\n                <table width=\"100%\" border=\"0\" cellpadding=\"0\" cellspacing=\"0\" class=\"compmenu\" style=\"border-bottom" +
                    ": 1px solid #CCCCCC;\">\n                    <tr>\n                        <td>\n     " +
                     "                       ");
            
    // Runs HardwareConfigMenu.aspx inside this request and includes its output at this point,
    // passing the asset, the raw maindet, the view flags and the onlySCCM marker.
    Server.Execute(LS.General.PathPrefix() + "HardwareConfigMenu.aspx?AssetID=" + HttpUtility.UrlEncode(Request["assetid"]) +
        "&maindet=" + HttpUtility.UrlEncode(Request["maindet"]) + navHrefQueryStrings + menu_onlySCCM);

            @__w.Write("\n                        </td>\n                    </tr>\n                </table>\n\n                ");
            
            // Chooses the category link row. An empty MainDet is treated as "userinfo", and a
            // value matching no case writes no links. Each link sets cfgname for the scan summary
            // and subdet for the query and icons, and long=1 makes the target open in detail view.
            switch (MainDet == "" ? "userinfo" : MainDet)
            {
                case "xenserver":
                    // Extra-info categories wrap the standard host links in their own table, so a
                    // second row of per-type links can follow below them.
                    if (componentIsConfiguredInSettings)
                    {
            @__w.Write("\n                <table width=\"100%\" border=\"0\" cellpadding=\"0\" cellspacing=\"0\" class=" +
                    "\"compmenu\" style=\"border-bottom: 1px solid #CCCCCC;\">\n                    ");
                    }

            @__w.Write("\n                    <tr>\n                        <td align=\"left\" valign=\"top" +
                    "\">\n                            <table border=\"0\" cellpadding=\"1\" cellspacing=" +
                    "\"2\">\n                                <tr>\n                                    <" +
                    "td>\n                                        <img src=\"");
            @__w.Write(HttpUtility.HtmlEncode(LS.General.PathPrefix()));
            @__w.Write("images/XENServer_Host16.png\" width=\"16\" height=\"16\" hspace=\"2\" align=\"absbot" +
                    "tom\" /><a href=\"");
            // location is HTML-encoded in full, so its raw ampersands become &amp; inside the
            // attribute, matching the literal "&amp;" pieces written after it.
            @__w.Write(HttpUtility.HtmlEncode(location));
            @__w.Write("&amp;cfgname=Host&amp;subdet=Host&amp;long=1");
            @__w.Write(HttpUtility.HtmlEncode(navHrefQueryStrings));
            @__w.Write("\" class=\"");
            @__w.Write(HttpUtility.HtmlEncode(LS.General.getSubclass("Host")));
            @__w.Write("\">Host</a></td>\n                                    <td>\n                        " +
                    "                <img src=\"");
            @__w.Write(HttpUtility.HtmlEncode(LS.General.PathPrefix()));
            @__w.Write("images/PCIs.png\" width=\"16\" height=\"16\" hspace=\"2\" align=\"absbottom\" /><a" +
                    " href=\"");
            @__w.Write(HttpUtility.HtmlEncode(location));
            @__w.Write("&amp;cfgname=PCIs&amp;subdet=PCIs&amp;long=0");
            @__w.Write(HttpUtility.HtmlEncode(navHrefQueryStrings));
            @__w.Write("\" class=\"");
            @__w.Write(HttpUtility.HtmlEncode(LS.General.getSubclass("PCIs")));
            @__w.Write("\">PCIs</a></td>\n                                    <td>\n                       " +
                    "                 <img src=\"");
            @__w.Write(HttpUtility.HtmlEncode(LS.General.PathPrefix()));
            @__w.Write("images/PhysicalCPUs.png\" width=\"16\" height=\"16\" hspace=\"2\" align=\"absbottom" +
                    "\" /><a href=\"");
            @__w.Write(HttpUtility.HtmlEncode(location));
            @__w.Write("&amp;cfgname=PhysicalCPUs&amp;subdet=PhysicalCPUs&amp;long=0");
            @__w.Write(HttpUtility.HtmlEncode(navHrefQueryStrings));
            @__w.Write("\" class=\"");
            @__w.Write(HttpUtility.HtmlEncode(LS.General.getSubclass("PhysicalCPUs")));
            @__w.Write("\">Physical CPUs</a></td>\n                                    <td>\n          " +
                    "                              <img src=\"");
            @__w.Write(HttpUtility.HtmlEncode(LS.General.PathPrefix()));
            @__w.Write("images/CrashDumps.png\" width=\"16\" height=\"16\" hspace=\"2\" align=\"absbottom\"" +
                    " /><a href=\"");
            @__w.Write(HttpUtility.HtmlEncode(location));
            @__w.Write("&amp;cfgname=CrashDumps&amp;subdet=CrashDumps&amp;long=0");
            @__w.Write(HttpUtility.HtmlEncode(navHrefQueryStrings));
            @__w.Write("\" class=\"");
            @__w.Write(HttpUtility.HtmlEncode(LS.General.getSubclass("CrashDumps")));
            @__w.Write("\">Crash Dumps</a></td>\n                                    <td>\n                  " +
                    "                      <img src=\"");
            @__w.Write(HttpUtility.HtmlEncode(LS.General.PathPrefix()));
            @__w.Write("images/ExtraInfo.png\" width=\"16\" height=\"16\" hspace=\"2\" align=\"absbottom\" " +
                    "/><a href=\"");
            @__w.Write(HttpUtility.HtmlEncode(location));
            @__w.Write("&amp;cfgname=");
            // The first extra-info type is used as the default target of the "Extra Info" link.
            // Its name becomes cfgname, and "ExtraInfo_" plus its id becomes the SubDet that sets
            // componentIsConfiguredInSettings on the next request.
            @__w.Write(HttpUtility.HtmlEncode(citrixHostExtraInfoTypes[0].Name));
            @__w.Write("&amp;subdet=ExtraInfo_");
            @__w.Write(HttpUtility.HtmlEncode(citrixHostExtraInfoTypes[0].InfoTypeId));
            @__w.Write("&amp;long=0");
            @__w.Write(HttpUtility.HtmlEncode(navHrefQueryStrings));
            @__w.Write("\" class=\"");
            @__w.Write(HttpUtility.HtmlEncode(LS.General.getSubclass("ExtraInfo")));
            @__w.Write("\">Extra Info</a></td>\n                                    <td>\n                  " +
                    "                      <img src=\"");
            @__w.Write(HttpUtility.HtmlEncode(LS.General.PathPrefix()));
            @__w.Write("images/patches.png\" width=\"16\" height=\"16\" hspace=\"2\" align=\"absbottom\" /><" +
                    "a href=\"");
            @__w.Write(HttpUtility.HtmlEncode(location));
            @__w.Write("&amp;cfgname=Patches&amp;subdet=Patches&amp;long=0");
            @__w.Write(HttpUtility.HtmlEncode(navHrefQueryStrings));
            @__w.Write("\" class=\"");
            @__w.Write(HttpUtility.HtmlEncode(LS.General.getSubclass("Patches")));
            @__w.Write("\">Patches</a></td>\n                                </tr>\n                  " +
                    "          </table>\n                        </td>\n                    </tr>\n   " +
                    "                 ");
            
                    // This second row is shown only after an extra-info category is opened. It
                    // lets the user switch between types without going back through the default
                    // "Extra Info" link.
                    if (componentIsConfiguredInSettings)
                    {
            @__w.Write("\n                </table>\n\n                <tr>\n                    <td align=\"le" +
                    "ft\" valign=\"top\">\n                        <table border=\"0\" cellpadding=" +
                    "\"1\" cellspacing=\"2\">\n                            <tr>\n                     " +
                    "           ");
            
                                // One link per configured type. Each builds its URL from scratch
                                // instead of from location and fixes maindet to the host section,
                                // so the type's name serves as cfgname and Title and its id forms
                                // the SubDet.
                                foreach (CitrixHostExtraInfoType citrixHostExtraInfoType in citrixHostExtraInfoTypes)
                                {
            @__w.Write("\n                                <td>\n                                   " +
                    " <img src=\"");
            @__w.Write(HttpUtility.HtmlEncode(LS.General.PathPrefix()));
            @__w.Write("images/");
            @__w.Write(HttpUtility.HtmlEncode(citrixHostExtraInfoType.ExtraInfoTypeIcon16));
            @__w.Write(" \" width=\"16\" height=\"16\" hspace=\"2\" align=\"absbottom\" />\n                  " +
                    "                  <a href=\"");
            @__w.Write(HttpUtility.HtmlEncode(LS.General.PathPrefix()));
            @__w.Write("hardwarelinux.aspx?AssetID=");
            @__w.Write(HttpUtility.HtmlEncode(HttpUtility.UrlEncode(Request["assetid"])));
            @__w.Write("&amp;maindet=xenserver&amp;cfgname=");
            @__w.Write(HttpUtility.HtmlEncode(citrixHostExtraInfoType.Name));
            @__w.Write("&amp;subdet=ExtraInfo_");
            @__w.Write(HttpUtility.HtmlEncode(citrixHostExtraInfoType.InfoTypeId));
            @__w.Write("&amp;Title=");
            @__w.Write(HttpUtility.HtmlEncode(citrixHostExtraInfoType.Name));
            @__w.Write(HttpUtility.HtmlEncode(navHrefQueryStrings));
            @__w.Write("\" class=\"");
            // The class name is looked up with the same "ExtraInfo_" plus id string the link sends
            // as subdet, so it lines up with that link's SubDet.
            @__w.Write(HttpUtility.HtmlEncode(LS.General.getSubclass("ExtraInfo_" + citrixHostExtraInfoType.InfoTypeId)));
            @__w.Write("\">");
            @__w.Write(HttpUtility.HtmlEncode(citrixHostExtraInfoType.Name));
            @__w.Write(" </a>\n                                </td>\n                                ");
                                }

            @__w.Write("\n                            </tr>\n                        </table>\n        " +
                    "            </td>\n                </tr>\n                ");
                    }

                    break;
                case "hardware":

            // The hardware links point several entries at shared queries. Processor and Processor
            // core both use cfgname LinuxProcessor and differ only in subdet and long, while the
            // Memory devices link feeds the empty-slot filter above.
            @__w.Write("\n                <tr>\n                    <td align=\"left\" valign=\"top\">\n    " +
                    "                    <table border=\"0\" cellpadding=\"1\" cellspacing=\"2" +
                    "\">\n                            <tr>\n                                <td>\n" +
                    "                                    <img src=\"");
            @__w.Write(HttpUtility.HtmlEncode(LS.General.PathPrefix()));
            @__w.Write("images/physicalprocessor.png\" width=\"16\" height=\"16\" hspace=\"2\" align=\"absbo" +
                    "ttom\" /><a href=\"");
            @__w.Write(HttpUtility.HtmlEncode(location));
            @__w.Write("&amp;cfgname=LinuxProcessor&amp;subdet=PhysicalProcessor&amp;long=1");
            @__w.Write(HttpUtility.HtmlEncode(navHrefQueryStrings));
            @__w.Write("\" class=\"");
            @__w.Write(HttpUtility.HtmlEncode(LS.General.getSubclass("PhysicalProcessor")));
            @__w.Write("\">Processor</a></td>\n                                <td>\n                    " +
                    "                <img src=\"");
            @__w.Write(HttpUtility.HtmlEncode(LS.General.PathPrefix()));
            @__w.Write("images/processor.png\" width=\"16\" height=\"16\" hspace=\"2\" align=\"absbottom\" /" +
                    "><a href=\"");
            @__w.Write(HttpUtility.HtmlEncode(location));
            @__w.Write("&amp;cfgname=LinuxProcessor&amp;subdet=Processor&amp;long=0");
            @__w.Write(HttpUtility.HtmlEncode(navHrefQueryStrings));
            @__w.Write("\" class=\"");
            @__w.Write(HttpUtility.HtmlEncode(LS.General.getSubclass("Processor")));
            @__w.Write("\">Processor core</a></td>\n                                <td>\n               " +
                    "                     <img src=\"");
            @__w.Write(HttpUtility.HtmlEncode(LS.General.PathPrefix()));
            @__w.Write("images/memoryarray.png\" width=\"16\" height=\"16\" hspace=\"2\" align=\"absbottom" +
                    "\" /><a href=\"");
            @__w.Write(HttpUtility.HtmlEncode(location));
            @__w.Write("&amp;cfgname=MemoryDevices&amp;subdet=Memorydevices&amp;long=0");
            @__w.Write(HttpUtility.HtmlEncode(navHrefQueryStrings));
            @__w.Write("\" class=\"");
            @__w.Write(HttpUtility.HtmlEncode(LS.General.getSubclass("Memorydevices")));
            @__w.Write("\">Memory devices</a></td>\n                                <td>\n                 " +
                    "                   <img src=\"");
            @__w.Write(HttpUtility.HtmlEncode(LS.General.PathPrefix()));
            @__w.Write("images/memory.png\" width=\"16\" height=\"16\" hspace=\"2\" align=\"absbottom\" /><a" +
                    " href=\"");
            @__w.Write(HttpUtility.HtmlEncode(location));
            @__w.Write("&amp;cfgname=MemoryController&amp;subdet=Memorycontroller&amp;long=1");
            @__w.Write(HttpUtility.HtmlEncode(navHrefQueryStrings));
            @__w.Write("\" class=\"");
            @__w.Write(HttpUtility.HtmlEncode(LS.General.getSubclass("Memorycontroller")));
            @__w.Write("\">Memory controller</a></td>\n                                <td>\n                  " +
                    "                  <img src=\"");
            @__w.Write(HttpUtility.HtmlEncode(LS.General.PathPrefix()));
            @__w.Write("images/bios.png\" width=\"16\" height=\"16\" hspace=\"2\" align=\"absbottom\" /><a h" +
                    "ref=\"");
            @__w.Write(HttpUtility.HtmlEncode(location));
            @__w.Write("&amp;cfgname=Bios&amp;subdet=Bios&amp;long=1");
            @__w.Write(HttpUtility.HtmlEncode(navHrefQueryStrings));
            @__w.Write("\" class=\"");
            @__w.Write(HttpUtility.HtmlEncode(LS.General.getSubclass("Bios")));
            @__w.Write("\">Bios</a></td>\n                                <td>\n                         " +
                    "           <img src=\"");
            @__w.Write(HttpUtility.HtmlEncode(LS.General.PathPrefix()));
            @__w.Write("images/baseboard.png\" width=\"16\" height=\"16\" hspace=\"2\" align=\"absbottom\"" +
                    " /><a href=\"");
            @__w.Write(HttpUtility.HtmlEncode(location));
            @__w.Write("&amp;cfgname=Baseboard&amp;subdet=Baseboard&amp;long=1");
            @__w.Write(HttpUtility.HtmlEncode(navHrefQueryStrings));
            @__w.Write("\" class=\"");
            @__w.Write(HttpUtility.HtmlEncode(LS.General.getSubclass("Baseboard")));
            @__w.Write("\">Baseboard</a></td>\n                                <td>\n                     " +
                    "               <img src=\"");
            @__w.Write(HttpUtility.HtmlEncode(LS.General.PathPrefix()));
            @__w.Write("images/sound.png\" width=\"16\" height=\"16\" hspace=\"2\" align=\"absbottom\" /><a " +
                    "href=\"");
            @__w.Write(HttpUtility.HtmlEncode(location));
            @__w.Write("&amp;cfgname=Sound&amp;subdet=Sound&amp;long=0");
            @__w.Write(HttpUtility.HtmlEncode(navHrefQueryStrings));
            @__w.Write("\" class=\"");
            @__w.Write(HttpUtility.HtmlEncode(LS.General.getSubclass("Sound")));
            @__w.Write("\">Sound</a></td>\n                                <td>\n                        " +
                    "            <img src=\"");
            @__w.Write(HttpUtility.HtmlEncode(LS.General.PathPrefix()));
            @__w.Write("images/memoryarray.png\" width=\"16\" height=\"16\" hspace=\"2\" align=\"absbottom" +
                    "\" /><a href=\"");
            @__w.Write(HttpUtility.HtmlEncode(location));
            @__w.Write("&amp;cfgname=Memorymodules&amp;subdet=Memorymodules&amp;long=0");
            @__w.Write(HttpUtility.HtmlEncode(navHrefQueryStrings));
            @__w.Write("\" class=\"");
            @__w.Write(HttpUtility.HtmlEncode(LS.General.getSubclass("Memorymodules")));
            @__w.Write("\">Memory modules</a></td>\n                                <td>\n                  " +
                    "                  <img src=\"");
            @__w.Write(HttpUtility.HtmlEncode(LS.General.PathPrefix()));
            @__w.Write("images/hardware.png\" width=\"16\" height=\"16\" hspace=\"2\" align=\"absbottom\" />" +
                    "<a href=\"");
            @__w.Write(HttpUtility.HtmlEncode(location));
            @__w.Write("&amp;cfgname=Pcicards&amp;subdet=pcicards&amp;long=0");
            @__w.Write(HttpUtility.HtmlEncode(navHrefQueryStrings));
            @__w.Write("\" class=\"");
            @__w.Write(HttpUtility.HtmlEncode(LS.General.getSubclass("pcicards")));
            @__w.Write("\">PCI-cards</a></td>\n                                <td>\n                        " +
                    "            <img src=\"");
            @__w.Write(HttpUtility.HtmlEncode(LS.General.PathPrefix()));
            @__w.Write("images/chassis.png\" width=\"16\" height=\"16\" hspace=\"2\" align=\"absbottom\" /><" +
                    "a href=\"");
            @__w.Write(HttpUtility.HtmlEncode(location));
            @__w.Write("&amp;cfgname=Enclosure&amp;subdet=Enclosure&amp;long=1");
            @__w.Write(HttpUtility.HtmlEncode(navHrefQueryStrings));
            @__w.Write("\" class=\"");
            @__w.Write(HttpUtility.HtmlEncode(LS.General.getSubclass("Enclosure")));
            @__w.Write("\">Enclosure</a></td>\n                            </tr>\n\n                       " +
                    " </table>\n                    </td>\n                </tr>\n                ");
            
                    break;
                case "display":

            @__w.Write("\n                <tr>\n                    <td align=\"left\" valign=\"top\">\n    " +
                    "                    <table border=\"0\" cellpadding=\"1\" cellspacing=\"2" +
                    "\">\n                            <tr>\n                                <td><sp" +
                    "an class=\"small\">\n                                    <img src=\"");
            @__w.Write(HttpUtility.HtmlEncode(LS.General.PathPrefix()));
            @__w.Write("images/video.png\" width=\"16\" height=\"16\" hspace=\"2\" align=\"absbottom\" /></" +
                    "span><a href=\"");
            @__w.Write(HttpUtility.HtmlEncode(location));
            // The display link passes a fixed Title, and is the only entry here that sets one in
            // its query string.
            @__w.Write("&amp;cfgname=VIDEOCONTROLLER&amp;subdet=Video&amp;long=1&amp;Title=Devices : Video");
            @__w.Write(HttpUtility.HtmlEncode(navHrefQueryStrings));
            @__w.Write("\" class=\"");
            @__w.Write(HttpUtility.HtmlEncode(LS.General.getSubclass("Video")));
            @__w.Write("\">Video card</a></td>\n                            </tr>\n                   " +
                    "     </table>\n                    </td>\n                </tr>\n                ");
            
                    break;
                case "network":

            @__w.Write("\n                <tr>\n                    <td align=\"left\" valign=\"top\">\n    " +
                    "                    <table border=\"0\" cellpadding=\"1\" cellspacing=\"2" +
                    "\">\n                            <tr>\n                                <td><sp" +
                    "an class=\"small\">\n                                    <img src=\"");
            @__w.Write(HttpUtility.HtmlEncode(LS.General.PathPrefix()));
            @__w.Write("images/network.png\" width=\"16\" height=\"16\" hspace=\"2\" align=\"absbottom\" />" +
                    "</span><a href=\"");
            @__w.Write(HttpUtility.HtmlEncode(location));
            @__w.Write("&amp;cfgname=Network&amp;subdet=Network");
            @__w.Write(HttpUtility.HtmlEncode(navHrefQueryStrings));
            @__w.Write("\" class=\"");
            @__w.Write(HttpUtility.HtmlEncode(LS.General.getSubclass("Network")));
            @__w.Write("\">Network</a></td>\n                            </tr>\n                        <" +
                    "/table>\n                    </td>\n                </tr>\n                ");
            
                    break;
                case "disk":

            @__w.Write("\n                <tr>\n                    <td align=\"left\" valign=\"top\">\n    " +
                    "                    <table border=\"0\" cellpadding=\"1\" cellspacing=\"2" +
                    "\">\n                            <tr>\n                                <td>\n" +
                    "                                    <img src=\"");
            @__w.Write(HttpUtility.HtmlEncode(LS.General.PathPrefix()));
            @__w.Write("images/physicalharddisks.png\" width=\"16\" height=\"16\" hspace=\"2\" align=\"absbo" +
                    "ttom\" /><a href=\"");
            @__w.Write(HttpUtility.HtmlEncode(location));
            @__w.Write("&amp;cfgname=PhysicalHardDisks&amp;subdet=PhysicalHardDisks&amp;long=0");
            @__w.Write(HttpUtility.HtmlEncode(navHrefQueryStrings));
            @__w.Write("\" class=\"");
            @__w.Write(HttpUtility.HtmlEncode(LS.General.getSubclass("PhysicalHardDisks")));
            @__w.Write("\">Harddisk</a></td>\n                                <td>\n                     " +
                    "               <img src=\"");
            @__w.Write(HttpUtility.HtmlEncode(LS.General.PathPrefix()));
            @__w.Write("images/diskpartition.png\" width=\"16\" height=\"16\" hspace=\"2\" align=\"absbottom" +
                    "\" /><a href=\"");
            @__w.Write(HttpUtility.HtmlEncode(location));
            @__w.Write("&amp;cfgname=Diskpartition&amp;subdet=Diskpartition&amp;long=0");
            @__w.Write(HttpUtility.HtmlEncode(navHrefQueryStrings));
            @__w.Write("\" class=\"");
            @__w.Write(HttpUtility.HtmlEncode(LS.General.getSubclass("Diskpartition")));
            @__w.Write("\">Partitions</a></td>\n                                <td>\n                     " +
                    "               <img src=\"");
            @__w.Write(HttpUtility.HtmlEncode(LS.General.PathPrefix()));
            @__w.Write("images/drives.png\" width=\"16\" height=\"16\" hspace=\"2\" align=\"absbottom\" /><a " +
                    "href=\"");
            @__w.Write(HttpUtility.HtmlEncode(location));
            @__w.Write("&amp;cfgname=Volumes&amp;subdet=Volumes");
            @__w.Write(HttpUtility.HtmlEncode(navHrefQueryStrings));
            @__w.Write("\" class=\"");
            @__w.Write(HttpUtility.HtmlEncode(LS.General.getSubclass("Volumes")));
            @__w.Write("\">Volumes</a></td>\n                                <td>\n                     " +
                    "               <img src=\"");
            @__w.Write(HttpUtility.HtmlEncode(LS.General.PathPrefix()));
            @__w.Write("images/drives.png\" width=\"16\" height=\"16\" hspace=\"2\" align=\"absbottom\" /><a " +
                    "href=\"");
            @__w.Write(HttpUtility.HtmlEncode(location));
            @__w.Write("&amp;cfgname=VolumeGroups&amp;subdet=VolumeGroups&amp;long=0");
            @__w.Write(HttpUtility.HtmlEncode(navHrefQueryStrings));
            @__w.Write("\" class=\"");
            @__w.Write(HttpUtility.HtmlEncode(LS.General.getSubclass("VolumeGroups")));
            @__w.Write("\">Volume groups</a></td>\n                                <td>\n                 " +
                    "                   <img src=\"");
            @__w.Write(HttpUtility.HtmlEncode(LS.General.PathPrefix()));
            @__w.Write("images/drives.png\" width=\"16\" height=\"16\" hspace=\"2\" align=\"absbottom\" /><a" +
                    " href=\"");
            @__w.Write(HttpUtility.HtmlEncode(location));
            @__w.Write("&amp;cfgname=PhysicalVolumes&amp;subdet=PhysicalVolumes&amp;long=0");
            @__w.Write(HttpUtility.HtmlEncode(navHrefQueryStrings));
            @__w.Write("\" class=\"");
            @__w.Write(HttpUtility.HtmlEncode(LS.General.getSubclass("PhysicalVolumes")));
            @__w.Write("\">Physical volumes</a></td>\n                                <td>\n                  " +
                    "                  <img src=\"");
            @__w.Write(HttpUtility.HtmlEncode(LS.General.PathPrefix()));
            @__w.Write("images/drives.png\" width=\"16\" height=\"16\" hspace=\"2\" align=\"absbottom\" /><a" +
                    " href=\"");
            @__w.Write(HttpUtility.HtmlEncode(location));
            @__w.Write("&amp;cfgname=LogicalVolumes&amp;subdet=LogicalVolumes&amp;long=0");
            @__w.Write(HttpUtility.HtmlEncode(navHrefQueryStrings));
            @__w.Write("\" class=\"");
            @__w.Write(HttpUtility.HtmlEncode(LS.General.getSubclass("LogicalVolumes")));
            @__w.Write("\">Logical volumes</a></td>\n                                <td>\n                 " +
                    "                   <img src=\"");
            @__w.Write(HttpUtility.HtmlEncode(LS.General.PathPrefix()));
            @__w.Write("images/ide.png\" width=\"16\" height=\"16\" hspace=\"2\" align=\"absbottom\" /><a hr" +
                    "ef=\"");
            @__w.Write(HttpUtility.HtmlEncode(location));
            @__w.Write("&amp;cfgname=Cdrom&amp;subdet=Cdrom&amp;long=0");
            @__w.Write(HttpUtility.HtmlEncode(navHrefQueryStrings));
            @__w.Write("\" class=\"");
            @__w.Write(HttpUtility.HtmlEncode(LS.General.getSubclass("Cdrom")));
            @__w.Write("\">CDrom</a></td>\n                            </tr>\n\n                       " +
                    " </table>\n                    </td>\n                </tr>\n                ");
            
                    break;
                case "scannedinfo":

            @__w.Write("\n                <tr>\n                    <td align=\"left\" valign=\"top\">\n    " +
                    "                    <table border=\"0\" cellpadding=\"1\" cellspacing=\"2" +
                    "\">\n                            <tr>\n                                <td>\n" +
                    "                                    <img src=\"");
            @__w.Write(HttpUtility.HtmlEncode(LS.General.PathPrefix()));
            @__w.Write("images/file.png\" width=\"16\" height=\"16\" hspace=\"2\" align=\"absbottom\" alt=\"\"" +
                    " />\n                                    <a href=\"");
            @__w.Write(HttpUtility.HtmlEncode(location));
            @__w.Write("&amp;cfgname=LinuxFiles&amp;subdet=FileInfo&amp;long=1");
            @__w.Write(HttpUtility.HtmlEncode(navHrefQueryStrings));
            @__w.Write("\" class=\"");
            @__w.Write(HttpUtility.HtmlEncode(LS.General.getSubclass("FileInfo")));
            @__w.Write("\">File and directory info</a>\n                                </td>\n             " +
                    "               </tr>\n                        </table>\n                    " +
                    "</td>\n                </tr>\n                ");
            
                    break;
                case "userinfo":

            @__w.Write("\n                <tr>\n                    <td align=\"left\" valign=\"top\">\n    " +
                    "                    <table border=\"0\" cellpadding=\"1\" cellspacing=\"2" +
                    "\">\n                            <tr>\n                                <td>" +
                    "\n                                    <img src=\"");
            @__w.Write(HttpUtility.HtmlEncode(LS.General.PathPrefix()));
            @__w.Write("images/logoninfo.png\" width=\"16\" height=\"16\" hspace=\"2\" align=\"absbottom\" /" +
                    "><a href=\"");
            @__w.Write(HttpUtility.HtmlEncode(location));
            // All four user links share cfgname LinuxUsersAndGroups, so they share one scan-time
            // summary while subdet picks the query and the icon.
            @__w.Write("&amp;cfgname=LinuxUsersAndGroups&amp;subdet=LinuxUserLogons");
            @__w.Write(HttpUtility.HtmlEncode(navHrefQueryStrings));
            @__w.Write("\" class=\"");
            @__w.Write(HttpUtility.HtmlEncode(LS.General.getSubclass("LinuxUserLogons")));
            @__w.Write("\">Last Logon</a><td>\n                                        <td>\n          " +
                    "                                  <img src=\"");
            @__w.Write(HttpUtility.HtmlEncode(LS.General.PathPrefix()));
            @__w.Write("images/user.png\" width=\"16\" height=\"16\" hspace=\"2\" align=\"absbottom\" /><a h" +
                    "ref=\"");
            @__w.Write(HttpUtility.HtmlEncode(location));
            @__w.Write("&amp;cfgname=LinuxUsersAndGroups&amp;subdet=LinuxUsers");
            @__w.Write(HttpUtility.HtmlEncode(navHrefQueryStrings));
            @__w.Write("\" class=\"");
            @__w.Write(HttpUtility.HtmlEncode(LS.General.getSubclass("LinuxUsers")));
            @__w.Write("\">Users</a><td>\n                                                <td>\n      " +
                    "                                              <img src=\"");
            @__w.Write(HttpUtility.HtmlEncode(LS.General.PathPrefix()));
            @__w.Write("images/groups.png\" width=\"16\" height=\"16\" hspace=\"2\" align=\"absbottom\" /><a" +
                    " href=\"");
            @__w.Write(HttpUtility.HtmlEncode(location));
            @__w.Write("&amp;cfgname=LinuxUsersAndGroups&amp;subdet=LinuxGroups");
            @__w.Write(HttpUtility.HtmlEncode(navHrefQueryStrings));
            @__w.Write("\" class=\"");
            @__w.Write(HttpUtility.HtmlEncode(LS.General.getSubclass("LinuxGroups")));
            @__w.Write("\">Groups</a></td>\n                                                <td>\n       " +
                    "                                             <img src=\"");
            @__w.Write(HttpUtility.HtmlEncode(LS.General.PathPrefix()));
            @__w.Write("images/users.png\" width=\"16\" height=\"16\" hspace=\"2\" align=\"absbottom\" /><a " +
                    "href=\"");
            @__w.Write(HttpUtility.HtmlEncode(location));
            @__w.Write("&amp;cfgname=LinuxUsersAndGroups&amp;subdet=LinuxUsersInGroups");
            @__w.Write(HttpUtility.HtmlEncode(navHrefQueryStrings));
            @__w.Write("\" class=\"");
            @__w.Write(HttpUtility.HtmlEncode(LS.General.getSubclass("LinuxUsersInGroups")));
            @__w.Write("\">Users In groups</a></td>\n                            </tr>\n                " +
                    "        </table>\n                    </td>\n                </tr>\n          " +
                    "      ");
            
                    break;
            }

            // Closes the outer menu row whichever case ran, including the fall-through when
            // MainDet matched no case.
            @__w.Write("\n        </tr>\n        ");
            
    // The summary needs both the cfgname request value and at least one returned row, and it reads
    // only row 0.
    if (scantime != null && scantime.Rows.Count > 0)
    {
            @__w.Write("\n        <tr>\n            <td class=\"mhead\">\n                <table width=\"" +
                    "100%\" border=\"0\" cellspacing=\"0\" cellpadding=\"0\">\n                    <tr>" +
                    "\n                        <td>Last scan at ");
            // Lasttime is cast straight to DateTime and formatted with the current user's own date
            // format.
            @__w.Write(((DateTime)scantime.Rows[0]["Lasttime"]).ToString(LS.User.Current().DateTimeFormat));
            @__w.Write(" took \n                                ");
            
                    // Scantime is shown with two decimals, so 3.14159 appears as "3.14". If the
                    // value cannot be converted to double, for example a database null, the catch
                    // writes a non-breaking space in its place.
                    try
                    {
            @__w.Write(Convert.ToDouble(scantime.Rows[0]["Scantime"]).ToString("N2"));
            @__w.Write("\n                            ");
                    }
                    catch
                    {
            @__w.Write("\n                                    &nbsp;\n                                ");
                    }

            @__w.Write(" \n                                seconds, \n                                ");
            
        // A Mode of 0 replaces the wait-time text with the disabled notice. Any other mode shows
        // Waitdays as written.
        if ((int)scantime.Rows[0]["Mode"] == 0)
        {
            @__w.Write("<span class=\"rred\">item is disabled from scanning.</span>\n                  " +
                    "          ");
        }
        else
        {
            @__w.Write("\n                                    waittime is ");
            @__w.Write(scantime.Rows[0]["Waitdays"]);
            @__w.Write(" days.\n                                ");
        }

            @__w.Write("<br />\n                        </td>\n                    </tr>\n          " +
                    "      </table>\n            </td>\n        </tr>\n        ");
    }

    // These checks read maindet from the raw request, case-insensitively, and not from MainDet.
    // For the host section without feature access, a feature notice replaces the records even
    // though they were already queried.
    if (string.Equals(Request["maindet"], "xenserver", StringComparison.InvariantCultureIgnoreCase) &&
        !((assetmaster)this.Master).license.HasAccessToFeatures())
    {
            @__w.Write("\n        <tr>\n            <td>\n                ");
           // The feature id is passed to FeatureError.aspx, which renders the notice inside this
           // response.
           Server.Execute(LS.General.PathPrefix() + "FeatureError.aspx?assetpage=1&feature=" + 7);
            @__w.Write("\n            </td>\n        </tr>\n        ");
    }
    else if (string.Equals(Request["maindet"], "azure", StringComparison.InvariantCultureIgnoreCase) &&
        !((assetmaster)this.Master).license.HasAccessToFeatures())
    {
            @__w.Write("\n        <tr>\n            <td>\n                ");
           Server.Execute(LS.General.PathPrefix() + "FeatureError.aspx?assetpage=1&feature=" + 22);
            @__w.Write("\n            </td>\n        </tr>\n        ");
    }
    else if (!string.Equals(Request["maindet"], "azure", StringComparison.InvariantCultureIgnoreCase))
    {
        // An empty result, or one that became empty through the memory filter, drops to the "no
        // information" branch at the end.
        if (myDatatable.Rows.Count > 0)
        {
            // A long value of exactly "1" gives one header block plus field rows per record. Any
            // other value, including none, gives the column grid.
            if (Request["long"] == "1")
            {
                // Numbers the records from 1, so a multi-record result shows each record's
                // position next to its title.
                int counter2 = 0;

            @__w.Write("\n        <tr>\n            <td>\n                <table width=\"100" +
                    "%\" border=\"0\" cellpadding=\"2\" cellspacing=\"0\">\n                    ");
            
                    foreach (DataRow myrow in myDatatable.Rows)
                    {
                        counter2++;

            @__w.Write("\n                    <tr>\n                        ");
            
                            // Only the border-top style differs: a request carrying maindet gets
                            // the top border on each record header, and one without it does not.
                            if (Request["maindet"] != null)
                            {
            @__w.Write("\n                        <td colspan=\"4\" class=\"mhead lijntje\" style=\"border-" +
                    "top: 1px solid #CCCCCC; height: 19px\">\n                            ");
                            }
                            else
                            {
            @__w.Write("\n                            <td colspan=\"4\" class=\"mhead lijntje\" style=\"heigh" +
                    "t: 19px\">\n                                ");
                            }
                            // The header icon file comes from the raw subdet. Two values are
                            // renamed to existing image names, "system" to "systemproduct" and
                            // "fileinfo" to "file", compared case-insensitively.
                            string subDetImage = Request["subdet"];

                            if (subDetImage.ToLower() == "system")
                            {
                                subDetImage = "systemproduct";
                            }

                            if (subDetImage.ToLower() == "fileinfo")
                            {
                                subDetImage = "file";
                            }

            @__w.Write("\n\n\n\n                                <img src=\"");
            @__w.Write(HttpUtility.HtmlEncode(LS.General.PathPrefix()));
            @__w.Write("images/");
            @__w.Write(HttpUtility.HtmlEncode(subDetImage));
            @__w.Write(".png\" align=\"absbottom\" alt=\"\" />\n                                &nbsp;\n  " +
                    "                              ");
            // The configured page title wins over the raw subdet. The record number follows only
            // when there is more than one record, for example "Bios 2".
            @__w.Write(HttpUtility.HtmlEncode(PageSettings != null && PageSettings.Title != null ? PageSettings.Title : Request["subdet"]));
            @__w.Write(" ");
                                if (myDatatable.Rows.Count > 1)
                                { 
            @__w.Write(HttpUtility.HtmlEncode(counter2)); 
                                }

            @__w.Write("</td>\n                    </tr>\n                    <tr>\n                     " +
                    "   ");
            
                            // Restarts striping for each record, so every record's first shown
                            // field is unstriped and the second carries class "ne".
                            counter = 1;
                            foreach (DataColumn mycolumn in myDatatable.Columns)
                            {
                                HardwareFieldSettings fieldSettings = null;
                                // Field settings are matched to columns case-insensitively, so a
                                // setting named "size" applies to a "Size" column.
                                if (PageSettings != null && PageSettings.FieldSettings != null)
                                {
                                    fieldSettings = PageSettings.FieldSettings.Find(x => x.Field.ToLowerInvariant() == mycolumn.Caption.ToLowerInvariant());
                                }

                                // A "notscanned" column is never shown in the detail view,
                                // whatever its value.
                                if (LS.Strings.LCase(mycolumn.Caption) != "notscanned")
                                {

            @__w.Write("\n                    </tr>\n                    ");
            
                        // Empty values are skipped entirely, so a record shows only the fields
                        // that hold data. A skipped field does not advance counter, so striping
                        // stays even across the shown rows.
                        if (myrow[mycolumn.Caption].ToString() != "")
                        {
                            heading = LS.Strings.LCase(mycolumn.Caption);
                            // Inside this switch, continue moves on to the next column of the
                            // enclosing foreach. Timestamp-like columns and "applied" are always
                            // hidden, while the asset tag and version are hidden only when they
                            // hold their placeholder values.
                            switch (heading)
                            {
                                case "lastseen":
                                    continue;
                                case "last scanned":
                                    continue;
                                case "last changed":
                                    continue;
                                case "lastchanged":
                                    continue;
                                case "last seen":
                                    continue;
                                case "lastscanned":
                                    continue;
                                case "applied":
                                    continue;
                                case "smbiosassettag":
                                    if (myrow[mycolumn.Caption].ToString() == "No Asset Tag")
                                    { 
                                        continue; 
                                    }
                                    break;
                                case "version":
                                    if (myrow[mycolumn.Caption].ToString() == "N/A")
                                    { 
                                        continue; 
                                    }
                                    break;
                            }
                        
            @__w.Write("\n                    <tr ");
            
                   // counter counts only the shown fields of this record, so even positions get
                   // class "ne" and the shades alternate regardless of hidden columns.
                   if (counter % 2 == 0)
                       { 
            @__w.Write("class=\"ne\" ");
                       }

            @__w.Write(">\n                        <td align=\"right\" valign=\"top\" class=\"stippel\" width" +
                    "=\"24\" style=\"white-space: nowrap\">&nbsp;&nbsp;&nbsp;</td>\n                 " +
                    "       <td align=\"right\" valign=\"top\" class=\"stippel\" style=\"white-space: no" +
                    "wrap\"><b>");
            // The label uses the field setting's alternate name when one exists, and the column
            // caption otherwise.
            @__w.Write(HttpUtility.HtmlEncode(fieldSettings != null && fieldSettings.AlternateName != null ? fieldSettings.AlternateName : mycolumn.Caption));
            @__w.Write(":&nbsp;</b></td>\n                        <td valign=\"top\" class=\"stippel\" st" +
                    "yle=\"white-space: nowrap\">\n                            ");
            
       // Value formatting depends on the column name and on the request's subdet. Any column not
       // named here, and any case whose parse or subdet test fails, falls back to the plain value.
       switch (mycolumn.Caption.ToLowerInvariant())
        {
            case "size":
            case "memoryoverhead":
                float sizeTxt = 0;
                // Only host and file-info records treat size and memory overhead as numbers. The
                // invariant culture keeps the decimal point stable for the converter whatever the
                // server culture.
                if ((base.Request["subdet"].ToLower() == "host" || 
                    base.Request["subdet"].ToLower() == "fileinfo") &&
                    float.TryParse(myrow[mycolumn.Caption].ToString(), out sizeTxt))
                {
            @__w.Write(HttpUtility.HtmlEncode(LS.General.ConvertSizeToHumanReadableFormat(sizeTxt.ToString(CultureInfo.InvariantCulture), true)));
            @__w.Write("\n                            ");
                }
                else
                {
            @__w.Write(HttpUtility.HtmlEncode(HttpUtility.HtmlEncode(myrow[mycolumn.Caption])));
            @__w.Write("\n                            ");
                }
                break;
            case "ismaster":
            case "enabled":
                bool msMas = false;
                // For host records a parseable boolean becomes "yes" or "no". Values that
                // bool.TryParse rejects, such as "1", are shown as stored.
                if (base.Request["subdet"].ToLower() == "host" && bool.TryParse(myrow[mycolumn.Caption].ToString(), out msMas))
                {
            @__w.Write(HttpUtility.HtmlEncode(msMas ? "yes" : "no"));
            @__w.Write("\n                            ");
                }
                else
                {
            @__w.Write(HttpUtility.HtmlEncode(HttpUtility.HtmlEncode(myrow[mycolumn.Caption])));
            @__w.Write("\n                            ");
                }
            break;
            default:
            @__w.Write(HttpUtility.HtmlEncode(HttpUtility.HtmlEncode(myrow[mycolumn.Caption])));
            @__w.Write("\n                            ");
            break;
        }

            @__w.Write("\n                                                    \n                        </td>\n                        <td va" +
                    "lign=\"top\" class=\"stippel\" width=\"100%\">&nbsp;</td>\n                    </t" +
                    "r>\n                    ");
            
                            // Advanced only after a field is written, which keeps the even-row
                            // striping tied to visible fields.
                            counter++;
                        } 
                                }
                            }
                    } 

            @__w.Write("\n                </table>\n            </td>\n        </tr>\n        ");
            
                }
                else
                {
                    // Set once for the whole grid, so striping runs across records: the first data
                    // row is unstriped, the second striped, and so on.
                    counter = 1;

            @__w.Write("\n        <tr>\n            <td>");
            @__w.Write("\n                <table width=\"100%\" border=\"0\" cellpadding=\"2\" cellspacing" +
                    "=\"0\" style=\"border-top: 1px solid #CCCCCC;\">\n                    <tr>\n     " +
                    "                   <td width=\"10\" class=\"tblcell\">&nbsp;</td>\n             " +
                    "           ");
            
                            // For these three extra-info SubDet values in the host section, the
                            // "key" column is left out of both the header and the data cells.
                            // Matching is done on the lowercased subdet, so "ExtraInfo_9" matches
                            // "extrainfo_9".
                            List<string> citrixHostExtraInfoIds = new List<string>
                            {
                                "extrainfo_2",
                                "extrainfo_9",
                                "extrainfo_10",
                            };

                            foreach (DataColumn mycolumn in myDatatable.Columns)
                            {
                                HardwareFieldSettings fieldSettings = null;
                                // Only PageSettings is checked for null here, and FieldSettings is
                                // then searched by the same case-insensitive caption match as in
                                // the detail view.
                                if (PageSettings != null)
                                {
                                    fieldSettings = PageSettings.FieldSettings.Find(x => x.Field.ToLowerInvariant() == mycolumn.Caption.ToLowerInvariant());
                                }

                                // The key-column test is repeated word for word in the cell loop.
                                // Both must change together, or header cells and data cells fall
                                // out of line.
                                if (!(mycolumn.Caption.ToLower() == "key" && Request["maindet"].ToLower() == "xenserver"
                                    && citrixHostExtraInfoIds.Contains(Request["subdet"].ToLower())))
                                {
                                    // heading is set before the skip switch, so it ends as the
                                    // caption of the last column not excluded by the key test,
                                    // even when that column is itself hidden.
                                    heading = mycolumn.Caption;

                                    // Hidden columns here are the timestamp-like names and "icon".
                                    // Unlike the detail view, "applied" stays visible, because the
                                    // patches grid formats it as a date.
                                    switch (mycolumn.Caption.ToLower())
                                    {
                                        case "lastseen":
                                            continue;
                                        case "last scanned":
                                            continue;
                                        case "last changed":
                                            continue;
                                        case "lastchanged":
                                            continue;
                                        case "last seen":
                                            continue;
                                        case "lastscanned":
                                            continue;
                                        case "icon":
                                            continue;
                                        default:
                                            // The column's own Caption is rewritten to "MTU", so
                                            // every later read of mycolumn.Caption for this table
                                            // sees the uppercased text.
                                            if (mycolumn.Caption.ToLowerInvariant() == "mtu")
                                            {
                                                mycolumn.Caption = mycolumn.Caption.ToUpperInvariant();
                                            }
                                        
            @__w.Write("\n                        <td valign=\"middle\" class=\"tblcell\" style=\"white-spac" +
                    "e: nowrap\">");
            @__w.Write(HttpUtility.HtmlEncode(fieldSettings != null && fieldSettings.AlternateName != null ? fieldSettings.AlternateName : mycolumn.Caption));
            @__w.Write("\n                            ");
            
                        // The help icon appears only when a tooltip is configured. The tooltip
                        // text is written into the rel attribute after a leading "1".
                        if (fieldSettings != null && fieldSettings.Tooltip != null)
                        {
            @__w.Write("\n                            <img align=\"absmiddle\" class=\"infoImageBalloon\" s" +
                    "tyle=\"cursor: help;\" src=\"");
            @__w.Write(LS.General.PathPrefix());
            @__w.Write("images/unknown16.png\" width=\"16\" height=\"16\" rel=\"1");
            @__w.Write(HttpUtility.HtmlEncode(fieldSettings.Tooltip));
            @__w.Write("\" />\n                            ");
                        }

            @__w.Write("\n                        </td>\n                        ");
            
                            break;
                    }
                }
            } 
            @__w.Write("\n                    </tr>\n\n                    ");
            
                // One grid row per record. The heading test is the same for every row, since
                // heading holds a single caption from the header pass.
                foreach (DataRow myrow in myDatatable.Rows)
                {
                    if (LS.Strings.LCase(heading) != "notscanned")
                    {

            @__w.Write("\n                    <tr ");
            
                       if (counter % 2 == 0)
                           {
            @__w.Write("class=\"ne\" ");
                           }

            @__w.Write(">\n                        <td width=\"16\" valign=\"top\" class=\"stippel\">\n     " +
                    "                       ");
            
                    // Row icon priority: a non-null Icon column value first, then the icon of the
                    // extra-info type, then the raw subdet with ".png".
                    if (myrow.Table.Columns.Contains("Icon") && myrow["Icon"] != DBNull.Value)
                        {
            @__w.Write("\n                            <img src=\"");
            @__w.Write(HttpUtility.HtmlEncode(LS.General.PathPrefix()));
            @__w.Write("images/");
            @__w.Write(HttpUtility.HtmlEncode(myrow["Icon"]));
            @__w.Write("\" width=\"16\" height=\"16\" />\n                            ");
                        }
                        else if (hostExtraInfoTypeIconName != null)
                        {
            @__w.Write("\n                            <img src=\"");
            @__w.Write(HttpUtility.HtmlEncode(LS.General.PathPrefix()));
            @__w.Write("images/");
            @__w.Write(HttpUtility.HtmlEncode(hostExtraInfoTypeIconName));
            @__w.Write("\" width=\"16\" height=\"16\" />\n                            ");
                        }
                        else
                        {
            @__w.Write("\n                            <img src=\"");
            @__w.Write(HttpUtility.HtmlEncode(LS.General.PathPrefix()));
            @__w.Write("images/");
            @__w.Write(HttpUtility.HtmlEncode(Request["subdet"]));
            @__w.Write(".png\" width=\"16\" height=\"16\" />\n                            ");
                        }

        // Counts the cells actually written in this row, so the first visible cell can be styled
        // apart even when earlier columns were skipped.
        int cellCount = 0;
            @__w.Write("\n                        </td>\n                        ");
            
                        foreach (DataColumn mycolumn in myDatatable.Columns)
                        {
                            if (!(mycolumn.Caption.ToLower() == "key" && Request["maindet"].ToLower() == "xenserver"
                                    && citrixHostExtraInfoIds.Contains(Request["subdet"].ToLower())))
                            {
                                // This skip list must match the header's list, so that each
                                // written cell sits under its header.
                                switch (mycolumn.Caption.ToLower())
                                {
                                    case "lastseen":
                                        continue;
                                    case "last scanned":
                                        continue;
                                    case "last changed":
                                        continue;
                                    case "lastchanged":
                                        continue;
                                    case "last seen":
                                        continue;
                                    case "lastscanned":
                                        continue;
                                    case "icon":
                                        continue;
                                    default:
                                                cellCount++;
                        
            @__w.Write("\n                        <td valign=\"top\"\n                            ");
            
                                 // The first visible cell gets the "stippel" class, right-aligned
                                 // for a "family" column. Later cells get "lef" for size columns
                                 // and left-aligned "cll" for the rest.
                                 if (cellCount != 1)
                                {
                                    if (mycolumn.Caption.ToLower() == "size")
                                    {
            @__w.Write("class=\"lef\"\n                            ");
                                    }
                                    else
                                    {
            @__w.Write("class=\"cll\"\n                            align=\"left\" ");
                                   }
                            }
                            else
                            {
                                if (mycolumn.Caption.ToLower() == "family")
                                {
            @__w.Write("class=\"stippel\"\n                            align=\"right\" ");
                                   }
                                else
                                {
            @__w.Write("class=\"stippel\"\n                            ");
                                   }
                            }
                        
            @__w.Write("\n                            style=\"max-width: 200px\">\n                      " +
                    "      ");
            
                                // The cell text is read as a string first, and the parse attempts
                                // below work on that text.
                                string cellValueToShow = myrow[mycolumn.Caption].ToString();
                                float parsedSize = 0;
                                // The && operators bind tighter than ||, so this holds for
                                // partition size, used and available values, or for a patch size,
                                // and in both cases only when the text parses as a float.
                                if ((base.Request["subdet"].ToLower() == "diskpartition" &&
                                         ((mycolumn.Caption.ToLower() == "size" || mycolumn.Caption.ToLower() == "used" || mycolumn.Caption.ToLower() == "available") &&
                                          float.TryParse(cellValueToShow, out parsedSize)) ||
                                     (base.Request["subdet"].ToLower() == "patches" && mycolumn.Caption.ToLower() == "size") && float.TryParse(cellValueToShow, out parsedSize))
                                    )
                                {
            // These values are multiplied by 1024 before formatting, so a stored 2048 reaches the
            // converter as 2097152.
            @__w.Write(HttpUtility.HtmlEncode(LS.General.ConvertSizeToHumanReadableFormat((parsedSize * 1024).ToString(CultureInfo.InvariantCulture), true)));
            @__w.Write("\n                            ");
                }
                                else if (base.Request["subdet"].ToLower() == "physicalharddisks" && mycolumn.Caption.ToLower() == "size" && float.TryParse(cellValueToShow, out parsedSize))
                                {
            @__w.Write(HttpUtility.HtmlEncode(LS.General.ConvertSizeToHumanReadableFormat(parsedSize.ToString(CultureInfo.InvariantCulture), true)));
            @__w.Write("\n                            ");
                }
                                else if (base.Request["subdet"].ToLower() == "patches" && mycolumn.Caption.ToLower() == "applied")
                                {
            @__w.Write(HttpUtility.HtmlEncode(((DateTime)myrow[mycolumn.Caption]).ToString(LS.User.Current().DateTimeFormat)));
            @__w.Write("\n\n                            ");
                }
                                else
                                {
            @__w.Write(HttpUtility.HtmlEncode(cellValueToShow));
            @__w.Write("\n                            ");
                }
                            
            @__w.Write(" \n                        </td>\n                        ");
            
                            break;
                    }
                }
            }
            @__w.Write("\n                    </tr>\n                    ");
            
                        counter++;
                    } 
                }

            @__w.Write("\n                </table>\n            </td>\n        </tr>\n        ");
            
                }
            }
            else
            {
            @__w.Write("\n        <tr>\n            <td>\n                <br />\n                ");
            
                 // The subdet is compared case-sensitively here. For categories other than
                 // Diskpartition and Network, a set dmidecodeerror flag replaces "No information
                 // found" with a red hint linking to an external help page.
                 if (Request["subdet"] != "Diskpartition" && Request["subdet"] != "Network" && hasDmidecodeError != false)
                {
            @__w.Write("\n                         &nbsp; &nbsp;<img src=\"");
            @__w.Write(HttpUtility.HtmlEncode(LS.General.PathPrefix()));
            @__w.Write("images/hand.png\" width=\"16\" height=\"16\" align=\"absbottom\"><a style=\"color: " +
                    "red\" href=\"https://support.example/dmidecode-error-during-linux-scanning" +
                    "\" target=\"_blank\"> More infor" +
                    "mation about this asset is available if you install dmidecode. </a>\n           " +
                    "     ");
                }
                else
                {
            @__w.Write("\n                        &nbsp;No information found<br />\n                <b" +
                    "r />\n                ");
                }

            @__w.Write("\n            </td>\n        </tr>\n        ");
            }
        }

            // Closes the outer table opened before the menu. Every path through the method ends
            // here.
            @__w.Write("\n    </table>\n");
        }
        
        [global::System.Diagnostics.DebuggerNonUserCode()]
        private void @__BuildControlTree(hardwarelinux_aspx @__ctrl) {
            // The page title is empty, the master page is asset.master and view state is off. The
            // page is rebuilt from the query string on each request, so nothing is carried through
            // postbacks.
            @__ctrl.Title = "";
            @__ctrl.MasterPageFile = "~/asset.master";
            @__ctrl.EnableViewState = false;
            // Culture is set up before the content templates are added, so later formatting in
            // this request uses it.
            this.InitializeCulture();
            // Each content template is bound to a placeholder name in the master page. These two
            // names must match that master's placeholders for the content to appear.
            this.AddContentTemplate("assethead", new global::System.Web.UI.CompiledTemplateBuilder(this.@__BuildControlContent1));
            this.AddContentTemplate("assetdetail", new global::System.Web.UI.CompiledTemplateBuilder(this.@__BuildControlContent2));
            global::System.Web.UI.IParserAccessor @__parser = ((global::System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(new global::System.Web.UI.LiteralControl("\n"));
            @__parser.AddParsedSubObject(new global::System.Web.UI.LiteralControl("\n"));
        }
        
        [global::System.Diagnostics.DebuggerNonUserCode()]
        protected override void FrameworkInitialize() {
            // The base setup runs first. The control tree and the master page binding follow, and
            // then the file dependencies are added.
            base.FrameworkInitialize();
            this.@__BuildControlTree(this);
            this.AddWrappedFileDependencies(hardwarelinux_aspx.@__fileDependencies);
            // Turns on request validation at this point, so the checks apply when Request values
            // are read later during rendering.
            this.Request.ValidateInput();
        }
        
        [global::System.Diagnostics.DebuggerNonUserCode()]
        public override int GetTypeHashCode() {
            // Returns a fixed value that identifies this page type to the runtime.
            return -621372307;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCode()]
        public override void ProcessRequest(global::System.Web.HttpContext context) {
            // Passes the request to the base Page pipeline, which runs initialisation, the control
            // tree build and rendering.
            base.ProcessRequest(context);
        }
    }
}
