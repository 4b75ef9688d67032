/*
 * Renders the ChromeOS part of an asset summary as HTML table rows, reading the ChromeOsEntity,
 * ChromeOsLastUser and UserData fields that the base class's Page_Load sets. The constructor
 * records the markup and code-behind paths as file dependencies once, in static fields shared by
 * all instances. FrameworkInitialize then builds the control tree, attaches those dependencies and
 * validates request input. The control tree has no child controls: view state is off and one
 * delegate writes strings straight to the HtmlTextWriter. When ChromeOsEntity is null the delegate
 * writes nothing, so the whole section is empty.
 */
namespace ASP {
    using System.Web;
    using System.Web.Caching;
    using System.Web.DynamicData;
    using System.Web.Profile;
    using System.Web.Security;
    using System.Web.SessionState;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;
    using System.Web.UI.WebControls.WebParts;
    using System.Web.UI.WebControls.Expressions;
    using LS;
    
    
    /// <summary>
    /// Page handler that adds only rendering and initialization to its base class.
    /// IRequiresSessionState gives it read-write session access while the request is processed.
    /// </summary>
    public class asset_summary_chromeossummarydata_aspx : global::Asset_Summary_ChromeOsSummaryData, System.Web.SessionState.IRequiresSessionState, System.Web.IHttpHandler {
        
        /// <summary>
        /// Static, so every instance of this page shares it. It turns true once the first
        /// constructor has computed the dependency list, which keeps later constructions from
        /// recomputing it.
        /// </summary>
        private static bool @__initialized;
        
        /// <summary>
        /// Wrapped dependency object built from the markup and code-behind paths. Every
        /// FrameworkInitialize call reads it. The first constructor sets it, and each instance's
        /// constructor runs before that instance's FrameworkInitialize.
        /// </summary>
        private static object @__fileDependencies;
        
        /// <summary>
        /// Sets the app-relative path on every instance but fills the static dependency fields only
        /// on the first construction. Both paths are listed so the cached dependency covers the
        /// markup and its code-behind file.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public asset_summary_chromeossummarydata_aspx() {
            string[] dependencies;
            this.AppRelativeVirtualPath = "~/Asset/Summary/ChromeOsSummaryData.aspx";
            if ((global::ASP.asset_summary_chromeossummarydata_aspx.@__initialized == false)) {
                dependencies = new string[2];
                dependencies[0] = "~/Asset/Summary/ChromeOsSummaryData.aspx";
                dependencies[1] = "~/Asset/Summary/ChromeOsSummaryData.aspx.cs";
                global::ASP.asset_summary_chromeossummarydata_aspx.@__fileDependencies = this.GetWrappedFileDependencies(dependencies);
                global::ASP.asset_summary_chromeossummarydata_aspx.@__initialized = true;
            }
        }
        
