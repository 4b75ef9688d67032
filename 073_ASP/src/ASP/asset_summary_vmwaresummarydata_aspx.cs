/*
 * Renders an HTML fragment that summarises VMware data for one asset: guest network adapters,
 * guest snapshots, vCenter network interfaces grouped by network type, guests, datacenters, ESXi
 * clusters, ESXi hosts, datastore clusters, datastores and a closing key/value summary table. The
 * constructor builds the page's file-dependency list once into static fields. FrameworkInitialize
 * attaches that list and installs __Render__control1 as the render delegate, so all output comes
 * from that one method writing straight to the HtmlTextWriter. Every section reads base-class
 * members (DsGuestNetwork, DsGuestSnapshot, DsVmwareNetwork, the Vmware* collections and objects,
 * and Type), which must be filled before rendering starts. The counter i is shared by the
 * interface sections, the guest table and the datastore table, so it carries row-striping state
 * from one section into the next.
 */
namespace ASP {
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.IO;
    using System.Linq;
    using System.Web;
    using System.Web.Security;
    using System.Web.SessionState;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;
    using System.Web.UI.WebControls.WebParts;
    using System.Xml.Linq;
    using System.Data.SqlClient;
    using System.Security.Cryptography;
    using System.Configuration.Assemblies;
    using System.Diagnostics;
    using System.Diagnostics.CodeAnalysis;
    using System.Net.Mail;
    using System.Resources;
    using System.Runtime.CompilerServices;
    using System.Security;
    using System.Security.Cryptography.X509Certificates;
    using System.Security.Policy;
    using System.Security.Principal;
    using System.Timers;
    using System.Web.DynamicData;
    using System.Web.Routing;
    using LS;
    using LS.WS;
    using System.Xml.XPath;
    using System.Reflection.Emit;
    using System.Web.Caching;
    using System.Web.Hosting;
    using System.Web.Profile;
    using System.Web.UI.WebControls.Expressions;
    using LS.Wizards;
    using System.Web.UI.Adapters;
    
    
    /// <summary>
    /// Page handler for ~/Asset/Summary/VmwareSummaryData.aspx, built on
    /// Asset_Summary_VmwareSummaryData. IRequiresSessionState gives each request read-write session
    /// access, and IHttpHandler lets ASP.NET call ProcessRequest on an instance directly.
    /// </summary>
    public class asset_summary_vmwaresummarydata_aspx : global::Asset_Summary_VmwareSummaryData, System.Web.SessionState.IRequiresSessionState, System.Web.IHttpHandler {
        
        /// <summary>
        /// Becomes true once the first constructed instance has filled __fileDependencies, and
        /// later constructors then skip that work. Both this flag and the list are static, so one
        /// copy serves every instance in the application domain.
        /// </summary>
        private static bool __initialized;
        
        /// <summary>
        /// Wrapped dependency list built from the markup file and its code file.
        /// FrameworkInitialize passes it to AddWrappedFileDependencies on every request, so the
        /// framework tracks both files for this page.
        /// </summary>
        private static object __fileDependencies;
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public asset_summary_vmwaresummarydata_aspx() {
            // Set on every construction, not only the first, because the virtual path is
            // per-instance state. The dependency list below, by contrast, is shared and built
            // once.
            base.AppRelativeVirtualPath = "~/Asset/Summary/VmwareSummaryData.aspx";
            // The list depends only on the two fixed paths below, so building it once and reusing
            // it gives every instance the same value.
            if ((global::ASP.asset_summary_vmwaresummarydata_aspx.__initialized == false)) {
                string[] dependencies;
                // Two entries: the .aspx markup and its .cs code file, both given as app-relative
                // paths.
                dependencies = new string [2];
                dependencies[0] = "~/Asset/Summary/VmwareSummaryData.aspx";
                dependencies[1] = "~/Asset/Summary/VmwareSummaryData.aspx.cs";
                // GetWrappedFileDependencies turns the plain path array into the form that
                // AddWrappedFileDependencies expects later in FrameworkInitialize.
                global::ASP.asset_summary_vmwaresummarydata_aspx.__fileDependencies = this.GetWrappedFileDependencies(dependencies);
                // The flag is set only after the field has been assigned, so a later constructor
                // that sees true always finds the list in place.
                global::ASP.asset_summary_vmwaresummarydata_aspx.__initialized = true;
            }
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void __BuildControlTree(global::ASP.asset_summary_vmwaresummarydata_aspx __ctrl) {
            // With view state off, the page saves no state for postbacks. Nothing that
            // __Render__control1 writes reads view state.
            __ctrl.EnableViewState = false;
            // Runs before any output is produced, so whatever culture InitializeCulture sets is
            // already in effect when the render method formats numbers and dates.
            this.InitializeCulture();
            // From here on, rendering the page runs __Render__control1 with the page's writer; the
            // page itself is passed as parameterContainer.
            __ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.__Render__control1));
        }
        
