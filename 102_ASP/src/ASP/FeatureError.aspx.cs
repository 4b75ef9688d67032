/*
 * Renders an HTML fragment that says a feature is disabled or that an asset limit is near, reached
 * or exceeded. Which notice appears depends on the integer "feature" request value cast to
 * FeatureErrorType. The constructor stores the page's file dependency once in static fields.
 * FrameworkInitialize then turns off view state and event validation and routes rendering to
 * __Render__control1, which writes all markup straight to the writer. Rendering packs the cached
 * License and the session asset count into a Base64 value added to the upgrade links, then writes
 * either a compact inline notice or a licenseWarning block with an icon and a message, and the
 * optional "assetpage" value switches that block to one generic message and icon.
 */
using System;
using System.Text;
using LS.Extensions;
using System.Web;

namespace ASP
{
    using LS;
    using LS.Enums;
    using LS.Controllers;
    
    #line 1 "FeatureError.aspx"
    
    #line default
    #line hidden
    
    /// <summary>
    /// Implementing IRequiresSessionState makes ASP.NET load read/write session state for each
    /// request before the page renders, and IHttpHandler lets the page serve the request itself
    /// through ProcessRequest.
    /// </summary>
    public class featureerror_aspx : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState, System.Web.IHttpHandler
    {
        /// <summary>
        /// Becomes true once the first instance has built the dependency list; being static, it is
        /// shared by every instance of this page in the application domain.
        /// </summary>
        private static bool @__initialized;
        
        /// <summary>
        /// Wrapped dependency list built by the first constructor call and handed to
        /// AddWrappedFileDependencies by FrameworkInitialize on every later instance.
        /// </summary>
        private static object @__fileDependencies;
        
        [System.Diagnostics.DebuggerNonUserCode()]
        public featureerror_aspx()
        {
            string[] dependencies;
            // Gives the Page base class this page's own app-relative virtual path.
            this.AppRelativeVirtualPath = "~/FeatureError.aspx";
            // Only the first instance builds the list; later instances skip straight to reusing
            // the stored static value.
            if ((ASP.featureerror_aspx.@__initialized == false))
            {
                dependencies = new string[1];
                dependencies[0] = "~/FeatureError.aspx";
                // Converts the single markup path into the form AddWrappedFileDependencies
                // expects, so FeatureError.aspx is registered as a file this page depends on.
                ASP.featureerror_aspx.@__fileDependencies = this.GetWrappedFileDependencies(dependencies);
                // Set only after the dependency object is stored, so an instance that sees the
                // flag also finds the list in place.
                ASP.featureerror_aspx.@__initialized = true;
            }
        }
        
        /// <summary>
        /// Typed view of the request's profile; the cast throws InvalidCastException if the
        /// configured profile is not a DefaultProfile.
        /// </summary>
        protected global::System.Web.Profile.DefaultProfile Profile
        {
            get
            {
                return ((global::System.Web.Profile.DefaultProfile)(this.Context.Profile));
            }
        }
        
        /// <summary>
        /// Returning false stops the base Page from binding methods such as Page_Load to events by
        /// name; this class defines no such handlers and does all its work in the render delegate.
        /// </summary>
        protected override bool SupportAutoEvents
        {
            get
            {
                return false;
            }
        }
        
        /// <summary>
        /// Typed access to the application object; the cast expects the application instance to be
        /// ASP.global_asax and throws InvalidCastException otherwise.
        /// </summary>
        protected global::ASP.global_asax ApplicationInstance
        {
            get
            {
                return ((global::ASP.global_asax)(this.Context.ApplicationInstance));
            }
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        private void @__BuildControlTree(ASP.featureerror_aspx @__ctrl)
        {
            @__ctrl.EnableEventValidation = false;
            @__ctrl.EnableViewState = false;
            this.InitializeCulture();
            // Registering this delegate makes the page's render step call __Render__control1 with
            // the response writer instead of rendering child controls.
            @__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.@__Render__control1));
        }
        