        /// <summary>
        /// Treats the page itself as the only control: view state off, culture initialized, and a
        /// render delegate registered. Rendering therefore calls __Render__control1 instead of
        /// walking child controls.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControlTree(global::ASP.asset_summary_chromeossummarydata_aspx @__ctrl) {
            @__ctrl.EnableViewState = false;
            this.InitializeCulture();
            @__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.@__Render__control1));
        }
        
        /// <summary>
        /// Writes the section in a fixed order: header row, last-user row, annotated-user row, then
        /// one row per populated field from firmware version to auto-renew. Each data row after the
        /// two user rows is the string returned by AssetPageActions.MakeSummaryRow, written as is.
        /// </summary>
        private void @__Render__control1(System.Web.UI.HtmlTextWriter @__w, System.Web.UI.Control parameterContainer) {
            
            #line 7 "..\..\Asset\Summary\ChromeOsSummaryData.aspx"
      // ChromeOsEntity is null when Page_Load loaded no entity, either because the type was not 84
      // or because the lookup returned null. The rows from the annotated user onward read
      // ChromeOsEntity, so everything sits inside this check.
      if (ChromeOsEntity != null) {
        __w.Write(LS.WS.AssetPageActions.MakeSummaryHeaderRow("ChromeOS", false, 2, "", "", "", ""));
        
            
            #line default
            #line hidden
            @__w.Write("\n    ");
            
            #line 9 "..\..\Asset\Summary\ChromeOsSummaryData.aspx"
      // The last-user row appears only when a recent user was loaded. It either links to a
      // directory user or, without both domain and username, shows the email.
      if (ChromeOsLastUser != null) {
        
            
            #line default
            #line hidden
            @__w.Write("\n        <tr>\n            <td align=\"right\" valign=\"top\" style=\"white-space: nowrap\"><b>Last user:</b>&nbsp;</td>\n            <td align=\"left\" class=\"stippel\" style=\"white-space: wrap;max-width:300px; word-break: break-all;\" >\n                ");
            
            #line 13 "..\..\Asset\Summary\ChromeOsSummaryData.aspx"
                 // Both domain and username are needed to build the thumbnail and profile URLs. If
                 // either is null or empty, the else branch shows a generic user icon with the
                 // email instead.
                 if (!string.IsNullOrEmpty(ChromeOsLastUser.Userdomain) && !string.IsNullOrEmpty(ChromeOsLastUser.Username)) { 
            
            #line default
            #line hidden
            @__w.Write("\n                    <img src=\"Thumbnail.aspx?user=");
            
            #line 14 "..\..\Asset\Summary\ChromeOsSummaryData.aspx"
                                             // Query values are URL-encoded. The literal
                                             // separators are written as &amp; because they sit
                                             // inside an HTML attribute.
                                             __w.Write(System.Web.HttpUtility.UrlEncode(ChromeOsLastUser.Username)); 
            
            #line default
            #line hidden
            @__w.Write("&amp;domain=");
            
            #line 14 "..\..\Asset\Summary\ChromeOsSummaryData.aspx"
                                                                                         __w.Write(System.Web.HttpUtility.UrlEncode(ChromeOsLastUser.Userdomain)); 
            
            #line default
            #line hidden
            @__w.Write("&amp;size=16");
            
            #line 14 "..\..\Asset\Summary\ChromeOsSummaryData.aspx"
                                                                                                                                        // Whatever GetUserImageVersion returns is appended
                                                                                                                                        // verbatim right after size=16, with no separator
                                                                                                                                        // added here. An empty return leaves the URL ending
                                                                                                                                        // at size=16.
                                                                                                                                        __w.Write(LS.WS.HelpdeskActions.GetUserImageVersion("", ChromeOsLastUser.Userdomain, ChromeOsLastUser.Username)); 
            
            #line default
            #line hidden
            @__w.Write("\" alt=\"\" border=\"0\" class=\"avatar\" style=\"border: 0px;\" align=\"absbottom\" width=\"16\" height=\"16\"/>\n                    <a href=\"");
            
            #line 15 "..\..\Asset\Summary\ChromeOsSummaryData.aspx"
                        __w.Write(General.PathPrefix());
            
            #line default
            #line hidden
            @__w.Write("user.aspx?username=");
            
            #line 15 "..\..\Asset\Summary\ChromeOsSummaryData.aspx"
                                                          __w.Write(System.Web.HttpUtility.UrlEncode(ChromeOsLastUser.Username));
            
            #line default
            #line hidden
            @__w.Write("&amp;userdomain=");
            
            #line 15 "..\..\Asset\Summary\ChromeOsSummaryData.aspx"
                                                                                                             __w.Write(System.Web.HttpUtility.UrlEncode(ChromeOsLastUser.Userdomain));
            
            #line default
            #line hidden
            // The rel value packs the URL-encoded domain and username as u||domain||username.
            // Because UrlEncode turns | into %7c, a name containing || cannot shift the fields.
            @__w.Write("\" class=\"popup\" rel=\"u||");
            
            #line 15 "..\..\Asset\Summary\ChromeOsSummaryData.aspx"
                                                                                                                                                                                 __w.Write(System.Web.HttpUtility.UrlEncode(ChromeOsLastUser.Userdomain));
            
            #line default
            #line hidden
            @__w.Write("||");
            
            #line 15 "..\..\Asset\Summary\ChromeOsSummaryData.aspx"
                                                                                                                                                                                                                  __w.Write(System.Web.HttpUtility.UrlEncode(ChromeOsLastUser.Username));
            
            #line default
            #line hidden
            @__w.Write("\" style=\"color: #0084B4;\">\n                        ");
            
            #line 16 "..\..\Asset\Summary\ChromeOsSummaryData.aspx"
                    __w.Write(System.Web.HttpUtility.HtmlEncode(ChromeOsLastUser.Displayname != "" ? ChromeOsLastUser.Displayname : ChromeOsLastUser.Userdomain + "\\" + ChromeOsLastUser.Username));
            
            #line default
            #line hidden
            @__w.Write("\n                    </a>\n                ");
            
            #line 18 "..\..\Asset\Summary\ChromeOsSummaryData.aspx"
} else { 
            
            #line default
            #line hidden
            @__w.Write("\n                    <img src=\"");
            
            #line 19 "..\..\Asset\Summary\ChromeOsSummaryData.aspx"
                        __w.Write(General.PathPrefix());
            
            #line default
            #line hidden
            @__w.Write("images/user.png\" alt=\"\" width=\"16\" height=\"16\" align=\"absbottom\" />\n                    ");
            
            #line 20 "..\..\Asset\Summary\ChromeOsSummaryData.aspx"
                    // Fallback when domain or username is missing: the email appears as encoded
                    // plain text, with no link.
                    __w.Write(System.Web.HttpUtility.HtmlEncode(ChromeOsLastUser.Email));
            
            #line default
            #line hidden
            @__w.Write("\n                ");
            
            #line 21 "..\..\Asset\Summary\ChromeOsSummaryData.aspx"
}
            
            #line default
            #line hidden
            @__w.Write("\n            </td>\n        </tr>\n    ");
            
            #line 24 "..\..\Asset\Summary\ChromeOsSummaryData.aspx"
}
            
            #line 25 "..\..\Asset\Summary\ChromeOsSummaryData.aspx"
      // The annotated-user row appears whenever the entity's AnnotatedUser text is non-empty, but
      // its link data comes from the first UserData row.
      if (!string.IsNullOrEmpty(ChromeOsEntity.AnnotatedUser)) {
        
            
            #line default
            #line hidden
            @__w.Write("\n        <tr>\n            <td align=\"right\" valign=\"top\" style=\"white-space: nowrap\"><b>Annotated user:</b>&nbsp;</td>\n            <td align=\"left\" class=\"stippel\" style=\"white-space: wrap;max-width:300px; word-break: break-all;\" >\n                ");
            
            #line 29 "..\..\Asset\Summary\ChromeOsSummaryData.aspx"
                 // UserData has one row per directory user whose email or UPN matches
                 // AnnotatedUser case-insensitively. When nothing matches, the row still exists
                 // with empty domain and username from COALESCE, so this test fails and the raw
                 // AnnotatedUser text is shown. When several users match, only Rows[0] is used.
                 if (UserData.Rows.Count > 0 && !string.IsNullOrEmpty(UserData.Rows[0]["ChromeUserdomain"].ToString()) && !string.IsNullOrEmpty(UserData.Rows[0]["ChromeUsername"].ToString())) { 
            
            #line default
            #line hidden
            @__w.Write("\n                    <img src=\"Thumbnail.aspx?user=");
            
            #line 30 "..\..\Asset\Summary\ChromeOsSummaryData.aspx"
                                             __w.Write(System.Web.HttpUtility.UrlEncode(UserData.Rows[0]["ChromeUsername"].ToString())); 
            
            #line default
            #line hidden
            @__w.Write("&amp;domain=");
            
            #line 30 "..\..\Asset\Summary\ChromeOsSummaryData.aspx"
                                                                                          __w.Write(System.Web.HttpUtility.UrlEncode(UserData.Rows[0]["ChromeUserdomain"].ToString())); 
            
            #line default
            #line hidden
            @__w.Write("&amp;size=16");
            
            #line 30 "..\..\Asset\Summary\ChromeOsSummaryData.aspx"
                                                                                                                                                 __w.Write(LS.WS.HelpdeskActions.GetUserImageVersion("", UserData.Rows[0]["ChromeUserdomain"].ToString(), UserData.Rows[0]["ChromeUsername"].ToString())); 
            
            #line default
            #line hidden
            @__w.Write("\" alt=\"\" border=\"0\" class=\"avatar\" style=\"border: 0px;\" align=\"absbottom\" width=\"16\" height=\"16\"/>\n                    <a href=\"");
            
            #line 31 "..\..\Asset\Summary\ChromeOsSummaryData.aspx"
                        __w.Write(General.PathPrefix());
            
            #line default
            #line hidden
            @__w.Write("user.aspx?username=");
            
            #line 31 "..\..\Asset\Summary\ChromeOsSummaryData.aspx"
                                                          __w.Write(System.Web.HttpUtility.UrlEncode(UserData.Rows[0]["ChromeUsername"].ToString()));
            
            #line default
            #line hidden
            @__w.Write("&amp;userdomain=");
            
            #line 31 "..\..\Asset\Summary\ChromeOsSummaryData.aspx"
                                                                                                             __w.Write(System.Web.HttpUtility.UrlEncode(UserData.Rows[0]["ChromeUserdomain"].ToString()));
            
            #line default
            #line hidden
            @__w.Write("\" class=\"popup\" rel=\"u||");
            
            #line 31 "..\..\Asset\Summary\ChromeOsSummaryData.aspx"
                                                                                                                                                                                 __w.Write(System.Web.HttpUtility.UrlEncode(UserData.Rows[0]["ChromeUserdomain"].ToString()));
            
            #line default
            #line hidden
            @__w.Write("||");
            
            #line 31 "..\..\Asset\Summary\ChromeOsSummaryData.aspx"
                                                                                                                                                                                                                  __w.Write(System.Web.HttpUtility.UrlEncode(UserData.Rows[0]["ChromeUsername"].ToString()));
            
            #line default
            #line hidden
            @__w.Write("\" style=\"color: #0084B4;\">\n                        ");
            
            #line 32 "..\..\Asset\Summary\ChromeOsSummaryData.aspx"
                    
                        if (UserData.Rows[0]["ChromeDisplayname"].ToString() != "") { 
                    
            
            #line 34 "..\..\Asset\Summary\ChromeOsSummaryData.aspx"
                    __w.Write(System.Web.HttpUtility.HtmlEncode(UserData.Rows[0]["ChromeDisplayname"]));
            
            #line default
            #line hidden
            @__w.Write("\n                        ");
            
            #line 35 "..\..\Asset\Summary\ChromeOsSummaryData.aspx"
                    } else { 
                    
            
            #line 37 "..\..\Asset\Summary\ChromeOsSummaryData.aspx"
                    __w.Write(System.Web.HttpUtility.HtmlEncode(UserData.Rows[0]["ChromeUserdomain"]));
            
            #line default
            #line hidden
            @__w.Write("\\");
            
            #line 37 "..\..\Asset\Summary\ChromeOsSummaryData.aspx"
                                                                 __w.Write(System.Web.HttpUtility.HtmlEncode(UserData.Rows[0]["ChromeUsername"].ToString()));
            
            #line default
            #line hidden
            @__w.Write("\n                        ");
            
            #line 38 "..\..\Asset\Summary\ChromeOsSummaryData.aspx"
            }
                    
            
            #line default
            #line hidden
            @__w.Write("\n                    </a>\n                ");
            
            #line 41 "..\..\Asset\Summary\ChromeOsSummaryData.aspx"
} else { 
            
            #line default
            #line hidden
            @__w.Write("\n                    <img src=\"");
            
            #line 42 "..\..\Asset\Summary\ChromeOsSummaryData.aspx"
                        __w.Write(General.PathPrefix());
            
            #line default
            #line hidden
            @__w.Write("images/user.png\" alt=\"\" width=\"16\" height=\"16\" align=\"absbottom\" />\n                    ");
            
            #line 43 "..\..\Asset\Summary\ChromeOsSummaryData.aspx"
                    // No matching directory user, so the AnnotatedUser string itself is shown,
                    // encoded, beside the generic icon.
                    __w.Write(System.Web.HttpUtility.HtmlEncode(ChromeOsEntity.AnnotatedUser));
            
            #line default
            #line hidden
            @__w.Write("\n                ");
            
            #line 44 "..\..\Asset\Summary\ChromeOsSummaryData.aspx"
}
            
            #line default
            #line hidden
            @__w.Write("\n            </td>\n        </tr>\n    ");
            
            #line 47 "..\..\Asset\Summary\ChromeOsSummaryData.aspx"
}
            
            #line 48 "..\..\Asset\Summary\ChromeOsSummaryData.aspx"
      // From here each row is written only when its value is present. Strings must be non-empty
      // and nullable values non-null, so an absent field leaves no empty row.
      if (!string.IsNullOrEmpty(ChromeOsEntity.FirmwareVersion)) {
        __w.Write(LS.WS.AssetPageActions.MakeSummaryRow(new LS.Models.Assets.AssetSummaryRow { Title = "Firmware version", Data = ChromeOsEntity.FirmwareVersion, Icon = "version.png" }));
        
            
            #line default
            #line hidden
            @__w.Write("\n    ");
            
            #line 50 "..\..\Asset\Summary\ChromeOsSummaryData.aspx"
}
      if (!string.IsNullOrEmpty(ChromeOsEntity.OsVersion)) {
        // Links to a report filtered by this OS version. The version is URL-encoded once into the
        // title text and once into the @version parameter. For example, OsVersion 100.0 gives
        // ...title=All%20Chrome%20OS%20assets%20with%20OS%20version%20100.0&@version=100.0.
        __w.Write(LS.WS.AssetPageActions.MakeSummaryRow(new LS.Models.Assets.AssetSummaryRow { Title = "OS version", Data = ChromeOsEntity.OsVersion, Url = (General.PathPrefix() + "Report/report.aspx?det=web50getbychromeososversion&title=All%20Chrome%20OS%20assets%20with%20OS%20version%20" + HttpUtility.UrlEncode(ChromeOsEntity.OsVersion) + "&@version=" + HttpUtility.UrlEncode(ChromeOsEntity.OsVersion)), Icon = "ChromeOs16.png" }));
        
            
            #line default
            #line hidden
            @__w.Write("\n    ");
            
            #line 52 "..\..\Asset\Summary\ChromeOsSummaryData.aspx"
}
      if (!string.IsNullOrEmpty(ChromeOsEntity.PlatformVersion)) {
        __w.Write(LS.WS.AssetPageActions.MakeSummaryRow(new LS.Models.Assets.AssetSummaryRow { Title = "Platform version", Data = ChromeOsEntity.PlatformVersion, Icon = "ChromeOs16.png" }));
        
            
            #line default
            #line hidden
            @__w.Write("\n    ");
            
            #line 54 "..\..\Asset\Summary\ChromeOsSummaryData.aspx"
}
      if (!string.IsNullOrEmpty(ChromeOsEntity.BootMode)) {
        __w.Write(LS.WS.AssetPageActions.MakeSummaryRow(new LS.Models.Assets.AssetSummaryRow { Title = "Boot mode", Data = ChromeOsEntity.BootMode, Icon = "boot.png" }));
        
            
            #line default
            #line hidden
            @__w.Write("\n    ");
            
            #line 56 "..\..\Asset\Summary\ChromeOsSummaryData.aspx"
}
      if (!string.IsNullOrEmpty(ChromeOsEntity.Meid)) {
        __w.Write(LS.WS.AssetPageActions.MakeSummaryRow(new LS.Models.Assets.AssetSummaryRow { Title = "MEID", Data = ChromeOsEntity.Meid, Icon = "barcode.png" }));
        
            
            #line default
            #line hidden
            @__w.Write("\n    ");
            
            #line 58 "..\..\Asset\Summary\ChromeOsSummaryData.aspx"
}
      if (ChromeOsEntity.LastEnrollmentTime != null) {
        // Dates use the current user's DateTimeFormat, so the same timestamp can render
        // differently for different users. .Value is read only after the null check has passed.
        __w.Write(LS.WS.AssetPageActions.MakeSummaryRow(new LS.Models.Assets.AssetSummaryRow { Title = "Last enrollment", Data = ChromeOsEntity.LastEnrollmentTime.Value.ToString(LS.User.Current().DateTimeFormat), Icon = "calendar-select.png" }));
        
            
            #line default
            #line hidden
            @__w.Write("\n    ");
            
            #line 60 "..\..\Asset\Summary\ChromeOsSummaryData.aspx"
}
      if (ChromeOsEntity.LastSync != null) {
        __w.Write(LS.WS.AssetPageActions.MakeSummaryRow(new LS.Models.Assets.AssetSummaryRow { Title = "Last sync", Data = ChromeOsEntity.LastSync.Value.ToString(LS.User.Current().DateTimeFormat), Icon = "arrow_refresh.png" }));
        
            
            #line default
            #line hidden
            @__w.Write("\n    ");
            
            #line 62 "..\..\Asset\Summary\ChromeOsSummaryData.aspx"
}
      if (!string.IsNullOrEmpty(ChromeOsEntity.Notes)) {
        __w.Write(LS.WS.AssetPageActions.MakeSummaryRow(new LS.Models.Assets.AssetSummaryRow { Title = "Notes", Data = ChromeOsEntity.Notes, Icon = "pencil.png" }));
        
            
            #line default
            #line hidden
            @__w.Write("\n    ");
            
            #line 64 "..\..\Asset\Summary\ChromeOsSummaryData.aspx"
}
      if (!string.IsNullOrEmpty(ChromeOsEntity.Status)) {
        // This is the only row here given an Id, ChromeOsDeviceStatusSummaryRow. Its link points
        // to a report filtered by the status text.
        __w.Write(LS.WS.AssetPageActions.MakeSummaryRow(new LS.Models.Assets.AssetSummaryRow { Id= "ChromeOsDeviceStatusSummaryRow", Title = "Device status", Data = ChromeOsEntity.Status, Url = (General.PathPrefix() + "Report/report.aspx?det=web50getbychromeosstatus&title=All%20Chrome%20OS%20assets%20with%20the%20status%20" + HttpUtility.HtmlEncode(ChromeOsEntity.Status) + "&@status=" + HttpUtility.HtmlEncode(ChromeOsEntity.Status)) }));
        
            
            #line default
            #line hidden
            @__w.Write("\n    ");
            
            #line 66 "..\..\Asset\Summary\ChromeOsSummaryData.aspx"
}
      if (!string.IsNullOrEmpty(ChromeOsEntity.OrgUnitPath)) {
        // The OU path serves as both the report title and its @ou parameter.
        __w.Write(LS.WS.AssetPageActions.MakeSummaryRow(new LS.Models.Assets.AssetSummaryRow { Title = "OU", Data = ChromeOsEntity.OrgUnitPath, Url = (General.PathPrefix() + "Report/report.aspx?det=web50getbychromeosou&title=" + HttpUtility.HtmlEncode(ChromeOsEntity.OrgUnitPath) + "&@ou=" + HttpUtility.HtmlEncode(ChromeOsEntity.OrgUnitPath))}));
        
            
            #line default
            #line hidden
            @__w.Write("\n    ");
            
            #line 68 "..\..\Asset\Summary\ChromeOsSummaryData.aspx"
}
      if (!string.IsNullOrEmpty(ChromeOsEntity.DeviceId)) {
        __w.Write(LS.WS.AssetPageActions.MakeSummaryRow(new LS.Models.Assets.AssetSummaryRow { Title = "Device ID", Data = ChromeOsEntity.DeviceId.ToString() }));
        
            
            #line default
            #line hidden
            @__w.Write("\n    ");
            
            #line 70 "..\..\Asset\Summary\ChromeOsSummaryData.aspx"
}
      if (!string.IsNullOrEmpty(ChromeOsEntity.OrderNumber)) {
        __w.Write(LS.WS.AssetPageActions.MakeSummaryRow(new LS.Models.Assets.AssetSummaryRow { Title = "Order number", Data = ChromeOsEntity.OrderNumber }));
        
            
            #line default
            #line hidden
            @__w.Write("\n    ");
            
            #line 72 "..\..\Asset\Summary\ChromeOsSummaryData.aspx"
}
      if (ChromeOsEntity.SupportEndDate != null) {
        // Support end date uses the same per-user format as the other dates but passes no icon.
        __w.Write(LS.WS.AssetPageActions.MakeSummaryRow(new LS.Models.Assets.AssetSummaryRow { Title = "Support end date", Data = ChromeOsEntity.SupportEndDate.Value.ToString(LS.User.Current().DateTimeFormat) }));
        
            
            #line default
            #line hidden
            @__w.Write("\n    ");
            
            #line 74 "..\..\Asset\Summary\ChromeOsSummaryData.aspx"
}
      if (ChromeOsEntity.WillAutoRenew != null) {
        // A null WillAutoRenew leaves out the row entirely; true and false render as yes and no.
        __w.Write(LS.WS.AssetPageActions.MakeSummaryRow(new LS.Models.Assets.AssetSummaryRow { Title = "Will auto renew", Data = ChromeOsEntity.WillAutoRenew.Value ? "yes" : "no" }));
        
            
            #line default
            #line hidden
            @__w.Write("\n    ");
            
            #line 76 "..\..\Asset\Summary\ChromeOsSummaryData.aspx"
}
}

            
            #line default
            #line hidden
        }
        
        #pragma warning disable 1591
        
        /// <summary>
        /// Runs base initialization first, then builds the control tree and attaches the static
        /// dependencies set in the constructor. It then turns on request validation, so request
        /// collections read afterwards are checked.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void FrameworkInitialize() {
            base.FrameworkInitialize();
            this.@__BuildControlTree(this);
            this.AddWrappedFileDependencies(global::ASP.asset_summary_chromeossummarydata_aspx.@__fileDependencies);
            this.Request.ValidateInput();
        }
        
        /// <summary>
        /// Fixed value the framework uses to identify this page type's control layout; it does not
        /// depend on instance state.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override int GetTypeHashCode() {
            return -879922402;
        }
        
        /// <summary>
        /// Handles the request entirely through the base page processing.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override void ProcessRequest(System.Web.HttpContext context) {
            base.ProcessRequest(context);
        }
        
        #pragma warning restore 1591
    }
}