        /// <summary>
        /// Writes the whole fragment in a fixed section order. Each section is a table with a
        /// header row and one row per item, and the method ends with the vmwareSummaryTemp summary
        /// table. Most text values go through HttpUtility.HtmlEncode, and names placed in report
        /// query strings go through UrlEncode. Dates use LS.User.Current().DateTimeFormat, or
        /// DateFormat for the BIOS date, so a current user must be resolvable during rendering. The
        /// loop counters j, k, l and m are declared once and reused by several sections.
        /// </summary>
        private void __Render__control1(System.Web.UI.HtmlTextWriter __w, System.Web.UI.Control parameterContainer) {
            bool boolean;
            // boolean stays true and is the value each adapter's IsConnected flag is compared
            // with.
            boolean = true;
            int i;
            // i starts at 0. Only the interface sections, the guest table and the datastore table
            // change it, and they use it to pick row shading.
            i = 0;
            int j;
            int k;
            int l;
            System.Func<System.Data.DataRow, bool> predicate;
            int m;
            bool nullable;
            System.Nullable<bool> nullable0;
            // The guest network table appears when there is at least one adapter, or whenever Type
            // is 70, in which case it can show only the column headers. For example, Count 0 with
            // Type 70 gives a header-only table, and Count 0 with Type 18 gives nothing.
            if (((this.DsGuestNetwork.Count > 0) || (this.Type == 70))) {
                __w.Write("\n    <table width=\"100%\" border=\"0\" cellpadding=\"0\" cellspacing=\"0\">\n      <tr>\n          <td width=\"50%\" valign=\"middle\" class=\"compmenu\" style=\"border-bottom:1px solid #CCCCCC;border-top:1px solid #CCCCCC;white-space: nowrap;\"><strong><img src=\"");
                __w.Write(LS.General.PathPrefix());
                __w.Write("images/CitrixVirtualInterface_2_16.png\" alt=\"\" width=\"16\" height=\"16\" hspace=\"1\" align=\"absbottom\" />VMware Guest Networks</strong></td>\n      </tr>\n      <tr>\n          <td valign=\"top\"><table width=\"100%\" border=\"0\" cellpadding=\"2\" cellspacing=\"0\">\n              <thead>\n              <tr class=\"sml\">\n                  <td valign=\"middle\" class=\"tblcell\" width=\"16\"></td>\n                  <td valign=\"middle\" class=\"tblcell\"></td>\n                  <td valign=\"middle\" class=\"tblcell\">Name</td>\n                  <td valign=\"middle\" class=\"tblcell\">MAC</td>\n                  <td valign=\"middle\" class=\"tblcell\"style=\"white-space: nowrap;\">IP Address</td> \n                  <td valign=\"middle\" class=\"tblcell\"style=\"white-space: nowrap;\">Domain Name</td>\n                  <td valign=\"middle\" class=\"tblcell\">DNS</td> \n                  <td valign=\"middle\" class=\"tblcell\">Mask</td>\n                  <td valign=\"middle\" class=\"tblcell\"style=\"white-space: nowrap;\">IPv6 Address</td>\n                  <td valign=\"middle\" class=\"tblcell\"style=\"white-space: nowrap;\">IPv4 DHCP Enabled</td>\n                  <td valign=\"middle\" class=\"tblcell\"style=\"white-space: nowrap;\">IPv6 DHCP Enabled</td>\n                  <td valign=\"middle\" class=\"tblcell\" width=\"100%\">&nbsp;</td>\n              </tr>\n              </thead>\n              ");
                j = 0;
                // j walks DsGuestNetwork by index. This table has no striping: every row uses the
                // same cell classes.
                for (; (j < this.DsGuestNetwork.Count); j = (j + 1)) {
                    __w.Write("\n                  <tr>\n                      <td width=\"20\" align=\"center\" class=\"stippel\">\n                            ");
                    nullable = this.DsGuestNetwork[j].IsConnected;
                    // Only a value equal to true shows the ok icon titled Connected. Anything else
                    // shows the neutral icon titled Not connected.
                    if ((nullable == boolean)) {
                        __w.Write("\n                                <img src=\"");
                        __w.Write(LS.General.PathPrefix());
                        __w.Write("images/ok.png\" alt=\"\" width=\"10\" height=\"10\" title=\"Connected\"/>\n                                ");
                    }
                    else {
                        __w.Write("\n                                <img src=\"");
                        __w.Write(LS.General.PathPrefix());
                        __w.Write("images/neutral.png\" alt=\"\" width=\"10\" height=\"10\" title=\"Not connected\"/>\n                                ");
                    }
                    __w.Write("\n                      </td>\n                      <td width=\"20\" align=\"center\" class=\"stippel\"><img src=\"");
                    __w.Write(LS.General.PathPrefix());
                    __w.Write("images/CitrixVirtualInterface16.png\" alt=\"\" width=\"16\" height=\"16\" /></td>\n                      <td class=\"lef\" style=\"white-space: nowrap\">");
                    // Each text column is HTML-encoded, so a name or address containing characters
                    // such as < or & appears literally instead of being read as markup.
                    __w.Write(System.Web.HttpUtility.HtmlEncode(this.DsGuestNetwork[j].Name));
                    __w.Write("</td> \n                      <td class=\"lef\" style=\"white-space: nowrap\">");
                    __w.Write(System.Web.HttpUtility.HtmlEncode(this.DsGuestNetwork[j].Mac));
                    __w.Write("</td> \n                      <td class=\"lef\" style=\"white-space: nowrap\">");
                    __w.Write(System.Web.HttpUtility.HtmlEncode(this.DsGuestNetwork[j].IpAddress));
                    __w.Write("</td> \n                      <td class=\"lef\" style=\"white-space: nowrap\">");
                    __w.Write(System.Web.HttpUtility.HtmlEncode(this.DsGuestNetwork[j].DomainName));
                    __w.Write("</td> \n                      <td class=\"lef\" style=\"white-space: nowrap\">");
                    // DnsAddresses and Ipv6Addresses are written as single strings. Any separators
                    // inside them pass through unchanged apart from HTML encoding.
                    __w.Write(System.Web.HttpUtility.HtmlEncode(this.DsGuestNetwork[j].DnsAddresses));
                    __w.Write("</td> \n                      <td class=\"lef\" style=\"white-space: nowrap\">");
                    __w.Write(System.Web.HttpUtility.HtmlEncode(this.DsGuestNetwork[j].SubnetMask));
                    __w.Write("</td> \n                      <td class=\"lef\" style=\"white-space: nowrap\">");
                    __w.Write(System.Web.HttpUtility.HtmlEncode(this.DsGuestNetwork[j].Ipv6Addresses));
                    __w.Write("</td> \n                      <td class=\"lef\" style=\"white-space: nowrap\">");
                    System.Web.UI.HtmlTextWriter writer;
                    writer = __w;
                    nullable0 = this.DsGuestNetwork[j].Ipv4DhcpEnabled;
                    // A missing IPv4 DHCP flag shows as no, the same as false: null gives "no",
                    // false gives "no", true gives "yes". The ESXi cluster table further down
                    // instead leaves the cell empty for a missing flag.
                    writer.Write(System.Web.HttpUtility.HtmlEncode(((nullable0.HasValue ? nullable0.GetValueOrDefault() : false) ? "yes" : "no")));
                    __w.Write("</td>\n                      <td class=\"lef\" style=\"white-space: nowrap\">");
                    System.Web.UI.HtmlTextWriter writer0;
                    writer0 = __w;
                    System.Nullable<bool> nullableBoolean;
                    nullableBoolean = this.DsGuestNetwork[j].Ipv6DhcpEnabled;
                    // The IPv6 DHCP flag follows the same rule, with null shown as "no".
                    writer0.Write(System.Web.HttpUtility.HtmlEncode(((nullableBoolean.HasValue ? nullableBoolean.GetValueOrDefault() : false) ? "yes" : "no")));
                    __w.Write("</td>\n                      <td class=\"lef\" style=\"white-space: nowrap\">&nbsp;</td>\n                  </tr>\n              ");
                }
                // Closes the inner and outer tables and adds a line break before the next section.
                __w.Write("\n          </table></td>\n      </tr>\n  </table>\n  <br />    \n");
            }
            // The snapshot table follows the same rule as the network table: it appears for any
            // snapshot, and also for Type 70 when there are none.
            if (((this.DsGuestSnapshot.Count > 0) || (this.Type == 70))) {
                __w.Write("\n    <table width=\"100%\" border=\"0\" cellpadding=\"0\" cellspacing=\"0\">\n      <tr>\n          <td width=\"50%\" valign=\"middle\" class=\"compmenu\" style=\"border-bottom:1px solid #CCCCCC;border-top:1px solid #CCCCCC;white-space: nowrap;\"><strong><img src=\"");
                __w.Write(LS.General.PathPrefix());
                __w.Write("images/camera.png\" alt=\"\" width=\"16\" height=\"16\" hspace=\"1\" align=\"absbottom\" />VMware Guest Snapshots</strong></td>\n      </tr>\n      <tr>\n          <td valign=\"top\"><table width=\"100%\" border=\"0\" cellpadding=\"2\" cellspacing=\"0\">\n              <thead>\n              <tr class=\"sml\">\n                  <td valign=\"middle\" class=\"tblcell\"></td>\n                  <td valign=\"middle\" class=\"tblcell\">Name</td>\n                  <td valign=\"middle\" class=\"tblcell\">Created</td>\n                  <td valign=\"middle\" class=\"tblcell\" width=\"100%\">&nbsp;</td>\n              </tr>\n              </thead>\n              ");
                k = 0;
                // k walks DsGuestSnapshot by index. These rows are not striped either.
                for (; (k < this.DsGuestSnapshot.Count); k = (k + 1)) {
                    __w.Write("\n                  <tr>\n                      <td width=\"20\" align=\"center\" class=\"stippel\"><img src=\"");
                    __w.Write(LS.General.PathPrefix());
                    __w.Write("images/slide.png\" alt=\"\" width=\"16\" height=\"16\" /></td>\n                      <td class=\"lef\" style=\"white-space: nowrap\">");
                    __w.Write(System.Web.HttpUtility.HtmlEncode(this.DsGuestSnapshot[k].Name));
                    __w.Write("</td> \n                      <td class=\"lef\" style=\"white-space: nowrap\">");
                    // CreateTime is formatted with the current user's date-time format string, and
                    // LS.User.Current() is called again for each row.
                    __w.Write(System.Web.HttpUtility.HtmlEncode(this.DsGuestSnapshot[k].CreateTime.ToString(LS.User.Current().DateTimeFormat)));
                    __w.Write("</td> \n                      <td class=\"lef\" style=\"white-space: nowrap\">&nbsp;</td>\n                  </tr>\n              ");
                }
                __w.Write("\n          </table></td>\n      </tr>\n  </table>\n  <br />\n");
            }
            LS.Enums.VCenterNetworkType[] vcenterNetworkTypeArr;
            // Enum.GetValues returns every defined VCenterNetworkType sorted by underlying value.
            // The interface sections therefore appear in enum order, whatever the row order in
            // DsVmwareNetwork.
            vcenterNetworkTypeArr = ((LS.Enums.VCenterNetworkType[])(System.Enum.GetValues(typeof(LS.Enums.VCenterNetworkType))));
            int vCenterType;
            // One pass per network type. Each pass can emit one section with its own heading and
            // header row.
            for (vCenterType = 0; (vCenterType < vcenterNetworkTypeArr.Length); vCenterType = (vCenterType + 1)) {
                // Resetting predicate to null on each pass makes the check below build a new
                // lambda that captures this pass's networkType. Keeping the previous lambda would
                // keep testing the earlier type.
                predicate = null;
                {
                    LS.Enums.VCenterNetworkType networkType;
                    networkType = vcenterNetworkTypeArr[vCenterType];
                    System.Data.EnumerableRowCollection<System.Data.DataRow> enumerableRowCollection;
                    // AsEnumerable exposes the DataTable rows to LINQ. NetworkType must hold int
                    // values, because Field<int> casts the column to int.
                    enumerableRowCollection = System.Data.DataTableExtensions.AsEnumerable(this.DsVmwareNetwork);
                    if ((predicate == null)) {
                        // A row matches when its NetworkType equals this pass's type, or when Type
                        // is 69. The second clause needs Type to be 18 or 69 but not 18, which
                        // leaves only 69. For example, with Type 69 every type matches as soon as
                        // the table has any row; with Type 18 a row must carry exactly this
                        // NetworkType.
                        predicate = ((x) 
                                    => ((System.Data.DataRowExtensions.Field<int>(x, "NetworkType") == ((int)(networkType)))
                                     || (((this.Type == 18) || (this.Type == 69)) && (this.Type != 18))));
                    }
                    // Any stops at the first matching row. If DsVmwareNetwork has no rows, no
                    // interface section is written for any type.
                    if (System.Linq.Enumerable.Any<DataRow>(enumerableRowCollection, predicate)) {
                        __w.Write(" \t\t\n\t\t<table width=\"100%\" border=\"0\" cellpadding=\"0\" cellspacing=\"0\">\n\t\t\t<tr>\n\t\t\t\t<td width=\"50%\" valign=\"middle\" class=\"compmenu\" style=\"border-bottom:1px solid #CCCCCC;border-top:1px solid #CCCCCC;\"><strong><img src=\"");
                        __w.Write(LS.General.PathPrefix());
                        __w.Write("images/");
                        // The heading icon file name comes from GetHeadIcon, and the heading text
                        // from the type's description in lower case. If the description were
                        // "Virtual", the heading would read "VMware virtual interfaces".
                        __w.Write(System.Web.HttpUtility.HtmlEncode(LS.Enums.vCenterNetworkTypeMethods.GetHeadIcon(networkType)));
                        __w.Write("\" alt=\"\" width=\"16\" height=\"16\" hspace=\"1\" align=\"absbottom\" /> VMware ");
                        __w.Write(System.Web.HttpUtility.HtmlEncode(LS.Extensions.EnumExtension.GetDescription<LS.Enums.VCenterNetworkType>(networkType).ToLower()));
                        __w.Write(" interfaces</strong></td>\n\t\t\t</tr>\n\t\t\t<tr>\n\t\t\t\t<td valign=\"top\" >\n\t\t\t\t\t<table width=\"100%\" border=\"0\" cellpadding=\"2\" cellspacing=\"0\">\n\t\t\t\t\t\t<tr class=\"sml\">\n\t\t\t\t\t\t\t<td valign=\"middle\" class=\"tblcell\">&nbsp;</td>\n\t\t\t\t\t\t\t<td valign=\"middle\" class=\"tblcell\">Name</td>\n\t\t\t\t\t\t\t<td valign=\"middle\" class=\"tblcell\" style=\"white-space: nowrap\">IP Address</td>\n\t\t\t\t\t\t\t<td valign=\"middle\" class=\"tblcell\" style=\"white-space: nowrap\">Subnet</td>\n\t\t\t\t\t\t\t<td valign=\"middle\" class=\"tblcell\" style=\"white-space: nowrap\">MAC</td>\n\t\t\t\t\t\t\t<td valign=\"middle\" class=\"tblcell\" style=\"white-space: nowrap\">Connection</td>\n\t\t\t\t\t\t\t<td valign=\"middle\" class=\"tblcell\" style=\"white-space: nowrap\">IPv6 Address</td>\n\t\t\t\t\t\t\t<td valign=\"middle\" class=\"tblcell\" style=\"white-space: nowrap\">Speed</td>\n\t\t\t\t\t\t\t<td valign=\"middle\" class=\"tblcell\" style=\"white-space: nowrap\">Mtu</td>\n\t\t\t\t\t\t\t<td valign=\"middle\" class=\"tblcell\" style=\"white-space: nowrap\">Last Seen</td>\n\t\t\t\t\t\t\t<td valign=\"middle\" class=\"tblcell\" style=\"white-space: nowrap\">Last Changed</td>\n\t\t\t\t\t\t\t<td valign=\"middle\" class=\"tblcell\" width=\"100%\">&nbsp;</td>\n\t\t\t\t\t\t</tr>\n\t\t\t\t\t\t");
                        // i restarts at 1 in every section that is written and grows by one per
                        // data row. After the loop it holds 1 plus the row count of the last
                        // section written, or stays 0 if no section was written.
                        i = 1;
                        // Data rows are listed only for types whose lower-cased description is
                        // exactly "virtual" or "physical". Any other type gets its heading and
                        // column row but an empty body.
                        if (((LS.Extensions.EnumExtension.GetDescription<LS.Enums.VCenterNetworkType>(networkType).ToLower() == "virtual") 
                                    || (LS.Extensions.EnumExtension.GetDescription<LS.Enums.VCenterNetworkType>(networkType).ToLower() == "physical"))) {
                            l = 0;
                            // Scans every row in the table, not only rows of this type. The index
                            // l and its neighbour l - 1 are therefore positions in the whole
                            // table.
                            for (; (l < this.DsVmwareNetwork.Rows.Count); l = (l + 1)) {
                                // The row filter is an exact type match. The Type 69 widening in
                                // the predicate decides only whether a section appears, not which
                                // rows it lists.
                                if ((((int)(this.DsVmwareNetwork.Rows[l]["NetworkType"])) == ((int)(networkType)))) {
                                    if (((l <= 0)
                                        || ((((this.DsVmwareNetwork.Rows[l]["LastSeen"].ToString() != "")
                                            && (this.DsVmwareNetwork.Rows[l]["name"].ToString() == this.DsVmwareNetwork.Rows[(l - 1)]["name"].ToString()))
                                            && (this.DsVmwareNetwork.Rows[l]["ipaddress"].ToString() == this.DsVmwareNetwork.Rows[(l - 1)]["ipaddress"].ToString()))
                                            == false))) {
                                        __w.Write("\n\t\t\t\t\t\t\t\t<tr ");
                                        // Shading follows the table index l rather than the count
                                        // of visible rows. Skipped rows and rows of other types
                                        // can therefore leave two adjacent visible rows with the
                                        // same shade.
                                        if (((l % 2) 
                                                    == 0)) {
                                            __w.Write("class=\"ne\" ");
                                        }
                                        __w.Write(">\n\t\t\t\t\t\t\t\t\t<td class=\"lef\" ><img src=\"");
                                        __w.Write(LS.General.PathPrefix());
                                        __w.Write("images/");
                                        // The row icon comes from the row's own NetworkType cast
                                        // back to the enum, which here always equals networkType
                                        // because of the filter above.
                                        __w.Write(LS.Enums.vCenterNetworkTypeMethods.GetIcon(((LS.Enums.VCenterNetworkType)(this.DsVmwareNetwork.Rows[l]["NetworkType"]))));
                                        __w.Write("\" alt=\"\" width=\"16\" height=\"16\" /></td>\n\t\t\t\t\t\t\t\t\t<td class=\"lef\" style=\"white-space: nowrap\">");
                                        // Name, ipaddress, subnet and mac are encoded straight
                                        // from the DataRow column objects.
                                        __w.Write(System.Web.HttpUtility.HtmlEncode(this.DsVmwareNetwork.Rows[l]["name"]));
                                        __w.Write("</td>\n\t\t\t\t\t\t\t\t\t<td class=\"lef\" style=\"white-space: nowrap\">");
                                        __w.Write(System.Web.HttpUtility.HtmlEncode(this.DsVmwareNetwork.Rows[l]["ipaddress"]));
                                        __w.Write("</td>\n\t\t\t\t\t\t\t\t\t<td class=\"lef\" style=\"white-space: nowrap\">");
                                        __w.Write(System.Web.HttpUtility.HtmlEncode(this.DsVmwareNetwork.Rows[l]["subnet"]));
                                        __w.Write("</td>\n\t\t\t\t\t\t\t\t\t<td class=\"lef\" style=\"white-space: nowrap\">");
                                        __w.Write(System.Web.HttpUtility.HtmlEncode(this.DsVmwareNetwork.Rows[l]["mac"]));
                                        __w.Write("</td>\n\t\t\t\t\t\t\t\t\t<td class=\"lef\" style=\"white-space: nowrap\">\n\t\t\t\t\t\t\t\t\t\t");
                                        // The connection cell is filled only when the row has both
                                        // a switch asset id and an IP address; otherwise it stays
                                        // empty.
                                        if (((this.DsVmwareNetwork.Rows[l]["switchassetid"].ToString() != "")
                                                    && (this.DsVmwareNetwork.Rows[l]["ipaddress"].ToString() != ""))) {
                                            __w.Write("\n\t\t\t\t\t\t\t\t\t\t\t\t<img src=\"");
                                            __w.Write(LS.General.PathPrefix());
                                            __w.Write("images/switch16.png\" width=\"16\" height=\"16\" align=\"absbottom\" /> \n\t\t\t\t\t\t\t\t\t\t\t\t<a class=\"popup\" rel=\"");
                                            // The switch asset id feeds both the popup rel
                                            // attribute and the assetid query parameter of the
                                            // asset.aspx link. The switch name is the link text.
                                            __w.Write(System.Web.HttpUtility.HtmlEncode(this.DsVmwareNetwork.Rows[l]["switchassetid"]));
                                            __w.Write("\" href=\"");
                                            __w.Write(LS.General.PathPrefix());
                                            __w.Write("asset.aspx?assetid=");
                                            __w.Write(System.Web.HttpUtility.HtmlEncode(this.DsVmwareNetwork.Rows[l]["switchassetid"]));
                                            __w.Write("\">");
                                            __w.Write(System.Web.HttpUtility.HtmlEncode(this.DsVmwareNetwork.Rows[l]["switchassetname"]));
                                            __w.Write("</a> \n\t\t\t\t\t\t\t\t\t\t\t\t<img src=\"");
                                            __w.Write(LS.General.PathPrefix());
                                            __w.Write("images/ethernet-connected.png\" height=\"12\" align=\"textbottom\" />\n\t\t\t\t\t\t\t\t\t\n\t\t\t\t\t\t\t\t\t\t\t\t");
                                            // When IfDescription is empty and Portname is set, the
                                            // cell shows "port <Portname>". Otherwise it shows
                                            // "<ifIndex> | <IfDescription>" plus an optional
                                            // "(ifName - ifAlias)". Example: ifIndex 3,
                                            // IfDescription "Gi0/3", ifName "Gi3" and no alias
                                            // give "3 | Gi0/3 (Gi3)". If both IfDescription and
                                            // Portname are empty, the second form is still used.
                                            if ((System.String.IsNullOrEmpty(this.DsVmwareNetwork.Rows[l]["IfDescription"].ToString()) 
                                                         && (System.String.IsNullOrEmpty(this.DsVmwareNetwork.Rows[l]["Portname"].ToString()) == false))) {
                                                __w.Write("\n\t\t\t\t\t\t\t\t\t\t\t\t\t\tport ");
                                                __w.Write(System.Web.HttpUtility.HtmlEncode(this.DsVmwareNetwork.Rows[l]["Portname"]));
                                                __w.Write("\n\t\t\t\t\t\t\t\t\t\t\t\t\t");
                                            }
                                            else {
                                                __w.Write(System.Web.HttpUtility.HtmlEncode(this.DsVmwareNetwork.Rows[l]["ifIndex"]));
                                                __w.Write(" | ");
                                                __w.Write(System.Web.HttpUtility.HtmlEncode(this.DsVmwareNetwork.Rows[l]["IfDescription"]));
                                                __w.Write(" ");
                                                // The bracket part is written only when ifName is
                                                // non-empty. An alias without a name is not shown.
                                                if ((System.String.IsNullOrEmpty(this.DsVmwareNetwork.Rows[l]["ifName"].ToString()) == false)) {
                                                    __w.Write("(");
                                                    __w.Write(System.Web.HttpUtility.HtmlEncode(this.DsVmwareNetwork.Rows[l]["ifName"]));
                                                    // The alias is appended inside the brackets after "
                                                    // - " only when it is non-empty.
                                                    if ((System.String.IsNullOrEmpty(this.DsVmwareNetwork.Rows[l]["ifAlias"].ToString()) == false)) {
                                                        __w.Write(" - ");
                                                        __w.Write(System.Web.HttpUtility.HtmlEncode(this.DsVmwareNetwork.Rows[l]["ifAlias"]));
                                                    }
                                                    __w.Write(")");
                                                }
                                            }
                                        }
                                        __w.Write("\n\t\t\t\t\t\t\t\t\t</td>\n\t\t\t\t\t\t\t\t\t<td class=\"lef\" style=\"white-space: nowrap\">");
                                        // IPv6Addresses, Speed and Mtu are written as their column
                                        // objects, encoded. Speed and Mtu are right-aligned and
                                        // carry no unit text.
                                        __w.Write(System.Web.HttpUtility.HtmlEncode(this.DsVmwareNetwork.Rows[l]["IPv6Addresses"]));
                                        __w.Write("</td>\n\t\t\t\t\t\t\t\t\t<td class=\"lef\" style=\"white-space: nowrap\" align=\"right\">");
                                        __w.Write(System.Web.HttpUtility.HtmlEncode(this.DsVmwareNetwork.Rows[l]["Speed"]));
                                        __w.Write("</td>\n\t\t\t\t\t\t\t\t\t<td class=\"lef\" style=\"white-space: nowrap\" align=\"right\">");
                                        __w.Write(System.Web.HttpUtility.HtmlEncode(this.DsVmwareNetwork.Rows[l]["Mtu"]));
                                        __w.Write("</td>\n\t\t\t\t\t\t\t\t\t<td class=\"lef\" style=\"white-space: nowrap;\">\n\t\t\t\t\t\t\t\t\t\t");
                                        // LastSeen is written only when its text form is
                                        // non-empty, which excludes DBNull. The value is then cast
                                        // to DateTime, so any non-empty LastSeen must be stored as
                                        // a DateTime.
                                        if ((this.DsVmwareNetwork.Rows[l]["LastSeen"].ToString() != "")) {
                                            __w.Write("\n\t\t\t\t\t\t\t\t\t\t\t<span>");
                                            __w.Write(((System.DateTime)(this.DsVmwareNetwork.Rows[l]["LastSeen"])).ToString(LS.User.Current().DateTimeFormat));
                                            __w.Write("</span>\n\t\t\t\t\t\t\t\t\t\t");
                                        }
                                        __w.Write("\n\t\t\t\t\t\t\t\t\t</td>\n\t\t\t\t\t\t\t\t\t<td class=\"lef\" style=\"white-space: nowrap\">\n\t\t\t\t\t\t\t\t\t\t");
                                        // lastchanged follows the same rule: skipped when empty,
                                        // otherwise cast to DateTime and formatted with the user's
                                        // format.
                                        if ((this.DsVmwareNetwork.Rows[l]["lastchanged"].ToString() != "")) {
                                            __w.Write("\n\t\t\t\t\t\t\t\t\t\t\t<span>");
                                            __w.Write(((System.DateTime)(this.DsVmwareNetwork.Rows[l]["lastchanged"])).ToString(LS.User.Current().DateTimeFormat));
                                            __w.Write("</span>\n\t\t\t\t\t\t\t\t\t\t");
                                        }
                                        __w.Write("\n\t\t\t\t\t\t\t\t\t</td>\n\t\t\t\t\t\t\t\t\t<td class=\"lef\" style=\"white-space: nowrap\">&nbsp;</td>\n\t\t\t\t\t\t\t</tr>\n\t\t\t\t\t\t\t");
                                        // Counts only rows that were written, so skipped
                                        // duplicates leave i unchanged.
                                        i = (i + 1);
                                    }
                                }
                            }
                        }
                        // Closes the section tables. This also runs for types that listed no rows,
                        // so their sections are still closed properly.
                        __w.Write("\n\t\t\t\t\t</table>\n\t\t\t\t</td>\n\t\t\t</tr>\n\t\t</table>\n        <br />\n    ");
                    }
                }
            }
            // The guest, datacenter, ESXi cluster, ESXi host, datastore cluster and datastore
            // tables each need a non-empty list and Type 18 or 69. For any other Type, these six
            // tables are omitted even when data is present.
            if ((this.VmwareGuests.Count > 0)) {
                if (((this.Type == 18) 
                            || (this.Type == 69))) {
                    __w.Write("\n\t<table width=\"100%\" border=\"0\" cellpadding=\"0\" cellspacing=\"0\">\n\t\t<tr>\n\t\t\t<td width=\"50%\" valign=\"middle\" class=\"compmenu\" style=\"border-bottom:1px solid #CCCCCC;border-top:1px solid #CCCCCC;\"><strong><img src=\"");
                    __w.Write(LS.General.PathPrefix());
                    __w.Write("images/vmware.gif\" alt=\"\" width=\"16\" height=\"16\" hspace=\"1\" align=\"absbottom\" /></strong> <strong>VMware Guests</strong></td>\n\t\t</tr>\n\t\t<tr>\n\t\t\t<td valign=\"top\">\n\t\t\t\t<table width=\"100%\" border=\"0\" cellpadding=\"2\" cellspacing=\"0\">\n\t\t\t\t\t<thead>\n\t\t\t\t\t\t<tr class=\"sml\">\n\t\t\t\t\t\t\t<td width=\"16\" valign=\"middle\" class=\"tblcellleft\">&nbsp;</td>\n\t\t\t\t\t\t\t<td valign=\"middle\" class=\"tblcell\">Name</td>\n\t\t\t\t\t\t\t<td valign=\"middle\" class=\"tblcell\" style=\"white-space: nowrap\">Memory</td>\n\t\t\t\t\t\t\t<td valign=\"middle\" class=\"tblcell\" style=\"white-space: nowrap\">Domain</td>\n\t\t\t\t\t\t\t<td valign=\"middle\" class=\"tblcell\" style=\"white-space: nowrap\">Full Name</td>\n\t\t\t\t\t\t\t<td valign=\"middle\" class=\"tblcell\" style=\"white-space: nowrap\">Tools Running Status</td>\n\t\t\t\t\t\t\t<td valign=\"middle\" class=\"tblcell\" style=\"white-space: nowrap\">Tools Version Status</td>\n\t\t\t\t\t\t\t<td valign=\"middle\" class=\"tblcell\" style=\"white-space: nowrap\">CPU Count</td>\n\t\t\t\t\t\t\t<td valign=\"middle\" class=\"tblcell\" style=\"white-space: nowrap\">Power State</td>\n\t\t\t\t\t\t    <td valign=\"middle\" class=\"tblcell\" style=\"white-space: nowrap\">Last Seen</td>\n\t\t\t\t\t\t    <td valign=\"middle\" class=\"tblcell\" style=\"white-space: nowrap\">Last Tried</td>\n\t\t\t\t\t\t\t<td valign=\"middle\" class=\"tblcell\" style=\"white-space: nowrap\">Last Changed</td>\n\t\t\t\t\t\t\t<td valign=\"middle\" class=\"tblcell\" width=\"100%\">&nbsp;</td>\n\t\t\t\t\t\t</tr>\n\t\t\t\t\t</thead>\n\t\t \n\t\t\t\t\t");
                    foreach (LS.Models.vCenter.VirtualMachine vmwareGuest in this.VmwareGuests) {
                        // Only guests whose Show equals 1 are written. Skipped guests leave i
                        // unchanged, so shading alternates among the visible guests.
                        if ((vmwareGuest.Show == 1)) {
                            __w.Write("\n\t\t\t\t\t\t<tr ");
                            // Shading uses i as left by the interface sections. For example, if
                            // the last section ended with i = 3, the first guest row is unshaded
                            // and the next is shaded. If no interface section was written, i is 0
                            // and the first guest row is shaded.
                            if (((i % 2) 
                                        == 0)) {
                                __w.Write("class=\"ne\"");
                                __w.Write(" ");
                            }
                            __w.Write(">\n\t\t\t\t\t\t\t<td width=\"20\" align=\"center\" class=\"stippel\">\n\t\t\t\t\t\t\t\t");
                            // The match is exact and case-sensitive: "poweredOn" gives the ok icon
                            // and "poweredOff" gives the nok icon. Any other value falls to the
                            // default case, whose title is built from the lower-cased value, so
                            // IsRunning must not be null there.
                            switch (vmwareGuest.IsRunning) {
                                case "poweredOn":
                                    __w.Write("\n                            <img src=\"");
                                    __w.Write(LS.General.PathPrefix());
                                    __w.Write("images/ok.png\" alt=\"\" width=\"10\" height=\"10\" title=\"Powered On\"/>\n\t\t\t\t\t\t\t\t\t\t\t");
                                    break;
                                case "poweredOff":
                                    __w.Write("\n                            <img src=\"");
                                    __w.Write(LS.General.PathPrefix());
                                    __w.Write("images/nok.png\" alt=\"\" width=\"10\" height=\"10\" title=\"Powered Off\"/>\n\t\t\t\t\t\t\t\t\t\t\t");
                                    break;
                                default:
                                    __w.Write("\n                            <img src=\"");
                                    __w.Write(LS.General.PathPrefix());
                                    __w.Write("images/neutral.png\" alt=\"\" width=\"10\" height=\"10\" title=\"");
                                    // The default title passes the lower-cased state through
                                    // LS.Strings.UCaseFirst and then encodes it.
                                    __w.Write(System.Web.HttpUtility.HtmlEncode(LS.Strings.UCaseFirst(vmwareGuest.IsRunning.ToLower())));
                                    __w.Write("\"/>\n\t\t\t\t\t\t\t\t\t\t\t");
                                    break;
                            }
                            __w.Write("\n\t\t\t\t\t\t\t</td>\n\t\t\t\t\t\t\t<td class=\"lef\" style=\"white-space: nowrap\">\n\t\t\t\t\t\t\t\t<img src=\"");
                            __w.Write(LS.General.PathPrefix());
                            __w.Write("images/");
                            // The guest's Icon value is a file name under images/ and is
                            // HTML-encoded inside the src attribute.
                            __w.Write(System.Web.HttpUtility.HtmlEncode(vmwareGuest.Icon));
                            __w.Write("\" alt=\"\" width=\"16\" height=\"16\" align=\"absbottom\" />&nbsp;\n\t\t\t\t\t\t\t\t<a class=\"popup\" rel=\"");
                            // AssetId is used for the popup rel attribute and for the assetid
                            // query parameter of asset.aspx; the guest name is the link text.
                            __w.Write(System.Web.HttpUtility.HtmlEncode(vmwareGuest.AssetId));
                            __w.Write("\" href=\"");
                            __w.Write(LS.General.PathPrefix());
                            __w.Write("asset.aspx?assetid=");
                            __w.Write(System.Web.HttpUtility.HtmlEncode(vmwareGuest.AssetId));
                            __w.Write("\">");
                            __w.Write(System.Web.HttpUtility.HtmlEncode(vmwareGuest.Name));
                            __w.Write("</a>\n\t\t\t\t\t\t\t</td>\n\t\t\t\t\t\t\t<td align=\"right\" class=\"lef\" style=\"white-space: nowrap\">");
                            // Memory is written as it comes, followed by the literal text " MB".
                            __w.Write(System.Web.HttpUtility.HtmlEncode(vmwareGuest.Memory));
                            __w.Write(" MB</td>\n\t\t\t\t\t\t\t<td class=\"lef\" style=\"white-space: nowrap\">\n\t\t\t\t\t\t\t\t");
                            // The domain cell holds a link only when the guest's Icon is exactly
                            // "os.png"; other guests get an empty cell. The link opens the
                            // Web50getdomain report with the domain passed as @domain.
                            if ((vmwareGuest.Icon == "os.png")) {
                                __w.Write("\n\t\t\t\t\t\t\t\t\t<a href=\"");
                                __w.Write(LS.General.PathPrefix());
                                __w.Write("Report/report.aspx?det=Web50getdomain&amp;title=Computers in domain ");
                                __w.Write(System.Web.HttpUtility.UrlEncode(vmwareGuest.Domain));
                                __w.Write("&amp;@domain=");
                                __w.Write(System.Web.HttpUtility.HtmlEncode(vmwareGuest.Domain));
                                __w.Write("\">");
                                __w.Write(System.Web.HttpUtility.UrlEncode(vmwareGuest.Domain));
                                __w.Write("</a>\n\t\t\t\t\t\t\t\t");
                            }
                            __w.Write("\n\t\t\t\t\t\t\t</td>\n\t\t\t\t\t\t\t<td class=\"lef\" style=\"white-space: nowrap\">");
                            __w.Write(System.Web.HttpUtility.HtmlEncode(vmwareGuest.GuestFullName));
                            __w.Write("</td>\n\t\t\t\t\t\t\t<td class=\"lef\" style=\"white-space: nowrap\">");
                            // The tools running and version statuses are converted to strings and
                            // mapped by the LS.VmwareTools helpers before being written.
                            __w.Write(LS.VmwareTools.ToolsRunningStatus(vmwareGuest.ToolsRunningStatus.ToString()));
                            __w.Write("</td>\n\t\t\t\t\t\t\t<td class=\"lef\" style=\"white-space: nowrap\">");
                            __w.Write(LS.VmwareTools.ToolsVersionStatus(vmwareGuest.ToolsVersionStatus.ToString()));
                            __w.Write("</td>\n\t\t\t\t\t\t\t<td align=\"right\" class=\"lef\" style=\"white-space: nowrap\">");
                            __w.Write(System.Web.HttpUtility.HtmlEncode(vmwareGuest.CpuCount));
                            __w.Write("</td>\n\t\t\t\t\t\t\t<td align=\"right\" class=\"lef\" style=\"white-space: nowrap\">");
                            // The Power State column repeats the raw IsRunning value that the icon
                            // switch above used.
                            __w.Write(System.Web.HttpUtility.HtmlEncode(vmwareGuest.IsRunning));
                            __w.Write("</td>\n\t\t\t\t\t\t\t<td align=\"right\" class=\"lef\" style=\"white-space: nowrap\">");
                            // LastSeen and LastTried are nullable. A missing value gives an empty
                            // cell, and a present one is formatted with the user's date-time
                            // format.
                            __w.Write(System.Web.HttpUtility.HtmlEncode((vmwareGuest.LastSeen.HasValue ? vmwareGuest.LastSeen.Value.ToString(LS.User.Current().DateTimeFormat) : "")));
                            __w.Write("</td>\n\t\t\t\t\t\t\t<td align=\"right\" class=\"lef\" style=\"white-space: nowrap\">");
                            __w.Write(System.Web.HttpUtility.HtmlEncode((vmwareGuest.LastTried.HasValue ? vmwareGuest.LastTried.Value.ToString(LS.User.Current().DateTimeFormat) : "")));
                            __w.Write("</td>\n\t\t\t\t\t\t\t<td align=\"right\" class=\"lef\" style=\"white-space: nowrap\">");
                            System.Web.UI.HtmlTextWriter writer1;
                            writer1 = __w;
                            // LastChanged has no null check here and is always formatted with the
                            // user's date-time format.
                            writer1.Write(System.Web.HttpUtility.HtmlEncode(vmwareGuest.LastChanged.ToString(LS.User.Current().DateTimeFormat)));
                            __w.Write("</td>\n\t\t\t\t\t\t\t<td class=\"lef\" style=\"white-space: nowrap\">&nbsp;</td>\n\t\t\t\t\t\t</tr>\n\t\t \n\t\t\t\t\t\t");
                            // Counts only visible guests. The datastore table later resets i, so
                            // this value does not carry into it.
                            i = (i + 1);
                        }
                    }
                    __w.Write("\n\t\t\t\t</table>\n\t\t\t</td>\n\t\t</tr>\n\t</table>\n\t<br />\t\n");
                }
            }
            if ((this.VmwareDatacenters.Count > 0)) {
                if (((this.Type == 18) 
                            || (this.Type == 69))) {
                    __w.Write("\n\t<table width=\"100%\" border=\"0\" cellpadding=\"0\" cellspacing=\"0\">\n\t\t<tr>\n\t\t\t<td width=\"50%\" valign=\"middle\" class=\"compmenu\" style=\"border-bottom:1px solid #CCCCCC;border-top:1px solid #CCCCCC;\"><strong><img src=\"");
                    __w.Write(LS.General.PathPrefix());
                    __w.Write("images/XenServer_Pool16.png\" alt=\"\" width=\"16\" height=\"16\" hspace=\"1\" align=\"absbottom\" /></strong> <strong>Datacenters</strong></td>\n\t\t</tr>\n\t\t<tr>\n\t\t\t<td valign=\"top\">\n\n\t\t\t\t<table width=\"100%\" border=\"0\" cellpadding=\"2\" cellspacing=\"0\">\n\t\t\t\t\t<thead>\n\t\t\t\t\t\t<tr class=\"sml\">\n\t\t\t\t\t\t\t<td width=\"16\" valign=\"middle\" class=\"tblcellleft\">&nbsp;</td>\n\t\t\t\t\t\t\t<td valign=\"middle\" class=\"tblcell\">Name</td>\n\t\t\t\t\t\t\t<td valign=\"middle\" class=\"tblcell\" width=\"100%\">&nbsp;</td>\n\t\t\t\t\t\t</tr>\n\t\t\t\t\t</thead>\n\t\t\t\t\t<tbody>\n\t\t\t\t\t\t");
                    // j restarts at 0, so the first datacenter row is always shaded, whatever
                    // earlier sections wrote.
                    for (j = 0; (j < this.VmwareDatacenters.Count); j = (j + 1)) {
                        __w.Write("\n\t\t\t\t\t\t\t<tr ");
                        if (((j % 2) 
                                    == 0)) {
                            __w.Write("class=\"ne\"");
                            __w.Write(" ");
                        }
                        __w.Write(">\n\t\t\t\t\t\t\t\t<td width=\"20\" align=\"center\" class=\"stippel\"><img src=\"");
                        __w.Write(LS.General.PathPrefix());
                        __w.Write("images/XenServer_Host16.png\" alt=\"\" width=\"16\" height=\"16\" /></td>\n\t\t\t\t\t\t\t\t<td class=\"lef\" style=\"white-space: nowrap\">\n\t\t\t\t\t\t\t\t\t<a href=\"");
                        __w.Write(LS.General.PathPrefix());
                        // The report link passes the datacenter id as @datacenterid plus a title.
                        // The name is URL-encoded inside the query and HTML-encoded as link text.
                        // The datacenter links in later tables follow the same pattern.
                        __w.Write("Report/report.aspx?det=web50datacenteresxis&amp;@datacenterid=");
                        __w.Write(System.Web.HttpUtility.HtmlEncode(this.VmwareDatacenters[j].DatacenterID));
                        __w.Write("&amp;title=ESXi%20hosts%20in%20datacenter:%20");
                        __w.Write(System.Web.HttpUtility.UrlEncode(this.VmwareDatacenters[j].Name));
                        __w.Write("\">");
                        __w.Write(System.Web.HttpUtility.HtmlEncode(this.VmwareDatacenters[j].Name));
                        __w.Write("</a>\n\t\t\t\t\t\t\t\t</td>\n\t\t\t\t\t\t\t\t<td class=\"lef\" style=\"white-space: nowrap\">&nbsp;</td>\n\t\t\t\t\t\t\t</tr>\n\t\t\t\t\t\t");
                    }
                    __w.Write("\n\t\t\t\t\t</tbody>\n\t\t\t\t</table>\n\t\t\t</td>\n\t\t</tr>\n\t</table>\n\t<br />\n");
                }
            }
            if ((this.VmwareHostClusters.Count > 0)) {
                if (((this.Type == 18) 
                            || (this.Type == 69))) {
                    __w.Write("\n\t<table width=\"100%\" border=\"0\" cellpadding=\"0\" cellspacing=\"0\">\n\t\t<tr>\n\t\t\t<td width=\"50%\" valign=\"middle\" class=\"compmenu\" style=\"border-bottom:1px solid #CCCCCC;border-top:1px solid #CCCCCC;\"><strong><img src=\"");
                    __w.Write(LS.General.PathPrefix());
                    __w.Write("images/clusters_red16.png\" alt=\"\" width=\"16\" height=\"16\" hspace=\"1\" align=\"absbottom\" /></strong> <strong>ESXi clusters</strong></td>\n\t\t</tr>\n\t\t<tr>\n\t\t\t<td valign=\"top\">\n\n\t\t\t\t<table width=\"100%\" border=\"0\" cellpadding=\"2\" cellspacing=\"0\">\n\t\t\t\t\t<thead>\n\t\t\t\t\t<tr class=\"sml\">\n\t\t\t\t\t\t<td width=\"16\" valign=\"middle\" class=\"tblcellleft\">&nbsp;</td>\n\t\t\t\t\t\t<td width=\"16\" valign=\"middle\" class=\"tblcellleft\">&nbsp;</td>\n\t\t\t\t\t\t<td valign=\"middle\" class=\"tblcell\">Name</td>\n\t\t\t\t\t\t<td valign=\"middle\" class=\"tblcell\">Datacenter</td>\n\t\t\t\t\t\t<td valign=\"middle\" class=\"tblcell\"style=\"white-space: nowrap;\">Parent Folder</td>\n\t\t\t\t\t\t<td valign=\"middle\" class=\"tblcell\"style=\"white-space: nowrap;\">Total CPU</td>\n\t\t\t\t\t\t<td valign=\"middle\" class=\"tblcell\"style=\"white-space: nowrap;\">Total Memory</td>\n\t\t\t\t\t\t<td valign=\"middle\" class=\"tblcell\"style=\"white-space: nowrap;\">CPU Cores</td>\n\t\t\t\t\t\t<td valign=\"middle\" class=\"tblcell\"style=\"white-space: nowrap;\">CPU Threads</td>\n\t\t\t\t\t\t<td valign=\"middle\" class=\"tblcell\"style=\"white-space: nowrap;\">Effective CPU</td>\n\t\t\t\t\t\t<td valign=\"middle\" class=\"tblcell\"style=\"white-space: nowrap;\">Effective Memory</td>\n\t\t\t\t\t\t<td valign=\"middle\" class=\"tblcell\">Hosts</td>\n\t\t\t\t\t\t<td valign=\"middle\" class=\"tblcell\"style=\"white-space: nowrap;\">Effective Hosts</td>\n\t\t\t\t\t\t<td valign=\"middle\" class=\"tblcell\"style=\"white-space: nowrap;\">Virtual Machine Movements</td>\n\t\t\t\t\t\t<td valign=\"middle\" class=\"tblcell\"style=\"white-space: nowrap;\">Default VM Behavior</td>\n\t\t\t\t\t\t<td valign=\"middle\" class=\"tblcell\"style=\"white-space: nowrap;\">DRS Enabled</td>\n\t\t\t\t\t\t<td valign=\"middle\" class=\"tblcell\"style=\"white-space: nowrap;\">HA Enabled</td>\n\n\t\t\t\t\t\t<td valign=\"middle\" class=\"tblcell\" width=\"100%\">&nbsp;</td>\n\t\t\t\t\t</tr>\n\t\t\t\t\t</thead>\n\t\t\t\t\t<tbody>\n\t\t\t\t\t");
                    // k restarts at 0 for cluster striping, independent of the snapshot loop that
                    // used k earlier.
                    for (k = 0; (k < this.VmwareHostClusters.Count); k = (k + 1)) {
                        __w.Write("\n\t\t\t\t\t\t<tr ");
                        if (((k % 2) 
                                    == 0)) {
                            __w.Write("class=\"ne\"");
                            __w.Write(" ");
                        }
                        __w.Write(">\n\t\t\t\t\t\t\t<td class=\"stippel\" width=\"16\" align=\"center\">\n\t\t\t\t\t\t\t\t");
                        // OverallStatus is matched exactly against "green", "red" and "yellow".
                        // Any other value, including null, falls to the neutral icon titled
                        // "Status is not being monitored".
                        switch (this.VmwareHostClusters[k].OverallStatus) {
                            case "green":
                                __w.Write("\n\t\t\t\t\t\t\t\t\t\t<img src=\"");
                                __w.Write(LS.General.PathPrefix());
                                __w.Write("images/ok.png\" alt=\"\" width=\"10\" height=\"10\" title=\"No issues\"/>\n\t\t\t\t\t\t\t\t\t\t");
                                break;
                            case "red":
                                __w.Write("\n\t\t\t\t\t\t\t\t\t\t<img src=\"");
                                __w.Write(LS.General.PathPrefix());
                                __w.Write("images/nok.png\" alt=\"\" width=\"10\" height=\"10\" title=\"Problems detected\"/>\n\t\t\t\t\t\t\t\t\t\t");
                                break;
                            case "yellow":
                                __w.Write("\n\t\t\t\t\t\t\t\t\t\t<img src=\"");
                                __w.Write(LS.General.PathPrefix());
                                __w.Write("images/failpending.png\" alt=\"\" width=\"10\" height=\"10\" title=\"Problems imminent\"/>\n\t\t\t\t\t\t\t\t\t\t");
                                break;
                            default:
                                __w.Write("\n\t\t\t\t\t\t\t\t\t\t<img src=\"");
                                __w.Write(LS.General.PathPrefix());
                                __w.Write("images/neutral.png\" alt=\"\" width=\"10\" height=\"10\" title=\"Status is not being monitored\"/>\n\t\t\t\t\t\t\t\t\t\t");
                                break;
                        }
                        __w.Write("\n\t\t\t\t\t\t\t</td>\n\t\t\t\t\t\t\t<td width=\"20\" align=\"center\" class=\"stippel\"><img src=\"");
                        __w.Write(LS.General.PathPrefix());
                        __w.Write("images/cluster_red16.png\" alt=\"\" width=\"16\" height=\"16\" /></td>\n\t\t\t\t\t\t\t<td class=\"lef\" style=\"white-space: nowrap\">\n\t\t\t\t\t\t\t\t<a href=\"");
                        __w.Write(LS.General.PathPrefix());
                        // The cluster name links to the web50clusteresxis report, with the cluster
                        // id passed as @clusterid and a title built from the URL-encoded name.
                        __w.Write("Report/report.aspx?det=web50clusteresxis&amp;@clusterid=");
                        __w.Write(System.Web.HttpUtility.HtmlEncode(this.VmwareHostClusters[k].EsxiClusterID));
                        __w.Write("&amp;title=ESXi%20hosts%20in%20cluster:%20");
                        __w.Write(System.Web.HttpUtility.UrlEncode(this.VmwareHostClusters[k].Name));
                        __w.Write("\">");
                        __w.Write(System.Web.HttpUtility.HtmlEncode(this.VmwareHostClusters[k].Name));
                        __w.Write("</a>\n\t\t\t\t\t\t\t</td>\n\t\t\t\t\t\t\t<td class=\"lef\" style=\"white-space: nowrap\">\n\t\t\t\t\t\t\t\t<a href=\"");
                        __w.Write(LS.General.PathPrefix());
                        // The Datacenter column links to the same datacenter report as the
                        // datacenter table, using the cluster's own DatacenterID and
                        // DatacenterName.
                        __w.Write("Report/report.aspx?det=web50datacenteresxis&amp;@datacenterid=");
                        __w.Write(System.Web.HttpUtility.HtmlEncode(this.VmwareHostClusters[k].DatacenterID));
                        __w.Write("&amp;title=ESXi%20hosts%20in%20datacenter:%20");
                        __w.Write(System.Web.HttpUtility.UrlEncode(this.VmwareHostClusters[k].DatacenterName));
                        __w.Write("\">");
                        __w.Write(System.Web.HttpUtility.HtmlEncode(this.VmwareHostClusters[k].DatacenterName));
                        __w.Write("</a>\n\t\t\t\t\t\t\t</td>\n\t\t\t\t\t\t\t<td class=\"lef\" style=\"white-space: nowrap\">");
                        __w.Write(System.Web.HttpUtility.HtmlEncode(this.VmwareHostClusters[k].ParentFolder));
                        __w.Write("</td>\n\t\t\t\t\t\t\t<td align=\"right\" class=\"lef\" style=\"white-space: nowrap\">");
                        // TotalCpu and EffectiveCpu are written as they come, followed by the
                        // literal text " MHz".
                        __w.Write(System.Web.HttpUtility.HtmlEncode(this.VmwareHostClusters[k].TotalCpu));
                        __w.Write(" MHz</td>\n\t\t\t\t\t\t\t<td align=\"right\" class=\"lef\" style=\"white-space: nowrap\">");
                        // TotalMemory and EffectiveMemory are passed as strings to
                        // LS.General.ConvertSizeToHumanReadableFormat with true as the second
                        // argument, and the text it returns is encoded.
                        __w.Write(System.Web.HttpUtility.HtmlEncode(LS.General.ConvertSizeToHumanReadableFormat(this.VmwareHostClusters[k].TotalMemory.ToString(), true)));
                        __w.Write("</td>\n\t\t\t\t\t\t\t<td align=\"right\" class=\"lef\" style=\"white-space: nowrap\">");
                        // Core, thread, host, effective host and vMotion counts and
                        // DefaultVmBehavior are written as they come, right-aligned.
                        __w.Write(System.Web.HttpUtility.HtmlEncode(this.VmwareHostClusters[k].NumCpuCores));
                        __w.Write("</td>\n\t\t\t\t\t\t\t<td align=\"right\" class=\"lef\" style=\"white-space: nowrap\">");
                        __w.Write(System.Web.HttpUtility.HtmlEncode(this.VmwareHostClusters[k].NumCpuThreads));
                        __w.Write("</td>\n\t\t\t\t\t\t\t<td align=\"right\" class=\"lef\" style=\"white-space: nowrap\">");
                        __w.Write(System.Web.HttpUtility.HtmlEncode(this.VmwareHostClusters[k].EffectiveCpu));
                        __w.Write(" MHz</td>\n\t\t\t\t\t\t\t<td align=\"right\" class=\"lef\" style=\"white-space: nowrap\">");
                        __w.Write(System.Web.HttpUtility.HtmlEncode(LS.General.ConvertSizeToHumanReadableFormat(this.VmwareHostClusters[k].EffectiveMemory.ToString(), true)));
                        __w.Write("</td>\n\t\t\t\t\t\t\t<td align=\"right\" class=\"lef\" style=\"white-space: nowrap\">");
                        __w.Write(System.Web.HttpUtility.HtmlEncode(this.VmwareHostClusters[k].NumHosts));
                        __w.Write("</td>\n\t\t\t\t\t\t\t<td align=\"right\" class=\"lef\" style=\"white-space: nowrap\">");
                        __w.Write(System.Web.HttpUtility.HtmlEncode(this.VmwareHostClusters[k].NumEffectiveHosts));
                        __w.Write("</td>\n\t\t\t\t\t\t\t<td align=\"right\" class=\"lef\" style=\"white-space: nowrap\">");
                        __w.Write(System.Web.HttpUtility.HtmlEncode(this.VmwareHostClusters[k].NumVmotions));
                        __w.Write("</td>\n\t\t\t\t\t\t\t<td align=\"right\" class=\"lef\" style=\"white-space: nowrap\">");
                        __w.Write(System.Web.HttpUtility.HtmlEncode(this.VmwareHostClusters[k].DefaultVmBehavior));
                        __w.Write("</td>\n\t\t\t\t\t\t\t<td align=\"right\" class=\"lef\" style=\"white-space: nowrap\">");
                        // DRS and HA are three-way: true gives "yes", false gives "no", and a
                        // missing value gives an empty cell. This differs from the guest network
                        // DHCP columns, which show "no" for a missing value.
                        __w.Write(System.Web.HttpUtility.HtmlEncode((this.VmwareHostClusters[k].DrsEnabled.HasValue ? (this.VmwareHostClusters[k].DrsEnabled.Value ? "yes" : "no") : "")));
                        __w.Write("</td>\n\t\t\t\t\t\t\t<td align=\"right\" class=\"lef\" style=\"white-space: nowrap\">");
                        __w.Write(System.Web.HttpUtility.HtmlEncode((this.VmwareHostClusters[k].HaEnabled.HasValue ? (this.VmwareHostClusters[k].HaEnabled.Value ? "yes" : "no") : "")));
                        __w.Write("</td>\n\t\t\t\t\t\t\t<td class=\"lef\" style=\"white-space: nowrap\">&nbsp;</td>\n\t\t\t\t\t\t</tr>\n\t\t\t\t\t");
                    }
                    __w.Write("\n\t\t\t\t\t</tbody>\n\t\t\t\t</table>\n\t\t\t</td>\n\t\t</tr>\n    </table>\n\t<br />\n");
                }
            }
            if ((this.VmwareHosts.Count > 0)) {
                if (((this.Type == 18) 
                            || (this.Type == 69))) {
                    __w.Write("\n    <table width=\"100%\" border=\"0\" cellpadding=\"0\" cellspacing=\"0\">\n        <tr>\n            <td width=\"50%\" valign=\"middle\" class=\"compmenu\" style=\"border-bottom:1px solid #CCCCCC;border-top:1px solid #CCCCCC;\"><strong><img src=\"");
                    __w.Write(LS.General.PathPrefix());
                    __w.Write("images/vmwares16.png\" alt=\"\" width=\"16\" height=\"16\" hspace=\"1\" align=\"absbottom\" /></strong> <strong>ESXi servers</strong></td>\n        </tr>\n        <tr>\n            <td valign=\"top\">\n\n                <table width=\"100%\" border=\"0\" cellpadding=\"2\" cellspacing=\"0\">\n                    <thead>\n                    <tr class=\"sml\">\n                        <td width=\"16\" valign=\"middle\" class=\"tblcellleft\">&nbsp;</td>\n                        <td width=\"16\" valign=\"middle\" class=\"tblcellleft\">&nbsp;</td>\n                        <td valign=\"middle\" class=\"tblcell\">Name</td>\n                        <td valign=\"middle\" class=\"tblcell\">Datacenter</td>\n                        <td valign=\"middle\" class=\"tblcell\"style=\"white-space: nowrap;\">ESXi Cluster</td>\n                        <td valign=\"middle\" class=\"tblcell\">Memory</td>\n                        <td valign=\"middle\" class=\"tblcell\">Domain</td>\n                        <td valign=\"middle\" class=\"tblcell\">Version</td>\n                        <td valign=\"middle\" class=\"tblcell\"style=\"white-space: nowrap;\">CPU Cores</td>\n                        <td valign=\"middle\" class=\"tblcell\">Guests</td>\n                        <td valign=\"middle\" class=\"tblcell\">Last Seen</td>\n                        <td valign=\"middle\" class=\"tblcell\">Last Tried</td>\n                        <td valign=\"middle\" class=\"tblcell\">Last Changed</td>\n                        <td valign=\"middle\" class=\"tblcell\">Connection State</td>\n                        <td valign=\"middle\" class=\"tblcell\" width=\"100%\">&nbsp;</td>\n                    </tr>\n                    </thead>\n                    <tbody>\n                    ");
                    // l restarts at 0 for host striping. Its earlier use as the network row index
                    // has finished by now.
                    for (l = 0; (l < this.VmwareHosts.Count); l = (l + 1)) {
                        __w.Write("\n                        <tr ");
                        if (((l % 2) 
                                    == 0)) {
                            __w.Write("class=\"ne\"");
                            __w.Write(" ");
                        }
                        __w.Write(">\n                            <td class=\"stippel\" width=\"16\" align=\"center\">\n                                ");
                        // PowerState is matched exactly against "poweredOn" and "poweredOff". The
                        // default title passes the value to UCaseFirst as it is, with no
                        // lower-casing first, unlike the guest table.
                        switch (this.VmwareHosts[l].PowerState) {
                            case "poweredOn":
                                __w.Write("\n                                        <img src=\"");
                                __w.Write(LS.General.PathPrefix());
                                __w.Write("images/ok.png\" alt=\"\" width=\"10\" height=\"10\" title=\"Powered On\"/>\n                                        ");
                                break;
                            case "poweredOff":
                                __w.Write("\n                                        <img src=\"");
                                __w.Write(LS.General.PathPrefix());
                                __w.Write("images/nok.png\" alt=\"\" width=\"10\" height=\"10\" title=\"Powered Off\"/>\n                                        ");
                                break;
                            default:
                                __w.Write("\n                                        <img src=\"");
                                __w.Write(LS.General.PathPrefix());
                                __w.Write("images/neutral.png\" alt=\"\" width=\"10\" height=\"10\" title=\"");
                                __w.Write(System.Web.HttpUtility.HtmlEncode(LS.Strings.UCaseFirst(this.VmwareHosts[l].PowerState)));
                                __w.Write("\"/>\n                                        ");
                                break;
                        }
                        __w.Write("\n                            </td>\n                            <td width=\"20\" align=\"center\" class=\"stippel\"><img src=\"");
                        __w.Write(LS.General.PathPrefix());
                        __w.Write("images/");
                        // The host Icon value is a file name placed after images/ in the src
                        // attribute.
                        __w.Write(this.VmwareHosts[l].Icon);
                        __w.Write("\" alt=\"\" width=\"16\" height=\"16\" /></td>\n                            <td class=\"lef\" style=\"white-space: nowrap\">\n                                <a href=\"");
                        __w.Write(LS.General.PathPrefix());
                        // The host link uses the AssetID query parameter, and the same id goes
                        // into the popup rel attribute; the link text is the host name.
                        __w.Write("asset.aspx?AssetID=");
                        __w.Write(System.Web.HttpUtility.HtmlEncode(this.VmwareHosts[l].AssetId));
                        __w.Write("\" rel=\"");
                        __w.Write(System.Web.HttpUtility.HtmlEncode(this.VmwareHosts[l].AssetId));
                        __w.Write("\" class=\"popup\">");
                        __w.Write(System.Web.HttpUtility.HtmlEncode(this.VmwareHosts[l].Hostname));
                        __w.Write("</a>\n                            </td>\n                            <td class=\"lef\" style=\"white-space: nowrap\">\n                                <a href=\"");
                        __w.Write(LS.General.PathPrefix());
                        __w.Write("Report/report.aspx?det=web50datacenteresxis&amp;@datacenterid=");
                        // The Datacenter and ESXi Cluster columns link to the datacenter and
                        // cluster reports by the host's DatacenterId and EsxiClusterId, with the
                        // names URL-encoded in the title parameters.
                        __w.Write(System.Web.HttpUtility.HtmlEncode(this.VmwareHosts[l].DatacenterId));
                        __w.Write("&amp;title=ESXi%20hosts%20in%20datacenter:%20");
                        __w.Write(System.Web.HttpUtility.UrlEncode(this.VmwareHosts[l].DatacenterName));
                        __w.Write("\">");
                        __w.Write(System.Web.HttpUtility.HtmlEncode(this.VmwareHosts[l].DatacenterName));
                        __w.Write("</a>\n                            </td>\n                            <td class=\"lef\" style=\"white-space: nowrap\">\n                                <a href=\"");
                        __w.Write(LS.General.PathPrefix());
                        __w.Write("Report/report.aspx?det=web50clusteresxis&amp;@clusterid=");
                        __w.Write(System.Web.HttpUtility.HtmlEncode(this.VmwareHosts[l].EsxiClusterId));
                        __w.Write("&amp;title=ESXi%20hosts%20in%20cluster:%20");
                        __w.Write(System.Web.HttpUtility.UrlEncode(this.VmwareHosts[l].EsxiClusterName));
                        __w.Write("\">");
                        __w.Write(System.Web.HttpUtility.HtmlEncode(this.VmwareHosts[l].EsxiClusterName));
                        __w.Write("</a>\n                            </td>\n                            <td align=\"right\" class=\"lef\" style=\"white-space: nowrap\">");
                        // MemorySize is passed as a string through the same size converter used
                        // for cluster memory.
                        __w.Write(System.Web.HttpUtility.HtmlEncode(LS.General.ConvertSizeToHumanReadableFormat(this.VmwareHosts[l].MemorySize.ToString(), true)));
                        __w.Write("</td>\n                            <td class=\"lef\" style=\"white-space: nowrap\">");
                        __w.Write(System.Web.HttpUtility.HtmlEncode(this.VmwareHosts[l].DomainName));
                        __w.Write("</td>\n                            <td class=\"lef\" style=\"white-space: nowrap\">");
                        __w.Write(System.Web.HttpUtility.HtmlEncode(this.VmwareHosts[l].Version));
                        __w.Write("</td>\n                            <td align=\"right\" class=\"lef\" style=\"white-space: nowrap\">");
                        __w.Write(System.Web.HttpUtility.HtmlEncode(this.VmwareHosts[l].NumCpuCores));
                        __w.Write("</td>\n                            <td align=\"right\" class=\"lef\" style=\"white-space: nowrap\">");
                        __w.Write(System.Web.HttpUtility.HtmlEncode(this.VmwareHosts[l].NumGuests));
                        __w.Write("</td>\n                            <td class=\"lef\" style=\"white-space: nowrap\">");
                        // Lastseen, Lasttried and Lastchanged have no null checks and are always
                        // formatted with the user's date-time format.
                        __w.Write(System.Web.HttpUtility.HtmlEncode(this.VmwareHosts[l].Lastseen.ToString(LS.User.Current().DateTimeFormat)));
                        __w.Write("</td>\n                            <td class=\"lef\" style=\"white-space: nowrap\">");
                        __w.Write(System.Web.HttpUtility.HtmlEncode(this.VmwareHosts[l].Lasttried.ToString(LS.User.Current().DateTimeFormat)));
                        __w.Write("</td>\n                            <td class=\"lef\" style=\"white-space: nowrap\">");
                        __w.Write(System.Web.HttpUtility.HtmlEncode(this.VmwareHosts[l].Lastchanged.ToString(LS.User.Current().DateTimeFormat)));
                        __w.Write("</td>\n                            <td class=\"lef\" style=\"white-space: nowrap\">");
                        // ConnectionState is lower-cased and then passed to UCaseFirst, so it must
                        // not be null.
                        __w.Write(System.Web.HttpUtility.HtmlEncode(LS.Strings.UCaseFirst(this.VmwareHosts[l].ConnectionState.ToLower())));
                        __w.Write("</td>\n                            <td class=\"lef\" style=\"white-space: nowrap\">&nbsp;</td>\n                        </tr>\n                    ");
                    }
                    __w.Write("\n                    </tbody>\n                </table>\n            </td>\n        </tr>\n    </table>\n    <br />\n");
                }
            }
            if ((this.VmwareDatastoreClusters.Count > 0)) {
                if (((this.Type == 18) 
                            || (this.Type == 69))) {
                    __w.Write("\n    <table width=\"100%\" border=\"0\" cellpadding=\"0\" cellspacing=\"0\">\n        <tr>\n            <td width=\"50%\" valign=\"middle\" class=\"compmenu\" style=\"border-bottom:1px solid #CCCCCC;border-top:1px solid #CCCCCC;\"><strong><img src=\"");
                    __w.Write(LS.General.PathPrefix());
                    __w.Write("images/clusters16.png\" alt=\"\" width=\"16\" height=\"16\" hspace=\"1\" align=\"absbottom\" /></strong> <strong>Datastore clusters</strong></td>\n        </tr>\n        <tr>\n            <td valign=\"top\">\n\n                <table width=\"100%\" border=\"0\" cellpadding=\"2\" cellspacing=\"0\">\n                    <thead>\n                    <tr class=\"sml\">\n                        <td width=\"16\" valign=\"middle\" class=\"tblcellleft\">&nbsp;</td>\n                        <td valign=\"middle\" class=\"tblcell\">Name</td>\n                        <td valign=\"middle\" class=\"tblcell\">Datacenter</td>\n                        <td valign=\"middle\" class=\"tblcell\">Capacity</td>\n                        <td valign=\"middle\" class=\"tblcell\"style=\"white-space: nowrap;\">Free space</td>\n                        <td valign=\"middle\" class=\"tblcell\" width=\"100%\">&nbsp;</td>\n                    </tr>\n                    </thead>\n                    <tbody>\n                    ");
                    // m restarts at 0, so the first datastore cluster row is shaded.
                    for (m = 0; (m < this.VmwareDatastoreClusters.Count); m = (m + 1)) {
                        __w.Write("\n                        <tr ");
                        if (((m % 2) 
                                    == 0)) {
                            __w.Write("class=\"ne\"");
                            __w.Write(" ");
                        }
                        __w.Write(">\n                            <td width=\"20\" align=\"center\" class=\"stippel\"><img src=\"");
                        __w.Write(LS.General.PathPrefix());
                        __w.Write("images/cluster16.png\" alt=\"\" width=\"16\" height=\"16\" /></td>\n                            <td class=\"lef\" style=\"white-space: nowrap\">\n                                <a href=\"");
                        __w.Write(LS.General.PathPrefix());
                        // The cluster name links to the web50datastoreclusterdatastores report,
                        // with the id passed as @datastoreclusterid and a title built from the
                        // URL-encoded name.
                        __w.Write("Report/report.aspx?det=web50datastoreclusterdatastores&amp;@datastoreclusterid=");
                        __w.Write(System.Web.HttpUtility.HtmlEncode(this.VmwareDatastoreClusters[m].DatastoreClusterID));
                        __w.Write("&amp;title=Datastores%20in%20datastore%20cluster:%20");
                        __w.Write(System.Web.HttpUtility.UrlEncode(this.VmwareDatastoreClusters[m].Name));
                        __w.Write("\">");
                        __w.Write(System.Web.HttpUtility.HtmlEncode(this.VmwareDatastoreClusters[m].Name));
                        __w.Write("</a>\n                            </td>\n                            <td class=\"lef\" style=\"white-space: nowrap\">\n                                <a href=\"");
                        __w.Write(LS.General.PathPrefix());
                        __w.Write("Report/report.aspx?det=web50datacenteresxis&amp;@datacenterid=");
                        __w.Write(System.Web.HttpUtility.HtmlEncode(this.VmwareDatastoreClusters[m].DatacenterID));
                        __w.Write("&amp;title=ESXi%20hosts%20in%20datacenter:%20");
                        __w.Write(System.Web.HttpUtility.UrlEncode(this.VmwareDatastoreClusters[m].DatacenterName));
                        __w.Write("\">");
                        __w.Write(System.Web.HttpUtility.HtmlEncode(this.VmwareDatastoreClusters[m].DatacenterName));
                        __w.Write("</a>\n                            </td>\n                            <td align=\"right\" class=\"lef\" style=\"white-space: nowrap\">");
                        // Capacity and FreeSpace are each passed as strings to
                        // ConvertSizeToHumanReadableFormat with true.
                        __w.Write(System.Web.HttpUtility.HtmlEncode(LS.General.ConvertSizeToHumanReadableFormat(this.VmwareDatastoreClusters[m].Capacity.ToString(), true)));
                        __w.Write("</td>\n                            <td align=\"right\" class=\"lef\" style=\"white-space: nowrap\">");
                        __w.Write(System.Web.HttpUtility.HtmlEncode(LS.General.ConvertSizeToHumanReadableFormat(this.VmwareDatastoreClusters[m].FreeSpace.ToString(), true)));
                        __w.Write("</td>\n                            <td class=\"lef\" style=\"white-space: nowrap\">&nbsp;</td>\n                        </tr>\n                    ");
                    }
                    __w.Write("\n                    </tbody>\n                </table>\n            </td>\n        </tr>\n    </table>\n\t<br />\n");
                }
            }
            if ((this.VmwareDatastores.Count > 0)) {
                if (((this.Type == 18) 
                            || (this.Type == 69))) {
                    __w.Write("\n    <table width=\"100%\" border=\"0\" cellpadding=\"0\" cellspacing=\"0\">\n    <tr>\n        <td width=\"50%\" valign=\"middle\" class=\"compmenu\" style=\"border-bottom:1px solid #CCCCCC;border-top:1px solid #CCCCCC;white-space: nowrap;\"><strong><img src=\"");
                    __w.Write(LS.General.PathPrefix());
                    __w.Write("images/diskpartition.png\" alt=\"\" width=\"16\" height=\"16\" hspace=\"1\" align=\"absbottom\" /> Datastores</strong></td>\n    </tr>\n    <tr>\n        <td valign=\"top\">\n            <table width=\"100%\" border=\"0\" cellpadding=\"2\" cellspacing=\"0\">\n                <tr class=\"sml\">\n                    <td valign=\"middle\" class=\"tblcell\">&nbsp;</td>\n                    <td valign=\"middle\" class=\"tblcell\" style=\"white-space: nowrap\">Name</td>\n                    <td valign=\"middle\" class=\"tblcell\" style=\"white-space: nowrap\">Url</td>\n                    <td valign=\"middle\" class=\"tblcell\" style=\"white-space: nowrap\">Datacenter</td>\n                    <td valign=\"middle\" class=\"tblcell\" style=\"white-space: nowrap\">Datastore Cluster</td>\n                    <td valign=\"middle\" class=\"tblcell\" style=\"white-space: nowrap\">Shared With</td>\n                    <td valign=\"middle\" class=\"tblcell\" style=\"white-space: nowrap\">Space</td>\n                    <td valign=\"middle\" class=\"tblcell\" style=\"white-space: nowrap\">Free</td>\n                    <td valign=\"middle\" class=\"tblcell\" style=\"white-space: nowrap\">Type</td>\n                    <td valign=\"middle\" class=\"tblcell\" style=\"white-space: nowrap\">Uncommitted</td>\n                    <td valign=\"middle\" class=\"tblcell\" style=\"white-space: nowrap\">Accessible</td>\n                    <td valign=\"middle\" class=\"tblcell\" style=\"white-space: nowrap\">Multiple Host Access</td>\n                    <td valign=\"middle\" class=\"tblcell\" style=\"white-space: nowrap\">Maintenance Mode</td>\n                    <td valign=\"middle\" class=\"tblcell\" style=\"white-space: nowrap\">Max Physical Rdm File Size</td>\n                    <td valign=\"middle\" class=\"tblcell\" style=\"white-space: nowrap\">Max Virtual Rdm File Size</td>\n                    <td valign=\"middle\" class=\"tblcell\" style=\"white-space: nowrap\">Max File Size</td>\n                    <td valign=\"middle\" class=\"tblcell\" style=\"white-space: nowrap\">Max Virtual Disk Capacity</td>\n                    <td valign=\"middle\" class=\"tblcell\" style=\"white-space: nowrap\">Max Memory File Size</td>\n                    <td valign=\"middle\" class=\"tblcell\" style=\"white-space: nowrap\">Timestamp</td>\n                    <td valign=\"middle\" class=\"tblcell\" width=\"100%\">&nbsp;</td>\n                </tr>\n                  \n                ");
                    // i is reset to 0, so datastore striping starts shaded and ignores the count
                    // left by the guest table.
                    i = 0;
                    foreach (LS.Models.vCenter.Datastore vmwareDatastore in this.VmwareDatastores) {
                        __w.Write("\n                 \n                <tr ");
                        if (((i % 2) 
                                    == 0)) {
                            __w.Write("class=\"ne\"");
                            __w.Write(" ");
                        }
                        __w.Write(">\n                    <td class=\"lef\"><img src=\"");
                        __w.Write(LS.General.PathPrefix());
                        __w.Write("images/CitrixStorage16.png\" alt=\"\" width=\"16\" height=\"16\" /></td>\n                    <td class=\"lef\" style=\"white-space: nowrap\">");
                        __w.Write(System.Web.HttpUtility.HtmlEncode(vmwareDatastore.Name));
                        __w.Write("</td>\n                    <td class=\"lef\" style=\"white-space: nowrap\">");
                        // Url is shown as plain encoded text, not as a link.
                        __w.Write(System.Web.HttpUtility.HtmlEncode(vmwareDatastore.Url));
                        __w.Write("</td>\n                    <td class=\"lef\" style=\"white-space: nowrap\">\n                        <a href=\"");
                        __w.Write(LS.General.PathPrefix());
                        __w.Write("Report/report.aspx?det=web50datacenteresxis&amp;@datacenterid=");
                        // The datacenter link follows the same pattern as in the earlier tables.
                        __w.Write(System.Web.HttpUtility.HtmlEncode(vmwareDatastore.DatacenterId));
                        __w.Write("&amp;title=ESXi%20hosts%20in%20datacenter:%20");
                        __w.Write(System.Web.HttpUtility.UrlEncode(vmwareDatastore.DatacenterName));
                        __w.Write("\">");
                        __w.Write(System.Web.HttpUtility.HtmlEncode(vmwareDatastore.DatacenterName));
                        __w.Write("</a>\n                    </td>\n                    <td class=\"lef\" style=\"white-space: nowrap\">\n                        <a href=\"");
                        __w.Write(LS.General.PathPrefix());
                        __w.Write("Report/report.aspx?det=web50datastoreclusterdatastores&amp;@datastoreclusterid=");
                        // The datastore cluster link is written for every datastore. When the
                        // datastore has no cluster name, the anchor has no visible text.
                        __w.Write(System.Web.HttpUtility.HtmlEncode(vmwareDatastore.DatastoreClusterId));
                        __w.Write("&amp;title=Datastores%20in%20datastore%20cluster:%20");
                        __w.Write(System.Web.HttpUtility.UrlEncode(vmwareDatastore.DatastoreClusterName));
                        __w.Write("\">");
                        __w.Write(System.Web.HttpUtility.HtmlEncode(vmwareDatastore.DatastoreClusterName));
                        __w.Write("</a>\n                    </td>\n                    <td class=\"lef\" style=\"white-space: nowrap\" align=\"left\">\n                        ");
                        // k holds the number of sharing assets and l the 1-based position of the
                        // current one, so m gives a 2px bottom margin to every entry except the
                        // last. Example: three shares get margins 2, 2 and 0, and a single share
                        // gets 0. Reusing k, l and m here is possible because the loops that used
                        // them earlier have finished.
                        k = vmwareDatastore.SharedDatastoresAssetInfo.Count;
                        l = 1;
                        foreach (KeyValuePair<int,string> share in vmwareDatastore.SharedDatastoresAssetInfo) {
                            m = ((k - l) 
                                        != 0 ? 2 : 0);
                            __w.Write("\n                            <div style=\"margin-bottom: ");
                            __w.Write(System.Web.HttpUtility.HtmlEncode(m));
                            __w.Write("px;\">\n                                <a class=\"popup\" rel=\"");
                            // Each share's Key is the asset id used for the popup rel and the
                            // AssetID link parameter, and its Value is the link text.
                            __w.Write(System.Web.HttpUtility.HtmlEncode(share.Key));
                            __w.Write("\" href=\"");
                            __w.Write(LS.General.PathPrefix());
                            __w.Write("asset.aspx?AssetID=");
                            __w.Write(System.Web.HttpUtility.HtmlEncode(share.Key));
                            __w.Write("\">");
                            __w.Write(System.Web.HttpUtility.HtmlEncode(share.Value));
                            __w.Write("</a>\n                            </div>\n                        ");
                            l = (l + 1);
                        }
                        __w.Write("\n                    </td>\n                    <td class=\"lef\" style=\"white-space: nowrap\" align=\"right\">");
                        // TotalSpace and FreeSpace go through the size converter from their string
                        // forms.
                        __w.Write(System.Web.HttpUtility.HtmlEncode(LS.General.ConvertSizeToHumanReadableFormat(vmwareDatastore.TotalSpace.ToString(), true)));
                        __w.Write("</td>\n                    <td class=\"lef\" style=\"white-space: nowrap\" align=\"right\">");
                        __w.Write(System.Web.HttpUtility.HtmlEncode(LS.General.ConvertSizeToHumanReadableFormat(vmwareDatastore.FreeSpace.ToString(), true)));
                        __w.Write("</td>\n                    <td class=\"lef\" style=\"white-space: nowrap\">");
                        __w.Write(System.Web.HttpUtility.HtmlEncode(vmwareDatastore.Type));
                        __w.Write("</td>\n                    <td class=\"lef\" style=\"white-space: nowrap\" align=\"right\">");
                        System.Web.UI.HtmlTextWriter writer2;
                        writer2 = __w;
                        string uncommitted;
                        System.Nullable<long> nullableLong;
                        nullableLong = vmwareDatastore.Uncommitted;
                        // An explicit 0 is shown as "0 GB" without calling the converter. Any
                        // other value, including null, goes through
                        // ConvertSizeToHumanReadableFormat, and a Nullable<long> with no value
                        // turns into an empty string before it is passed.
                        if ((nullableLong.HasValue && (nullableLong.GetValueOrDefault() == 0))) {
                            uncommitted = "0 GB";
                        }
                        else {
                            nullableLong = vmwareDatastore.Uncommitted;
                            uncommitted = LS.General.ConvertSizeToHumanReadableFormat(nullableLong.ToString(), true);
                        }
                        writer2.Write(System.Web.HttpUtility.HtmlEncode(uncommitted));
                        __w.Write("</td>\n                    <td class=\"lef\" style=\"white-space: nowrap\">");
                        // Accessible is a plain bool shown as "yes" or "no".
                        __w.Write(System.Web.HttpUtility.HtmlEncode((vmwareDatastore.Accessible ? "yes" : "no")));
                        __w.Write("</td>\n                    <td class=\"lef\" style=\"white-space: nowrap\">");
                        System.Web.UI.HtmlTextWriter writer3;
                        writer3 = __w;
                        string multipleHostAccess;
                        System.Nullable<bool> nullableBoolean;
                        nullableBoolean = vmwareDatastore.MultipleHostAccess;
                        // Only an explicit true gives "yes"; false and a missing value both give
                        // "no".
                        if ((nullableBoolean.HasValue && (nullableBoolean.Value == true))) {
                            multipleHostAccess = "yes";
                        }
                        else {
                            multipleHostAccess = "no";
                        }
                        writer3.Write(System.Web.HttpUtility.HtmlEncode(multipleHostAccess));
                        __w.Write("</td>\n                    <td class=\"lef\" style=\"white-space: nowrap\">");
                        // MaintenanceMode is written as its text value.
                        __w.Write(System.Web.HttpUtility.HtmlEncode(vmwareDatastore.MaintenanceMode));
                        __w.Write("</td>\n                    <td class=\"lef\" style=\"white-space: nowrap\" align=\"right\">");
                        // The three non-nullable size limits, MaxPhysicalRdmFileSize,
                        // MaxVirtualRdmFileSize and MaxFileSize, show "0 GB" for 0 and otherwise
                        // go through the converter.
                        __w.Write(System.Web.HttpUtility.HtmlEncode((vmwareDatastore.MaxPhysicalRdmFileSize == 0 ? "0 GB" : LS.General.ConvertSizeToHumanReadableFormat(vmwareDatastore.MaxPhysicalRdmFileSize.ToString(), true))));
                        __w.Write("</td>\n                    <td class=\"lef\" style=\"white-space: nowrap\" align=\"right\">");
                        __w.Write(System.Web.HttpUtility.HtmlEncode((vmwareDatastore.MaxVirtualRdmFileSize == 0 ? "0 GB" : LS.General.ConvertSizeToHumanReadableFormat(vmwareDatastore.MaxVirtualRdmFileSize.ToString(), true))));
                        __w.Write("</td>\n                    <td class=\"lef\" style=\"white-space: nowrap\" align=\"right\">");
                        __w.Write(System.Web.HttpUtility.HtmlEncode((vmwareDatastore.MaxFileSize == 0 ? "0 GB" : LS.General.ConvertSizeToHumanReadableFormat(vmwareDatastore.MaxFileSize.ToString(), true))));
                        __w.Write("</td>\n                    <td class=\"lef\" style=\"white-space: nowrap\" align=\"right\">");
                        System.Web.UI.HtmlTextWriter writer4;
                        writer4 = __w;
                        string maxVirtualDiskCapacity;
                        System.Nullable<long> nullableLong0;
                        nullableLong0 = vmwareDatastore.MaxVirtualDiskCapacity;
                        // MaxVirtualDiskCapacity follows the same rule as Uncommitted: an explicit
                        // 0 shows "0 GB", and anything else, including null, is passed through the
                        // converter.
                        if ((nullableLong0.HasValue && (nullableLong0.GetValueOrDefault() == 0))) {
                            maxVirtualDiskCapacity = "0 GB";
                        }
                        else {
                            nullableLong0 = vmwareDatastore.MaxVirtualDiskCapacity;
                            maxVirtualDiskCapacity = LS.General.ConvertSizeToHumanReadableFormat(nullableLong0.ToString(), true);
                        }
                        writer4.Write(System.Web.HttpUtility.HtmlEncode(maxVirtualDiskCapacity));
                        __w.Write("</td>\n                    <td class=\"lef\" style=\"white-space: nowrap\" align=\"right\">");
                        // MaxMemoryFileSize uses the same zero shortcut as the other non-nullable
                        // limits.
                        __w.Write(System.Web.HttpUtility.HtmlEncode((vmwareDatastore.MaxMemoryFileSize == 0 ? "0 GB" : LS.General.ConvertSizeToHumanReadableFormat(vmwareDatastore.MaxMemoryFileSize.ToString(), true))));
                        __w.Write("</td>\n                    <td class=\"lef\" style=\"white-space: nowrap\">");
                        // A missing Timestamp gives an empty cell; a present one is formatted with
                        // the user's date-time format.
                        __w.Write(System.Web.HttpUtility.HtmlEncode((!vmwareDatastore.Timestamp.HasValue ? "" : vmwareDatastore.Timestamp.Value.ToString(LS.User.Current().DateTimeFormat))));
                        __w.Write("</td>\n                    <td class=\"lef\" style=\"white-space: nowrap\">&nbsp;</td>\n                </tr>\n                 \n                ");
                        // Counts datastore rows for shading only; i is not used after this table.
                        i = (i + 1);
                    }
                    __w.Write("\n            </table>\n        </td>\n    </tr>\n  </table>\n  <br />\n");
                }
            }
            // The summary container and its table are written every time, even when none of the
            // summary objects below is set.
            __w.Write("\n\n<div id=\"vmwareSummaryTemp\">\n    <table width=\"100%\" border=\"0\" cellpadding=\"3\" cellspacing=\"1\" style=\"border-collapse: collapse\">\n        ");
            // The "VMware" header row is written once if at least one of the datacenter, host
            // cluster, product info or host objects is set. The markup comes from
            // LS.WS.AssetPageActions.MakeSummaryHeaderRow and is written as returned.
            if ((((this.VmwareDataCenter != null) 
                        || ((this.VmwareHostCluster != null) 
                        || ((this.VmwareProductInfo != null) || (this.VmwareHost != null))))
                        == true)) {
                __w.Write(LS.WS.AssetPageActions.MakeSummaryHeaderRow("VMware", false, 2, "", "", "", ""));
                __w.Write("\n        ");
            }
            // The Datacenter row links to the same datacenter report used by the tables above,
            // with the id as @datacenterid and the URL-encoded name in the title.
            if ((this.VmwareDataCenter != null)) {
                __w.Write("\n        <tr>\n            <td width=\"90\" align=\"right\" valign=\"top\"><strong>Datacenter:</strong>&nbsp;</td>\n            <td align=\"left\" class=\"stippel\" >\n                    <img src=\"");
                __w.Write(LS.General.PathPrefix());
                __w.Write("images/XenServer_Host16.png\" alt=\"\" width=\"16\" height=\"16\" align=\"absbottom\" />\n                    <a href=\"");
                __w.Write(LS.General.PathPrefix());
                __w.Write("Report/report.aspx?det=web50datacenteresxis&amp;@datacenterid=");
                __w.Write(System.Web.HttpUtility.HtmlEncode(this.VmwareDataCenter.DatacenterID));
                __w.Write("&amp;title=ESXi%20hosts%20in%20datacenter:%20");
                __w.Write(System.Web.HttpUtility.UrlEncode(this.VmwareDataCenter.Name));
                __w.Write("\">");
                __w.Write(System.Web.HttpUtility.HtmlEncode(this.VmwareDataCenter.Name));
                __w.Write("</a>\n            </td>\n        </tr>\n        ");
            }
            // The ESXi cluster row links to the cluster report by EsxiClusterID, with the name
            // URL-encoded in the title and HTML-encoded as link text.
            if ((this.VmwareHostCluster != null)) {
                __w.Write("\n        <tr>\n            <td width=\"90\" align=\"right\" valign=\"top\"><strong>ESXi cluster:</strong>&nbsp;</td>\n            <td align=\"left\" class=\"stippel\" >\n                    <img src=\"");
                __w.Write(LS.General.PathPrefix());
                __w.Write("images/cluster_red16.png\" alt=\"\" width=\"16\" height=\"16\" align=\"absbottom\" /> \n                    <a href=\"");
                __w.Write(LS.General.PathPrefix());
                __w.Write("Report/report.aspx?det=web50clusteresxis&amp;@clusterid=");
                __w.Write(System.Web.HttpUtility.HtmlEncode(this.VmwareHostCluster.EsxiClusterID));
                __w.Write("&amp;title=ESXi%20hosts%20in%20cluster:%20");
                __w.Write(System.Web.HttpUtility.UrlEncode(this.VmwareHostCluster.Name));
                __w.Write("\">");
                __w.Write(System.Web.HttpUtility.HtmlEncode(this.VmwareHostCluster.Name));
                __w.Write("</a>           \n                </td>\n            </tr>\n        ");
            }
            // Each product field gets a row only when it is neither null nor empty, in the fixed
            // order below. Every row is built by MakeSummaryRow from an AssetSummaryRow with a
            // title, the value and an icon file name.
            if ((this.VmwareProductInfo != null)) {
                if ((string.IsNullOrEmpty(this.VmwareProductInfo.Version) == false)) {
                    __w.Write(LS.WS.AssetPageActions.MakeSummaryRow(new LS.Models.Assets.AssetSummaryRow {
                                Title = "Version", 
                                Data = this.VmwareProductInfo.Version, 
                                Icon = "disc-blue.png"}));
                    __w.Write("\n            ");
                }
                if ((string.IsNullOrEmpty(this.VmwareProductInfo.Build) == false)) {
                    __w.Write(LS.WS.AssetPageActions.MakeSummaryRow(new LS.Models.Assets.AssetSummaryRow {
                                Title = "Build", 
                                Data = this.VmwareProductInfo.Build, 
                                Icon = "building-old.png"}));
                    __w.Write("\n            ");
                }
                if ((string.IsNullOrEmpty(this.VmwareProductInfo.FullName) == false)) {
                    __w.Write(LS.WS.AssetPageActions.MakeSummaryRow(new LS.Models.Assets.AssetSummaryRow {
                                Title = "Full name", 
                                Data = this.VmwareProductInfo.FullName, 
                                Icon = "pencil.png"}));
                    __w.Write("\n            ");
                }
                if ((string.IsNullOrEmpty(this.VmwareProductInfo.Vendor) == false)) {
                    __w.Write(LS.WS.AssetPageActions.MakeSummaryRow(new LS.Models.Assets.AssetSummaryRow {
                                Title = "Vendor", 
                                Data = this.VmwareProductInfo.Vendor, 
                                Icon = "vendor.png"}));
                    __w.Write("\n            ");
                }
                if ((string.IsNullOrEmpty(this.VmwareProductInfo.LicenseProductName) == false)) {
                    __w.Write(LS.WS.AssetPageActions.MakeSummaryRow(new LS.Models.Assets.AssetSummaryRow {
                                Title = "License product name", 
                                Data = this.VmwareProductInfo.LicenseProductName, 
                                Icon = "key.png"}));
                    __w.Write("\n            ");
                }
                if ((string.IsNullOrEmpty(this.VmwareProductInfo.LicenseProductVersion) == false)) {
                    __w.Write(LS.WS.AssetPageActions.MakeSummaryRow(new LS.Models.Assets.AssetSummaryRow {
                                Title = "License product version", 
                                Data = this.VmwareProductInfo.LicenseProductVersion, 
                                Icon = "key.png"}));
                    __w.Write("\n            ");
                }
                if ((string.IsNullOrEmpty(this.VmwareProductInfo.ApiType) == false)) {
                    __w.Write(LS.WS.AssetPageActions.MakeSummaryRow(new LS.Models.Assets.AssetSummaryRow {
                                Title = "API type", 
                                Data = this.VmwareProductInfo.ApiType, 
                                Icon = "gear.png"}));
                    __w.Write("\n            ");
                }
                if ((string.IsNullOrEmpty(this.VmwareProductInfo.ApiVersion) == false)) {
                    __w.Write(LS.WS.AssetPageActions.MakeSummaryRow(new LS.Models.Assets.AssetSummaryRow {
                                Title = "API version", 
                                Data = this.VmwareProductInfo.ApiVersion, 
                                Icon = "gear.png"}));
                    __w.Write("\n            ");
                }
                if ((string.IsNullOrEmpty(this.VmwareProductInfo.LocaleBuild) == false)) {
                    __w.Write(LS.WS.AssetPageActions.MakeSummaryRow(new LS.Models.Assets.AssetSummaryRow {
                                Title = "Locale build", 
                                Data = this.VmwareProductInfo.LocaleBuild, 
                                Icon = "anchor.png"}));
                    __w.Write("\n            ");
                }
                if ((string.IsNullOrEmpty(this.VmwareProductInfo.LocaleVersion) == false)) {
                    __w.Write(LS.WS.AssetPageActions.MakeSummaryRow(new LS.Models.Assets.AssetSummaryRow {
                                Title = "Locale version", 
                                Data = this.VmwareProductInfo.LocaleVersion, 
                                Icon = "anchor.png"}));
                    __w.Write("\n            ");
                }
                // The icon is linux16.png when the lower-cased OsType contains "linux" and
                // anchor.png otherwise. For example, "linux-x64" gives linux16.png and "windows"
                // gives anchor.png.
                if ((string.IsNullOrEmpty(this.VmwareProductInfo.OsType) == false)) {
                    __w.Write(LS.WS.AssetPageActions.MakeSummaryRow(new LS.Models.Assets.AssetSummaryRow {
                                Title = "OS type", 
                                Data = this.VmwareProductInfo.OsType, 
                                Icon = ((this.VmwareProductInfo.OsType.ToLower().Contains("linux") ? "linux16.png" : "anchor.png"))}));
                    __w.Write("\n            ");
                }
                // Shows ProductLineId when present. Its icon uses the same lower-cased "linux"
                // test on OsType as the row above.
                if ((string.IsNullOrEmpty(this.VmwareProductInfo.ProductLineId) == false)) {
                    __w.Write(LS.WS.AssetPageActions.MakeSummaryRow(new LS.Models.Assets.AssetSummaryRow {
                                Title = "OS type", 
                                Data = this.VmwareProductInfo.ProductLineId, 
                                Icon = ((this.VmwareProductInfo.OsType.ToLower().Contains("linux") ? "linux16.png" : "anchor.png"))}));
                    __w.Write("\n            ");
                }
            }
            // Host rows for version, BIOS version and BIOS date follow the product rows; each is
            // written only when its value is present.
            if ((this.VmwareHost != null)) {
                if ((string.IsNullOrEmpty(this.VmwareHost.Version) == false)) {
                    __w.Write(LS.WS.AssetPageActions.MakeSummaryRow(new LS.Models.Assets.AssetSummaryRow {
                                Title = "Version", 
                                Data = this.VmwareHost.Version, 
                                Icon = "vmware16.png"}));
                    __w.Write("\n            ");
                }
                if ((string.IsNullOrEmpty(this.VmwareHost.BiosVersion) == false)) {
                    __w.Write(LS.WS.AssetPageActions.MakeSummaryRow(new LS.Models.Assets.AssetSummaryRow {
                                Title = "BIOS", 
                                Data = this.VmwareHost.BiosVersion, 
                                Icon = "bios.png"}));
                    __w.Write("\n            ");
                }
                // The BIOS date uses the user's DateFormat, a date-only format, rather than the
                // DateTimeFormat used everywhere else in this page.
                if (this.VmwareHost.BiosDate.HasValue) {
                    __w.Write(LS.WS.AssetPageActions.MakeSummaryRow(new LS.Models.Assets.AssetSummaryRow {
                                Title = "BIOS date", 
                                Data = this.VmwareHost.BiosDate.Value.ToString(LS.User.Current().DateFormat), 
                                Icon = "bios.png"}));
                    __w.Write("\n            ");
                }
            }
            // Closes the summary table and its container, which are always written.
            __w.Write("\n    </table>\n</div>\n");
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void FrameworkInitialize() {
            base.FrameworkInitialize();
            // Installs the render delegate and turns view state off on this page instance.
            this.__BuildControlTree(this);
            // Attaches the shared dependency list that the first constructor built.
            this.AddWrappedFileDependencies(global::ASP.asset_summary_vmwaresummarydata_aspx.__fileDependencies);
            // ValidateInput enables request validation for the form, query string and cookie
            // collections; the checks run when those collections are read later in the request.
            this.Request.ValidateInput();
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override int GetTypeHashCode() {
            return -985401289;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override void ProcessRequest(System.Web.HttpContext context) {
            base.ProcessRequest(context);
        }
    }
}
