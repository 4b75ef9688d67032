/*
 * Renders the network section of an AWS asset summary as a table with IP address, MAC address,
 * switch connection and last-seen time for the asset named by the assetid query value. The base
 * page's Page_Load runs inside the lifecycle started by ProcessRequest, and it must fill Networks
 * and Licence before __Render__control1 reads them. The derived class stores its file dependencies
 * once per type in static fields and adds no child controls, so one render delegate writes all
 * output. When the licence lacks feature access, a feature error page is shown in place of the
 * rows.
 */
#pragma warning disable 1591

/// <summary>
/// Asset_Aws_Network class.
/// </summary>
public class Asset_Aws_Network : LS.NoViewStatePage, System.Web.SessionState.IRequiresSessionState {
    
    /// <summary>
    /// Networks field.
    /// </summary>
    public System.Data.DataTable Networks;
    
    /// <summary>
    /// Profile property.
    /// </summary>
    protected new System.Web.Profile.DefaultProfile Profile {
        get {
            return ((System.Web.Profile.DefaultProfile)(this.Context.Profile));
        }
    }
    
    /// <summary>
    /// ApplicationInstance property.
    /// </summary>
    protected new ASP.global_asax ApplicationInstance {
        get {
            return ((ASP.global_asax)(this.Context.ApplicationInstance));
        }
    }
    
    /// <summary>
    /// Licence field.
    /// </summary>
    public LS.License Licence;

    protected void Page_Load(object sender, System.EventArgs e) {
        // The ViewAssets permission check runs first, before the controller and its repositories
        // are created or queried.
        LS.User.Current().CheckRoleRedirect(LS.Enums.Permission.ViewAssets);
        // The controller is built with its full set of repository and sub-controller dependencies,
        // all created fresh on each request; this page calls only LoadLimitedNetworkInfo on it.
        LS.Controllers.AssetController assetController = new LS.Controllers.AssetController(
            new LS.DAL.AssetRepository(),
            new LS.DAL.VmwareRepository(),
            new LS.DAL.LsAgentRepository(),
            new LS.DAL.AssetMacAddressRepository(),
            new LS.DAL.OidRepository(),
            new LS.Controllers.Azure.AzureController(new LS.DAL.AzureRepository()),
            new LS.Controllers.Intune.IntuneController(new LS.DAL.IntuneRepository()),
            new LS.Controllers.Aws.AwsController(new LS.DAL.Aws.AwsRepository()),
            new LS.Controllers.AssetRelationController(new LS.DAL.AssetRelationRepository()),
            new LS.Controllers.ChromeOs.ChromeOsController(new LS.DAL.ChromeOsRepository()),
            new LS.Controllers.WindowsCluster.WindowsClusterNodeController(new LS.DAL.Windows.WindowsClusterNodeRepository()),
            new LS.Controllers.WindowsCluster.WindowsClusterLogController(new LS.DAL.Windows.WindowsClusterLogRepository()),
            new LS.Controllers.WindowsCluster.WindowsClusterController(new LS.DAL.Windows.WindowsClusterRepository()),
            new LS.Controllers.HyperV.HyperVGuestController(new LS.DAL.HyperV.HyperVGuestRepository(), new LS.DAL.Windows.WindowsClusterLogRepository(), new LS.DAL.HyperV.HyperVLogRepository()),
            new LS.Controllers.HyperV.HyperVLogController(new LS.DAL.HyperV.HyperVLogRepository()),
            new LS.Controllers.VMwareWorkspaceOneUem.VMwareWorkspaceOneUemController(new LS.DAL.VMwareWorkspaceOneUem.VMwareWorkspaceOneUemRepository()),
            new LS.Controllers.Sccm.SccmController(new LS.DAL.SccmRepository()),
            new LS.Controllers.AzureAdController(new LS.DAL.AzureAdRepository()),
            new LS.Controllers.CertificateController(new LS.DAL.CertificateRepository()),
            new LS.Controllers.OtController(new LS.DAL.OtRepository()));
        // Convert.ToInt32 turns a missing assetid into 0 instead of throwing, but non-numeric text
        // still throws a FormatException. The returned table feeds the row loop in the render
        // method.
        Networks = assetController.LoadLimitedNetworkInfo(System.Convert.ToInt32(this.Request["assetid"]));
        // Licence is read from the shared cache rather than loaded per request; the render method
        // calls HasAccessToFeatures on it only when Networks has rows.
        Licence = (LS.License)LS.Controllers.CacheController.GetFromCache(LS.Enums.CacheItem.License);
    }
}