        /// <summary>
        /// Writes the whole response fragment. It throws before any output if "feature" is missing
        /// or not an integer, because int.Parse rejects null and non-numeric text. Any integer
        /// passes the enum cast, so a value that matches no case below still writes the surrounding
        /// licenseWarning div and table, but with an empty message cell.
        /// </summary>
        private void @__Render__control1(System.Web.UI.HtmlTextWriter @__w, System.Web.UI.Control parameterContainer)
        {
            #line 7 "FeatureError.aspx"

            // Example: ?feature=5 yields (FeatureErrorType)5, so callers must pass the integer
            // value of the enum member they mean, not its name.
            FeatureErrorType features = (FeatureErrorType) int.Parse(Request["feature"]);
            // The license is read from the application cache rather than reloaded; the cast throws
            // InvalidCastException if the cached item is another type, and reading its fields
            // throws if the cache hands back null.
            License lic = (License) CacheController.GetFromCache(CacheItem.License);
            // Builds the payload shared by the links: pid, email, licensetype, assetlimit and
            // assetcount joined as a query string, then encoded as UTF-8 bytes. String.Format
            // writes a null argument as empty text, so a missing session asset count produces
            // ...&assetcount= with nothing after it.
            byte[] toEncodeAsBytes = System.Text.ASCIIEncoding.UTF8.GetBytes(String.Format("pid={0}&email={1}&licensetype={2}&assetlimit={3}&assetcount={4}",
                                                                                    lic.OrderReference,
                                                                                    lic.Orderedby,
                                                                                    lic.Edition,
                                                                                    lic.Assets,
                                                                                    LS.User.Current().SessionObjects["assetcount"]));
            // Base64 turns every 3 bytes into 4 characters and pads the end with '=', so for
            // example a 60-byte query string becomes an 80-character value. This one string is
            // HTML-encoded into the data parameter of the links below.
            string base64String = System.Convert.ToBase64String(toEncodeAsBytes);
            

            
            #line default
            #line hidden
            
            #line 23 "FeatureError.aspx"
 // The five "near" warnings share one compact inline notice instead of the licenseWarning block;
 // every other value, including values with no enum member, goes to the else branch.
 if(features == FeatureErrorType.WarningLicenseNearImported
                || features == FeatureErrorType.WarningLicenseNearCloud || features == FeatureErrorType.WarningLicenseNearOffice365 || features == FeatureErrorType.WarningLicenseNearMicrosoftCloud || features == FeatureErrorType.WarningLicenseNearIntune)
            { 
                
            
            #line default
            #line hidden
            // Opens the inline div and the anchor; the following writes add the path segment and
            // the data query before the tag is closed.
            @__w.Write("\n    <div style=\"display:inline; color: #000000\"> Feature disabled - <a href=\"https" +
                    "://ralvorix.example/");
            
            #line 26 "FeatureError.aspx"
                        // Chooses the link's path segment. The near MicrosoftCloud, Office365 and
                        // Intune warnings reuse the description of their full warning member, the
                        // near Cloud warning uses a fixed segment, and the only other member that
                        // reaches this line, WarningLicenseNearImported, falls through to
                        // VirtualEnvironments. Example: WarningLicenseNearOffice365 writes
                        // WarningLicenseOffice365.GetDescription(), HTML-encoded.
                        @__w.Write(HttpUtility.HtmlEncode(features == FeatureErrorType.WarningLicenseNearMicrosoftCloud ? FeatureErrorType.WarningLicenseMicrosoftCloud.GetDescription() : features == FeatureErrorType.WarningLicenseNearOffice365 ? FeatureErrorType.WarningLicenseOffice365.GetDescription() : features == FeatureErrorType.WarningLicenseNearCloud ? "cloud-scanning" : features == FeatureErrorType.WarningLicenseNearIntune ? FeatureErrorType.WarningLicenseIntune.GetDescription() : "VirtualEnvironments"));
            
            #line default
            #line hidden
            // No slash is written before ?data= here, so the query follows the path segment
            // directly, unlike most links further down.
            @__w.Write("?data=");
            
            #line 26 "FeatureError.aspx"
                                                                                                                                                                                              @__w.Write(HttpUtility.HtmlEncode(base64String));
            
            #line default
            #line hidden
            // Closes the anchor and the inline div; nothing else is written for these five values.
            @__w.Write("\" target=\"_blank\"><b style=\"color: #FF8A00;\">Enable this feature</b></a></div>\n");
            
            #line 27 "FeatureError.aspx"
          
            }
            else
            {
                
            
            #line default
            #line hidden
            // Starts the div's opening tag. The id, the style value and the closing > are added
            // piece by piece by the conditions that follow, so their quotes and spacing must stay
            // in step.
            @__w.Write("\n    <div class=\"licenseWarning\" ");
            
            #line 30 "FeatureError.aspx"
                                          // Only WarningAssetsNear90 gets this id; the same value
                                          // also sets a fixed table size and adds the dismiss
                                          // table near the end.
                                          if (features == FeatureErrorType.WarningAssetsNear90) { 
            
            #line default
            #line hidden
            
            #line 30 "FeatureError.aspx"
                                                                                          @__w.Write("id=\"licenseWarningBar\""); 
            
            #line default
            #line hidden
            
            #line 30 "FeatureError.aspx"
                                                                                                                  }
            
            #line default
            #line hidden
            // The style attribute is always written, even when it is empty: style="" when neither
            // condition below holds.
            @__w.Write(" style=\"");
            
            #line 30 "FeatureError.aspx"
                                                                                                                           // assetpage=1 adds a margin. When the parameter is
                                                                                                                           // absent, Request returns null, which is not equal
                                                                                                                           // to "1", so the margin is left out.
                                                                                                                           if (Request["assetpage"] == "1") { 
            
            #line default
            #line hidden
            
            #line 30 "FeatureError.aspx"
                                                                                                                                                        @__w.Write("margin: 10px; "); 
            
            #line default
            #line hidden
            
            #line 30 "FeatureError.aspx"
                                                                                                                                                                               }
            
            #line default
            #line hidden
            
            #line 30 "FeatureError.aspx"
                   // Exceeded and reached limits get a gradient whose first 6px are solid red and
                   // the rest light grey, which draws a red bar on the left edge. Both conditions
                   // can add to the same style value, for example "margin: 10px; background: ...".
                   if (features == FeatureErrorType.WarningAssetsExceeded || features == FeatureErrorType.WarningAssetsReached) { 
            
            #line default
            #line hidden
            @__w.Write("background: linear-gradient(to right,  #ff0000 6px,#ff0000 6px,#eaeaea 6px,#ea" +
                    "eaea 100%);");
            
            #line 30 "FeatureError.aspx"
                                                                                                          }
            
            #line default
            #line hidden
            // Closes the div's opening tag and starts the layout table, whose attributes again
            // depend on the value.
            @__w.Write("\">\n        <table border=\"0\" cellspacing=\"0\" cellpadding=\"0\" ");
            
            #line 31 "FeatureError.aspx"
                                                       // WarningAssetsNear90 centres a fixed 680px by 100px
                                                       // table with 16px text; every other value keeps the
                                                       // table's default sizing.
                                                       if (features == FeatureErrorType.WarningAssetsNear90) { 
            
            #line default
            #line hidden
            
            #line 31 "FeatureError.aspx"
                                                                                                       @__w.Write("style=\"margin: auto; width: 680px; height: 100px; font-size: 16px;\""); 
            
            #line default
            #line hidden
            
            #line 31 "FeatureError.aspx"
                                                                                                                                                                    }
            
            #line default
            #line hidden
            // The first cell holds the icon, and the icon file name is chosen before the img tag
            // is written.
            @__w.Write(">\n            <tr>\n                <td valign=\"middle\">\n                    ");
            
            #line 34 "FeatureError.aspx"
                // On the asset page the icon is always the NoFeatureLicense one, whatever value
                // was requested; otherwise FeatureErrorTypeMethods.GetIcon maps the value to a
                // file name under images/.
                string f = Request["assetpage"] == "1" ? FeatureErrorTypeMethods.GetIcon(FeatureErrorType.NoFeatureLicense) : FeatureErrorTypeMethods.GetIcon(features);
            
            #line default
            #line hidden
            @__w.Write("\n                    <img src=\"");
            
            #line 35 "FeatureError.aspx"
                          // PathPrefix is written without encoding, ahead of the fixed images/
                          // folder, to form the image URL.
                          @__w.Write(General.PathPrefix());
            
            #line default
            #line hidden
            @__w.Write("images/");
            
            #line 35 "FeatureError.aspx"
                                               // The file name is HTML-encoded because it lands
                                               // inside the quoted src attribute.
                                               @__w.Write(HttpUtility.HtmlEncode(f));
            
            #line default
            #line hidden
            @__w.Write("\" ");
            
            #line 35 "FeatureError.aspx"
                                                     if (f == "Warning32.png" || f == "Error24.png") { 
            
            #line default
            #line hidden
            @__w.Write("width=\"24\" height=\"24\"");
            
            #line 35 "FeatureError.aspx"
                                                                                        } else { 
            
            #line default
            #line hidden
            @__w.Write("width=\"24\" height=\"24\"");
            
            #line 35 "FeatureError.aspx"
                                                                                                        }
            
            #line default
            #line hidden
            // Closes the icon cell and opens the full-width message cell that every message below
            // writes into.
            @__w.Write(" hspace=\"4\" align=\"absbottom\"/>\n                </td>\n                <td style=\"w" +
                    "idth: 100%;\">\n                    ");
            
            #line 38 "FeatureError.aspx"
                     // assetpage=1 replaces all the per-value messages with one generic line and
                     // skips the switch entirely.
                     if (Request["assetpage"] == "1") { 
            
            #line default
            #line hidden
            @__w.Write("\n                        You\'re missing out on additional information because o" +
                    "f your license type.&nbsp;\n                        <a href=\"https://ralvorix.e" +
                    "xample/");
            
            #line 40 "FeatureError.aspx"
                                 // Unlike most of the switch cases, the path here comes from the
                                 // requested value's own description, HTML-encoded.
                                 @__w.Write(HttpUtility.HtmlEncode(features.GetDescription()));
            
            #line default
            #line hidden
            @__w.Write("/?data=");
            
            #line 40 "FeatureError.aspx"
                                                                             @__w.Write(HttpUtility.HtmlEncode(base64String));
            
            #line default
            #line hidden
            @__w.Write("\" target=\"_blank\"><b>Enable This Feature</b></a>\n                    ");
            
            #line 41 "FeatureError.aspx"
                                                                            }
                    else
                    {
                    // Each case writes one message and, usually, a link. A value with no case
                    // writes nothing here and leaves the cell empty.
                    switch(features) {
                    
            
            #line default
            #line hidden
            
            #line 43 "FeatureError.aspx"
// NoFeatureLicense and NoAdditionalLicense write the same text and link to the release overview
// path.
case FeatureErrorType.NoFeatureLicense :
                    
            
            #line default
            #line hidden
            @__w.Write("\n                                    Some features are disabled for your license" +
                    " type. Learn how you can <a href=\"https://ralvorix.example/release-overview/?data=" +
                    "");
            
            #line 45 "FeatureError.aspx"
                                                                                                                                              @__w.Write(HttpUtility.HtmlEncode(base64String));
            
            #line default
            #line hidden
            @__w.Write("\" target=\"_blank\"><b>enable these features</b></a>.\n                                " +
                    "    ");
            
            #line 46 "FeatureError.aspx"
                                    break;
                    
            
            #line default
            #line hidden
            
            #line 47 "FeatureError.aspx"
case FeatureErrorType.NoAdditionalLicense :
                    
            
            #line default
            #line hidden
            @__w.Write("\n                                    Some features are disabled for your license" +
                    " type. Learn how you can <a href=\"https://ralvorix.example/release-overview/?data=" +
                    "");
            
            #line 49 "FeatureError.aspx"
                                                                                                                                              @__w.Write(HttpUtility.HtmlEncode(base64String));
            
            #line default
            #line hidden
            @__w.Write("\" target=\"_blank\"><b>enable these features</b></a>.\n                                " +
                    "    ");
            
            #line 50 "FeatureError.aspx"
                                    break;
                    // These three values share one body; the path segment is Exchange only for
                    // LicenseLimitExchange and VirtualEnvironments for the other two.
                    case FeatureErrorType.LicenseLimit : 
                    
            
            #line default
            #line hidden
            case FeatureErrorType.WarningLicenseVirtualMachine : 
                    
            
            #line default
            #line hidden
            case FeatureErrorType.LicenseLimitExchange : 
                    
            
            #line default
            #line hidden
            @__w.Write("\n                                    This feature is disabled for your license" +
                    " type. Learn how you can <a href=\"https://ralvorix.example/");
            
            #line 53 "FeatureError.aspx"
                                                                        // Written without HTML encoding because both
                                                                        // possible values are fixed literals.
                                                                        @__w.Write(features == FeatureErrorType.LicenseLimitExchange ? "Exchange" : "VirtualEnvironments");
            
            #line default
            #line hidden
            @__w.Write("/?data=");
            
            #line 53 "FeatureError.aspx"
                                                                                                                                                                                                                        @__w.Write(HttpUtility.HtmlEncode(base64String));
            
            #line default
            #line hidden
            @__w.Write("\" target=\"_blank\"><b>enable this feature</b>.</a>\n                                " +
                    "    ");
            
            #line 54 "FeatureError.aspx"
                                    break;
                    // Wrapped in an inline div with a smaller 13px font, unlike the plain-text
                    // license-limit messages around it.
                    case FeatureErrorType.LicenseLimitImported:
                    
            
            #line default
            #line hidden
            @__w.Write("\n                                    <div style=\"display:inline; font-size:13px;" +
                    "\">This feature is disabled for your license type. Learn how you can <a href=\"htt" +
                    "ps://ralvorix.example/release-overview/?data=");
            
            #line 56 "FeatureError.aspx"
                                             @__w.Write(HttpUtility.HtmlEncode(base64String));
            
            #line default
            #line hidden
            @__w.Write("\" target=\"_blank\"><b>enable this feature</b>.</a></div>\n                            " +
                    "        ");
            
            #line 57 "FeatureError.aspx"
                                    break;
                    case FeatureErrorType.WarningLicenseNearImported: 
                    
            
            #line default
            #line hidden
            @__w.Write("\n                                    <div style=\"display:inline; color: #000000" +
                    "\"> Feature disabled - <a href=\"https://ralvorix.example/release-overview/?data=");
            
            #line 59 "FeatureError.aspx"
                                                                                                            @__w.Write(HttpUtility.HtmlEncode(base64String));
            
            #line default
            #line hidden
            @__w.Write("\" target=\"_blank\"><b >Enable this feature</b></a></div>\n                        " +
                    "            ");
            
            #line 60 "FeatureError.aspx"
                                    break;
                    // LicenseLimitCustomOid and WarningLicenseCustomOid link to the same CustomOID
                    // path and differ only in wording.
                    case FeatureErrorType.LicenseLimitCustomOid : 
                    
            
            #line default
            #line hidden
            @__w.Write("\n                                    This feature is disabled for your license" +
                    " type. Learn how you can <a href=\"https://ralvorix.example/CustomOID/?data=");
            
            #line 62 "FeatureError.aspx"
                                                                                              @__w.Write(HttpUtility.HtmlEncode(base64String));
            
            #line default
            #line hidden
            @__w.Write("\" target=\"_blank\"><b>enable this feature</b>.</a>\n                                " +
                    "    ");
            
            #line 63 "FeatureError.aspx"
                                    break;
                    // From here most cases follow one pattern: a fixed "is disabled" sentence,
                    // then an Enable link whose data parameter carries the license payload.
                    case FeatureErrorType.LicenseLimitLsAgent : 
                    
            
            #line default
            #line hidden
            @__w.Write("\n                                    LsAgent Scanning is disabled. <a href=\"htt" +
                    "ps://ralvorix.example/LsAgent/?data=");
            
            #line 65 "FeatureError.aspx"
                                                                                        @__w.Write(HttpUtility.HtmlEncode(base64String));
            
            #line default
            #line hidden
            @__w.Write("\" target=\"_blank\"><b>Enable</b></a>\n                                    ");
            
            #line 66 "FeatureError.aspx"
                                    break;
                    case FeatureErrorType.WarningLicenseCustomOid : 
                    
            
            #line default
            #line hidden
            @__w.Write("\n                                    Custom OID Scanning is disabled. <a href=\"" +
                    "https://ralvorix.example/CustomOID/?data=");
            
            #line 68 "FeatureError.aspx"
                                                                                               @__w.Write(HttpUtility.HtmlEncode(base64String));
            
            #line default
            #line hidden
            @__w.Write("\" target=\"_blank\"><b>Enable</b></a>\n                                    ");
            
            #line 69 "FeatureError.aspx"
                                    break;
                    // Exchange server information links to the same Exchange path that
                    // LicenseLimitExchange uses above.
                    case FeatureErrorType.WarningLicenseServerInformation:
                    
            
            #line default
            #line hidden
            @__w.Write("\n                                    Microsoft Exchange Server Information is " +
                    "disabled. <a href=\"https://ralvorix.example/Exchange/?data=");
            
            #line 71 "FeatureError.aspx"
                                                                                                 @__w.Write(HttpUtility.HtmlEncode(base64String));
            
            #line default
            #line hidden
            @__w.Write("\" target=\"_blank\"><b >Enable</b></a>\n                                    ");
            
            #line 72 "FeatureError.aspx"
                                    break;
                    // vCenter and XenServer both link to the VirtualEnvironments path, which the
                    // near-imported inline notice also falls back to.
                    case FeatureErrorType.WarningLicenseVCenter:
                    
            
            #line default
            #line hidden
            @__w.Write("\n                                    VMware vCenter Scanning is disabled. <a h" +
                    "ref=\"https://ralvorix.example/VirtualEnvironments/?data=");
            
            #line 74 "FeatureError.aspx"
                                                                                                @__w.Write(HttpUtility.HtmlEncode(base64String));
            
            #line default
            #line hidden
            @__w.Write("\" target=\"_blank\"><b>Enable</b></a>\n                                    ");
            
            #line 75 "FeatureError.aspx"
                                    break;
                    case FeatureErrorType.WarningLicenseXenServer: 
                    
            
            #line default
            #line hidden
            @__w.Write("\n                                    Citrix XenServer Scanning is disabled. <a" +
                    " href=\"https://ralvorix.example/VirtualEnvironments/?data=");
            
            #line 77 "FeatureError.aspx"
                                                                                                       @__w.Write(HttpUtility.HtmlEncode(base64String));
            
            #line default
            #line hidden
            @__w.Write("\" target=\"_blank\"><b>Enable</b></a>\n                                    ");
            
            #line 78 "FeatureError.aspx"
                                    break;
                    // NoFolders and NoAutoupdate link to one fixed page with no data parameter, so
                    // the license payload is not sent for them.
                    case FeatureErrorType.NoFolders:
                    
            
            #line default
            #line hidden
            @__w.Write("\n                                    <div style=\"display:inline; font-size:12p" +
                    "x;\">This feature is disabled for your license type. Learn how you can <a href=\"" +
                    "https://www.ralvorix.example/classic/\" target=\"_blank\"><b>enable this feature</b>" +
                    ".</a></div>\n                                    ");
            
            #line 80 "FeatureError.aspx"
                                    break;
                    // WarningLicenseAssetsNear90 gives the limit and the percentage in one line
                    // and keeps the default layout; it gets none of the id, table sizing, extra
                    // cell or dismiss table that WarningAssetsNear90 receives.
                    case FeatureErrorType.WarningLicenseAssetsNear90:
                    
            
            #line default
            #line hidden
            @__w.Write("\n                                    <strong>License Warning</strong> | Your lic" +
                    "ense is limited to ");
            
            #line 82 "FeatureError.aspx"
                                                            // The license's asset limit is written as is, so a
                                                            // limit of 100 gives "limited to 100 assets".
                                                            @__w.Write(lic.Assets);
            
            #line default
            #line hidden
            @__w.Write(" assets. You\'ve reached <b>");
            
            #line 82 "FeatureError.aspx"
                                                                                    // The percentage is whatever AssetPercentageInUse
                                                                                    // returns for the session asset count, followed by
                                                                                    // &#37;, the HTML entity for %. The (int) unboxing
                                                                                    // throws if that session entry is null or not a
                                                                                    // boxed int, so the count must be stored before this
                                                                                    // page renders.
                                                                                    @__w.Write(HttpUtility.HtmlEncode(lic.AssetPercentageInUse((int) LS.User.Current().SessionObjects["assetcount"])));
            
            #line default
            #line hidden
            @__w.Write("&#37;</b>. | <a href=\"https://ralvorix.example/limitnear/?data=");
            
            #line 82 "FeatureError.aspx"
                                                                                                                                                                                          @__w.Write(HttpUtility.HtmlEncode(base64String));
            
            #line default
            #line hidden
            @__w.Write("\" target=\"_blank\"><b>Upgrade Your License</b></a>\n                                " +
                    "    ");
            
            #line 83 "FeatureError.aspx"
                                    break;
                    // In the near-90 bar, after the percentage this case closes the message cell
                    // and opens a second cell for the upgrade button, so the shared closing tags
                    // after the switch close that button cell instead.
                    case FeatureErrorType.WarningAssetsNear90:
                    
            
            #line default
            #line hidden
            @__w.Write("\n                                        <strong>License Warning</strong> | You\'" +
                    "ve reached <b>");
            
            #line 85 "FeatureError.aspx"
                                                        // Uses the same percentage call, and has the same
                                                        // session requirement, as the
                                                        // WarningLicenseAssetsNear90 text above.
                                                        @__w.Write(HttpUtility.HtmlEncode(lic.AssetPercentageInUse((int) LS.User.Current().SessionObjects["assetcount"])));
            
            #line default
            #line hidden
            @__w.Write("&#37;</b> of your asset limit.\n                                    </td>\n            " +
                    "                        <td>\n                                        <a style=" +
                    "\"float: left; margin-top: -5px;\" class=\"upgradeLicenseButton\" href=\"https://" +
                    "ralvorix.example/limitnear/?data=");
            
            #line 87 "FeatureError.aspx"
                                                                                                                                                                                                                                        @__w.Write(HttpUtility.HtmlEncode(base64String));
            
            #line default
            #line hidden
            @__w.Write("\" target=\"_blank\" style=\"margin-left: 10px;\">Upgrade Your License</a>\n              " +
                    "                      ");
            
            #line 88 "FeatureError.aspx"
                                    break;
                    // Exceeded and reached use the same wording apart from the verb and the link
                    // path, and both already got the red bar in the div's style.
                    case FeatureErrorType.WarningAssetsExceeded:
                    
            
            #line default
            #line hidden
            @__w.Write("\n                                    <strong>License Error</strong> | You\'ve ex" +
                    "ceeded your asset limit of ");
            
            #line 90 "FeatureError.aspx"
                                                           // lic.Assets is the licensed limit, not the current
                                                           // count, which only appears inside the payload.
                                                           @__w.Write(lic.Assets);
            
            #line default
            #line hidden
            @__w.Write(" assets. To continue scanning, please <a href=\"https://ralvorix.example/limitexceed" +
                    "ed/?data=");
            
            #line 90 "FeatureError.aspx"
                                                                                                                                                                                           @__w.Write(HttpUtility.HtmlEncode(base64String));
            
            #line default
            #line hidden
            @__w.Write("\" target=\"_blank\"><b style=\"color: #ff0000;\">upgrade your license</b></a>. Or c" +
                    "onnect to the cloud.\n                                    ");
            
            #line 91 "FeatureError.aspx"
                                    break;
                    case FeatureErrorType.WarningAssetsReached:
                    
            
            #line default
            #line hidden
            @__w.Write("\n                                    <strong>License Error</strong> | You\'ve re" +
                    "ached your asset limit of ");
            
            #line 93 "FeatureError.aspx"
                                                          @__w.Write(lic.Assets);
            
            #line default
            #line hidden
            @__w.Write(" assets. To continue scanning, please <a href=\"https://ralvorix.example/limitreach" +
                    "ed/?data=");
            
            #line 93 "FeatureError.aspx"
                                                                                                                                                                                             @__w.Write(HttpUtility.HtmlEncode(base64String));
            
            #line default
            #line hidden
            @__w.Write("\" target=\"_blank\"><b style=\"color: #ff0000;\">upgrade your license</b></a>. Or c" +
                    "onnect to the cloud.\n                                    ");
            
            #line 94 "FeatureError.aspx"
                                    break;
                    // Office365, Microsoft cloud and Intune each have a short warning form and a
                    // longer license-type form, and each pair links to the same path.
                    case FeatureErrorType.WarningLicenseOffice365 : 
                    
            
            #line default
            #line hidden
            @__w.Write("\n                                    Office365 Scanning is disabled. <a href=\"h" +
                    "ttps://www.ralvorix.example/office-365-scanning/?data=");
            
            #line 96 "FeatureError.aspx"
                                                                                                    @__w.Write(HttpUtility.HtmlEncode(base64String));
            
            #line default
            #line hidden
            @__w.Write("\" target=\"_blank\"><b>Enable</b></a>\n                                    ");
            
            #line 97 "FeatureError.aspx"
                                    break;
                    case FeatureErrorType.WarningLicenseMicrosoftCloud:
                    
            
            #line default
            #line hidden
            @__w.Write("\n                                        Microsoft Cloud Service Scanning is d" +
                    "isabled. <a href=\"https://www.ralvorix.example/microsoft-cloud-services/?data=");
            
            #line 99 "FeatureError.aspx"
                                                                                                    @__w.Write(HttpUtility.HtmlEncode(base64String));
            
            #line default
            #line hidden
            @__w.Write("\" target=\"_blank\"><b>Enable</b></a>\n                                        ");
            
            #line 100 "FeatureError.aspx"
                                    break;
                    // The AWS and Azure warnings and LicenseLimitAmazon all link to the same cloud
                    // scanning path that the near-cloud inline notice uses.
                    case FeatureErrorType.WarningLicenseAmazon: 
                    
            
            #line default
            #line hidden
            @__w.Write("\n                                    AWS Scanning is disabled. <a href=\"https:" +
                    "//ralvorix.example/cloud-scanning/?data=");
            
            #line 102 "FeatureError.aspx"
                                                                                       @__w.Write(HttpUtility.HtmlEncode(base64String));
            
            #line default
            #line hidden
            @__w.Write("\" target=\"_blank\"><b>Enable</b></a>\n                                    ");
            
            #line 103 "FeatureError.aspx"
                                    break;
                    case FeatureErrorType.LicenseLimitAmazon:
                    
            
            #line default
            #line hidden
            @__w.Write("\n                                    This feature is disabled for your license" +
                    " type. Learn how you can <a href=\"https://ralvorix.example/cloud-scanning/?data=");
            
            #line 105 "FeatureError.aspx"
                                                                                                  @__w.Write(HttpUtility.HtmlEncode(base64String));
            
            #line default
            #line hidden
            @__w.Write("\" target=\"_blank\"><b>enable this feature</b>.</a>\n                                " +
                    "    ");
            
            #line 106 "FeatureError.aspx"
                                    break;
                    case FeatureErrorType.LicenseLimitOffice365:
                    
            
            #line default
            #line hidden
            @__w.Write("\n                                        This feature is disabled for your lice" +
                    "nse type. Learn how you can <a href=\"https://ralvorix.example/office-365-scanning/" +
                    "?data=");
            
            #line 108 "FeatureError.aspx"
                                                                                                    @__w.Write(HttpUtility.HtmlEncode(base64String));
            
            #line default
            #line hidden
            @__w.Write("\" target=\"_blank\"><b>enable this feature</b>.</a>\n                                        ");
            
            #line 109 "FeatureError.aspx"
                                    break;
                    case FeatureErrorType.LicenseLimitMicrosoftCloud:
                    
            
            #line default
            #line hidden
            @__w.Write("\n                                        This feature is disabled for your lice" +
                    "nse type. Learn how you can <a href=\"https://www.ralvorix.example/microsoft-cloud-s" +
                    "ervices/?data=");
            
            #line 111 "FeatureError.aspx"
                                                                                                    @__w.Write(HttpUtility.HtmlEncode(base64String));
            
            #line default
            #line hidden
            @__w.Write("\" target=\"_blank\"><b>enable this feature</b>.</a>\n                                        ");
            
            #line 112 "FeatureError.aspx"
                                    break;
                    // The Intune limit and warning share a path, while the near-Intune inline
                    // notice builds its segment from WarningLicenseIntune's description.
                    case FeatureErrorType.LicenseLimitIntune:
                    
            
            #line default
            #line hidden
            @__w.Write("\n                                        This feature is disabled for your lice" +
                    "nse type. Learn how you can <a href=\"https://ralvorix.example/intune-scanning/?dat" +
                    "a=");
            
            #line 114 "FeatureError.aspx"
                                                                                                 @__w.Write(HttpUtility.HtmlEncode(base64String));
            
            #line default
            #line hidden
            @__w.Write("\" target=\"_blank\"><b>enable this feature</b>.</a>\n                                        ");
            
            #line 115 "FeatureError.aspx"
                                    break;
                    case FeatureErrorType.WarningLicenseAzure: 
                    
            
            #line default
            #line hidden
            @__w.Write("\n                                    Azure Scanning is disabled. <a href=\"http" +
                    "s://ralvorix.example/cloud-scanning/?data=");
            
            #line 117 "FeatureError.aspx"
                                                                                      @__w.Write(HttpUtility.HtmlEncode(base64String));
            
            #line default
            #line hidden
            @__w.Write("\" target=\"_blank\"><b>Enable</b></a>\n                                    ");
            
            #line 118 "FeatureError.aspx"
                                    break;
                    case FeatureErrorType.WarningLicenseIntune:
                    
            
            #line default
            #line hidden
            @__w.Write("\n\t                                Intune Scanning is disabled. <a href=\"https:/" +
                    "/ralvorix.example/intune-scanning/?data=");
            
            #line 120 "FeatureError.aspx"
                                                                                       @__w.Write(HttpUtility.HtmlEncode(base64String));
            
            #line default
            #line hidden
            @__w.Write("\" target=\"_blank\"><b>Enable</b></a>\n\t                                ");
            
            #line 121 "FeatureError.aspx"
                                    break;
                    // The performance, cluster and device-integration warnings that follow each
                    // link to their own fixed path with the license payload.
                    case FeatureErrorType.WarningLicenseWindowsPerformance:
                    
            
            #line default
            #line hidden
            @__w.Write("\n\t                                Windows Performance Scanning is disabled. <" +
                    "a href=\"https://www.ralvorix.example/performance-counter-scanning/?data=");
            
            #line 123 "FeatureError.aspx"
                                                                                                        @__w.Write(HttpUtility.HtmlEncode(base64String));
            
            #line default
            #line hidden
            @__w.Write("\" target=\"_blank\"><b>Enable</b></a>\n\t                                ");
            
            #line 124 "FeatureError.aspx"
                                    break;
                    case FeatureErrorType.WarningLicenseLinuxPerformance:
                    
            
            #line default
            #line hidden
            @__w.Write("\n                                    Linux Performance Scanning is disabled. <" +
                    "a href=\"https://www.ralvorix.example/Linux-Performance-Counters/?data=");
            
            #line 126 "FeatureError.aspx"
                                                                                                        @__w.Write(HttpUtility.HtmlEncode(base64String));
            
            #line default
            #line hidden
            @__w.Write("\" target=\"_blank\"><b>Enable</b></a>\n                                    ");
            
            #line 127 "FeatureError.aspx"
                                    break;
                    case FeatureErrorType.WarningLicenseSqlCluster:
                    
            
            #line default
            #line hidden
            @__w.Write("\n                                    SQL Server Cluster Scanning is disabled. <" +
                    "a href=\"https://www.ralvorix.example/sql-server-cluster-scanning/?data=");
            
            #line 129 "FeatureError.aspx"
                                                                                                        @__w.Write(HttpUtility.HtmlEncode(base64String));
            
            #line default
            #line hidden
            @__w.Write("\" target=\"_blank\"><b>Enable</b></a>\n                                    ");
            
            #line 130 "FeatureError.aspx"
                                    break;
                    // As with the asset-page message, the path is the requested value's own
                    // description rather than a fixed segment.
                    case FeatureErrorType.LicenseLimitAgent :
                    
            
            #line default
            #line hidden
            @__w.Write("\n                                    This feature is disabled for your license" +
                    " type. Learn how you can <a href=\"https://ralvorix.example/");
            
            #line 132 "FeatureError.aspx"
                                                                        @__w.Write(HttpUtility.HtmlEncode(features.GetDescription()));
            
            #line default
            #line hidden
            @__w.Write("/?data=");
            
            #line 132 "FeatureError.aspx"
                                                                                                       @__w.Write(HttpUtility.HtmlEncode(base64String));
            
            #line default
            #line hidden
            @__w.Write("\" target=\"_blank\"><b>enable this feature</b>.</a>\n                                " +
                    "    ");
            
            #line 133 "FeatureError.aspx"
                                    break;
                    case FeatureErrorType.WarningLicenseChromeOs :
                    
            
            #line default
            #line hidden
            @__w.Write("\n                                    Chrome OS Scanning is disabled. <a href=\"" +
                    "https://www.ralvorix.example/Chromebook-Scanning/?data=");
            
            #line 135 "FeatureError.aspx"
                                                                                                 @__w.Write(HttpUtility.HtmlEncode(base64String));
            
            #line default
            #line hidden
            @__w.Write("\" target=\"_blank\"><b>Enable</b></a>\n                                    ");
            
            #line 136 "FeatureError.aspx"
                                    break;
                    case FeatureErrorType.WarningLicenseMicrosoftCluster:
                    
            
            #line default
            #line hidden
            @__w.Write("\n                                    Microsoft Cluster Scanning is disabled. <" +
                    "a href=\"https://www.ralvorix.example/Microsoft-Cluster-Scanning/?data=");
            
            #line 138 "FeatureError.aspx"
                                                                                                    @__w.Write(HttpUtility.HtmlEncode(base64String));
            
            #line default
            #line hidden
            @__w.Write("\" target=\"_blank\"><b>Enable</b></a>\n                                    ");
            
            #line 139 "FeatureError.aspx"
                                    break;
                    case FeatureErrorType.WarningLicenseAirwatch :
                    
            
            #line default
            #line hidden
            @__w.Write("\n                                    VMwareWorkspaceOneUEM Scanning is disabled" +
                    ". <a href=\"https://www.ralvorix.example/Vmware-Airwatch/?data=");
            
            #line 141 "FeatureError.aspx"
                                                                                          @__w.Write(HttpUtility.HtmlEncode(base64String));
            
            #line default
            #line hidden
            @__w.Write("\" target=\"_blank\"><b>Enable</b></a>\n                                    ");
            
            #line 142 "FeatureError.aspx"
                                    break;
                    case FeatureErrorType.WarningLicenseSccm:
                    
            
            #line default
            #line hidden
            @__w.Write("\n                                    SCCM Scanning is disabled. <a href=\"https:" +
                    "//www.ralvorix.example/Sccm-Integration/?data=");
            
            #line 144 "FeatureError.aspx"
                                                                                           @__w.Write(HttpUtility.HtmlEncode(base64String));
            
            #line default
            #line hidden
            @__w.Write("\" target=\"_blank\"><b>Enable</b></a>\n                                    ");
            
            #line 145 "FeatureError.aspx"
                                    break;
                    // LicenseLimitECI uses the short "is disabled" wording with an Enable link
                    // rather than the license-type sentence.
                    case FeatureErrorType.LicenseLimitECI:
                    
            
            #line default
            #line hidden
            @__w.Write("\n                                    Asset Radar is disabled. <a href=\"https://" +
                    "www.ralvorix.example/Asset-Radar/?data=");
            
            #line 147 "FeatureError.aspx"
                                                                                          @__w.Write(HttpUtility.HtmlEncode(base64String));
            
            #line default
            #line hidden
            @__w.Write("\" target=\"_blank\"><b>Enable</b></a>\n                                    ");
            
            #line 148 "FeatureError.aspx"
                                    break;
                    // Same fixed link and no payload as NoFolders, with wording about auto-update.
                    case FeatureErrorType.NoAutoupdate:
                    
            
            #line default
            #line hidden
            @__w.Write("\n                                    <div style=\"display:inline; font-size:12p" +
                    "x;\">Auto-update is disabled without a license. Learn how you can <a href=\"https" +
                    "://www.ralvorix.example/classic/\" target=\"_blank\"><b>enable this feature</b>.</a>" +
                    "</div>\n                                    ");
            
            #line 150 "FeatureError.aspx"
                                    break;
                    // NoAutoupdateTime writes advice only, with no link and no license payload.
                    case FeatureErrorType.NoAutoupdateTime:
                    
            
            #line default
            #line hidden
            @__w.Write("\n                                        Choose your auto-update maintenance hou" +
                    "rs carefully. Configure other scan server jobs like scanning and deployments to u" +
                    "se other time frames, as these jobs will be interrupted by auto-updates.\n        " +
                    "                                ");
            
            #line 152 "FeatureError.aspx"
                                    break;
                    case FeatureErrorType.WarningLicenseCredentialFreeIp:
                    
            
            #line default
            #line hidden
            // The feature name goes through HtmlEncode even though it is a literal, so any <, > or
            // & added to it later would be escaped in the output.
            @__w.Write(HttpUtility.HtmlEncode("Credential-free Device Recognition"));
            
            #line 153 "FeatureError.aspx"
                                                                                 @__w.Write(" is disabled. <a href=\"https://www.ralvorix.example/credential-free-device-re" +
                                                                                 "cognition/?data=");
            
            #line default
            #line hidden
            
            #line 153 "FeatureError.aspx"
                                                                                                                                                                   @__w.Write(HttpUtility.HtmlEncode(base64String));
            
            #line default
            #line hidden
            @__w.Write("\" target=\"_blank\"><b>Enable</b></a>\n                                    ");
            
            #line 154 "FeatureError.aspx"
                                    break;
                    case FeatureErrorType.AncxCloudText:
                    
            
            #line default
            #line hidden
            
            #line 155 "FeatureError.aspx"
                                    // AncxCloudText links to a fixed help page without the data
                                    // parameter.
                                    @__w.Write(HttpUtility.HtmlEncode("Ralvorix Cloud"));
            
            #line default
            #line hidden
            
            #line 155 "FeatureError.aspx"
                                                                                    @__w.Write(" is disabled without a license. <a href=\"https://www.ralvorix.example/knowledgebas" +
                                                                                    "e/cloud\" target=\"_blank\"><b>More info</b></a>\n                                    ");
            
            #line default
            #line hidden
            
            #line 156 "FeatureError.aspx"
                                    break;
                    } 
                    }
            
            #line default
            #line hidden
            // Closes whichever message cell is still open (the second button cell for
            // WarningAssetsNear90), then the row and the layout table.
            @__w.Write("\n                </td>\n            </tr>\n        </table>\n        ");
            
            #line 161 "FeatureError.aspx"
         // Only the near-90 bar gets the closeLicenseWarning table, which holds a dismiss icon and
         // a Hide label; the table itself carries no event handler.
         if (features == FeatureErrorType.WarningAssetsNear90) { 
            
            #line default
            #line hidden
            @__w.Write("\n            <table id=\"closeLicenseWarning\">\n                <tr>\n     " +
                    "               <td>\n                        <img alt=\"\" src=\"");
            
            #line 164 "FeatureError.aspx"
                                     @__w.Write(General.PathPrefix());
            
            #line default
            #line hidden
            @__w.Write("images/closesmall.png\" align=\"absbottom\" width=\"10\" height=\"10\" title=\"Dismiss" +
                    "\" />\n                    </td>\n                    <td>\n                   " +
                    "     Hide\n                    </td>\n                </tr>\n            </tab" +
                    "le>\n        ");
            
            #line 170 "FeatureError.aspx"
         } 
            
            #line default
            #line hidden
            // Closes the licenseWarning div opened at the start of the else branch.
            @__w.Write("\n    </div>\n");
            
            #line 172 "FeatureError.aspx"
          
            }

            
            #line default
            #line hidden
        }
        
        /// <summary>
        /// Runs when Page.ProcessRequest starts the lifecycle, after the constructor. The base
        /// initialization comes first, then the control tree that installs the render delegate,
        /// then the dependencies the constructor already placed in the static field.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        protected override void FrameworkInitialize()
        {
            base.FrameworkInitialize();
            this.@__BuildControlTree(this);
            this.AddWrappedFileDependencies(ASP.featureerror_aspx.@__fileDependencies);
        }
        
        /// <summary>
        /// Returns a fixed number, so every instance of this page type reports the same hash.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        public override int GetTypeHashCode()
        {
            return 1065094790;
        }
        
        /// <summary>
        /// Passes the request straight to Page.ProcessRequest, which runs the page lifecycle,
        /// including FrameworkInitialize and the render delegate.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        public override void ProcessRequest(System.Web.HttpContext context)
        {
            base.ProcessRequest(context);
        }
    }
}