namespace ASP {
    
    
    /// <summary>
    /// asset_aws_summarysections_network_aspx class.
    /// </summary>
    /// <remarks>
    /// Auto-generated class.
    /// </remarks>
    public class asset_aws_summarysections_network_aspx : global::Asset_Aws_Network, System.Web.IHttpHandler {
        
        /// <summary>
        /// asset_aws_summarysections_network_aspx constructor.
        /// </summary>
        /// <remarks>
        /// Auto-generated constructor.
        /// </remarks>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public asset_aws_summarysections_network_aspx() {
            string[] dependenciesArr;
            // Set on every instance, while the dependency list below is built only once per type.
            this.AppRelativeVirtualPath = "~/Asset/Aws/SummarySections/Network.aspx";
            // The static flag means only the first instance computes the dependency list; later
            // instances reuse the stored object that FrameworkInitialize reads.
            if ((global::ASP.asset_aws_summarysections_network_aspx.@__initialized == false)) {
                dependenciesArr = new string[2];
                dependenciesArr[0] = "~/Asset/Aws/SummarySections/Network.aspx";
                dependenciesArr[1] = "~/Asset/Aws/SummarySections/Network.aspx.cs";
                // Stores the wrapped page and code-file paths in the static field that
                // FrameworkInitialize passes to AddWrappedFileDependencies, so the constructor
                // must run before that call.
                global::ASP.asset_aws_summarysections_network_aspx.@__fileDependencies = this.GetWrappedFileDependencies(dependenciesArr);
                global::ASP.asset_aws_summarysections_network_aspx.@__initialized = true;
            }
        }
        
        /// <summary>
        /// __BuildControlTree method.
        /// </summary>
        /// <remarks>
        /// Auto-generated method.
        /// </remarks>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void __BuildControlTree(global::ASP.asset_aws_summarysections_network_aspx __ctrl) {
            this.EnableViewState = false;
            this.InitializeCulture();
            // No child controls are added; all markup comes from __Render__control1, installed as
            // the render delegate of the page itself.
            __ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.__Render__control1));
        }
        
        /// <summary>
        /// __Render__control1 method.
        /// </summary>
        /// <remarks>
        /// Auto-generated method.
        /// </remarks>
        private void __Render__control1(System.Web.UI.HtmlTextWriter __w, System.Web.UI.Control parameterContainer) {
            // With an empty table only the No information found row is written, and neither the
            // header nor the licence check is reached.
            if ((this.Networks.Rows.Count > 0)) {
                __w.Write("\n<tr>\n    <td valign=\"top\">\n        <table width=\"100%\" border=\"0\" cellpadding=\"2\" cellspacing=\"0\">\n" +
                        "            <thead>\n                <tr class=\"sml\">\n" +
                        "                    <td valign=\"middle\" class=\"tblcellleft\">&nbsp;</td>\n" +
                        "                    <td valign=\"middle\" class=\"tblcell\" style=\"white-space: nowrap\">IP Address</td>\n" +
                        "                    <td valign=\"middle\" class=\"tblcell\" style=\"white-space: nowrap\">MAC Address</td>\n" +
                        "                    <td valign=\"middle\" class=\"tblcell\" style=\"white-space: nowrap\">Connection</td>\n" +
                        "                    <td valign=\"middle\" class=\"tblcell\" style=\"white-space: nowrap\">Last Seen</td>\n" +
                        "                    <td valign=\"middle\" class=\"tblcell\" width=\"100%\">&nbsp;</td>\n\n" +
                        "                </tr>\n            </thead>\n            ");
                // The double negation reduces to "no feature access". In that case the open header
                // table is closed, FeatureError.aspx runs inside its own table, and a new table is
                // opened so the closing tags written after the branch still match.
                if ((!(this.Licence.HasAccessToFeatures()) == true)) {
                    __w.Write("\n        </table>\n        <table width=\"100%\" border=\"0\" cellpadding=\"2\" cellspacing=\"0\">\n" +
                            "            <tr>\n                <td>\n                    ");
                    // Server.Execute runs the error page within the current request, with
                    // assetpage=1 and the IPAM feature's integer value in its query string.
                    this.Server.Execute((LS.General.PathPrefix() + ("FeatureError.aspx?assetpage=1&feature=" + (int)global::LS.Enums.Feature.IPAM)));
                    __w.Write("\n                </td>\n            </tr>\n        </table>\n" +
                            "        <table width=\"100%\" border=\"0\" cellpadding=\"2\" cellspacing=\"0\">\n            ");
                }
                else {
                    // i starts at 1 and increases only when a row is written, so it counts written
                    // rows plus one, not positions in Networks.
                    int i = 1;
                    foreach (System.Data.DataRow row in this.Networks.Rows) {
                        // A row is skipped only when all four conditions hold: i is above 1,
                        // LastSeen is not empty, and both IfDescription and ipaddress equal those
                        // of Networks.Rows[i - 1]. The first row is always written, and a DBNull
                        // LastSeen gives an empty string, so such rows are never skipped.
                        if (((((i > 1) 
                                        && (row["LastSeen"].ToString() != "")) 
                                        && (row["IfDescription"].ToString() == this.Networks.Rows[(i - 1)]["IfDescription"].ToString())) 
                                        && (row["ipaddress"].ToString() == this.Networks.Rows[(i - 1)]["ipaddress"].ToString())) == false) {
                            __w.Write("\n            <tr ");
                            // Every second written row (i = 2, 4, ...) gets the ne class, so the
                            // striping follows the rows shown and ignores skipped ones.
                            if (((i % 2) 
                                        == 0)) {
                                __w.Write("class=\"ne\"\n                ");
                            }
                            __w.Write(">\n                <td width=\"20\" align=\"center\" class=\"stippel\">\n" +
                                    "                    <img src=\"");
                            __w.Write(LS.General.PathPrefix());
                            __w.Write("images/hardware.gif\" alt=\"\" width=\"16\" height=\"16\" /></td>\n" +
                                    "                <td class=\"lef\" style=\"white-space: nowrap\">");
                            // Each data value is HTML-encoded before it is written;
                            // HttpUtility.HtmlEncode takes the cell object and encodes its string
                            // form.
                            __w.Write(System.Web.HttpUtility.HtmlEncode(row["ipaddress"]));
                            __w.Write("</td>\n                <td class=\"lef\" style=\"white-space: nowrap\">");
                            __w.Write(System.Web.HttpUtility.HtmlEncode(row["Mac"]));
                            __w.Write("</td>\n                <td class=\"lef\" style=\"white-space: nowrap\">\n                    ");
                            // The connection cell is filled only when the row names a switch
                            // asset; otherwise it stays empty.
                            if ((row["switchassetid"].ToString() != "")) {
                                __w.Write("\n                    <img src=\"");
                                __w.Write(LS.General.PathPrefix());
                                __w.Write("images/switch16.png\" width=\"16\" height=\"16\" align=\"absbottom\" />\n" +
                                        "                    <a class=\"popup\" rel=\"");
                                // The switch asset id is written twice, once as the rel attribute
                                // and once as the assetid of the asset.aspx link; the switch name
                                // is the link text.
                                __w.Write(System.Web.HttpUtility.HtmlEncode(row["switchassetid"]));
                                __w.Write("\" href=\"");
                                __w.Write(LS.General.PathPrefix());
                                __w.Write("asset.aspx?assetid=");
                                __w.Write(System.Web.HttpUtility.HtmlEncode(row["switchassetid"]));
                                __w.Write("\">");
                                __w.Write(System.Web.HttpUtility.HtmlEncode(row["switchassetname"]));
                                __w.Write("</a>\n                    <img src=\"");
                                __w.Write(LS.General.PathPrefix());
                                __w.Write("images/ethernet-connected.png\" height=\"12\" align=\"textbottom\" />\n\n" +
                                        "                    ");
                                // The bare port name is shown only when IfDescription is empty and
                                // Portname is present; otherwise the ifIndex | IfDescription form
                                // is used, even when IfDescription is empty.
                                if (((string.IsNullOrEmpty(row["IfDescription"].ToString()) == true) 
                                            && (string.IsNullOrEmpty(row["Portname"].ToString()) == false))) {
                                    __w.Write("port ");
                                    __w.Write(System.Web.HttpUtility.HtmlEncode(row["Portname"]));
                                    __w.Write("\n                    ");
                                }
                                else {
                                    __w.Write(System.Web.HttpUtility.HtmlEncode(row["ifIndex"]));
                                    __w.Write(" | ");
                                    __w.Write(System.Web.HttpUtility.HtmlEncode(row["IfDescription"]));
                                    __w.Write(" ");
                                    // ifName and ifAlias go in parentheses, and the alias appears
                                    // only with a name. Example: ifIndex 3, IfDescription eth0,
                                    // ifName Gi1/0/3, ifAlias Desk gives 3 | eth0 (Gi1/0/3 -
                                    // Desk); with no ifName the alias is dropped and the text is 3
                                    // | eth0.
                                    if ((string.IsNullOrEmpty(row["ifName"].ToString()) == false)) {
                                        __w.Write("(");
                                        __w.Write(System.Web.HttpUtility.HtmlEncode(row["ifName"]));
                                        if ((string.IsNullOrEmpty(row["ifAlias"].ToString()) == false)) {
                                            __w.Write(" - ");
                                            __w.Write(System.Web.HttpUtility.HtmlEncode(row["ifAlias"]));
                                        }
                                        __w.Write(")");
                                    }
                                }
                            }
                            __w.Write("\n                </td>\n                <td class=\"lef\" style=\"white-space: nowrap;\">\n" +
                                    "                    ");
                            // The non-empty test guards the cast below because a DBNull LastSeen
                            // yields an empty string; any non-empty value must be a DateTime, or
                            // the cast throws.
                            if ((row["LastSeen"].ToString() != "")) {
                                __w.Write("\n                    <span>");
                                // Formatted with the current user's date and time format string.
                                __w.Write(((System.DateTime)(row["LastSeen"])).ToString(LS.User.Current().DateTimeFormat));
                                __w.Write("</span>\n                    ");
                            }
                            __w.Write("\n                </td>\n                <td class=\"lef\" style=\"white-space: nowrap\">&nbsp;</td>\n" +
                                    "            </tr>\n            ");
                            // Sits inside the write branch, so skipped rows neither advance the
                            // stripe pattern nor move the comparison index.
                            i++;
                        }
                    }
                }
                // Closes either the table opened with the header or the one reopened by the
                // feature-error branch.
                __w.Write("\n        </table>\n    </td>\n</tr>\n");
            }
            else {
                __w.Write("          <tr>\n                <td>\n                    <br />\n" +
                        "                    &nbsp;No information found<br />\n                    <br />\n" +
                        "                </td>\n            </tr>\n");
            }
        }
        
        /// <summary>
        /// FrameworkInitialize method.
        /// </summary>
        /// <remarks>
        /// Auto-generated method.
        /// </remarks>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void FrameworkInitialize() {
            base.FrameworkInitialize();
            this.__BuildControlTree(this);
            // Reads the static dependency object set in the constructor.
            this.AddWrappedFileDependencies(global::ASP.asset_aws_summarysections_network_aspx.@__fileDependencies);
            // Turns on ASP.NET request validation, so later reads of form, query string and cookie
            // values are checked for potentially dangerous input.
            this.Request.ValidateInput();
        }
        
        /// <summary>
        /// GetTypeHashCode method.
        /// </summary>
        /// <remarks>
        /// Auto-generated method.
        /// </remarks>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override int GetTypeHashCode() {
            return -384567972;
        }
        
        /// <summary>
        /// ProcessRequest method.
        /// </summary>
        /// <remarks>
        /// Auto-generated method.
        /// </remarks>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override void ProcessRequest(System.Web.HttpContext context) {
            // The base page runs the lifecycle: Page_Load fills the fields first, and then the
            // render delegate writes the output.
            base.ProcessRequest(context);
        }
        
        private static bool @__initialized;
        
        private static object @__fileDependencies;
    }
}

#pragma warning restore 1591
