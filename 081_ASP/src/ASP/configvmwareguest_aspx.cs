/*
 * Serves the configvmwareguest.aspx page inside the asset.master layout and shows the properties
 * of a VMware guest for the asset named in the query string. The constructor computes the file
 * dependency list once per type. FrameworkInitialize attaches that list, builds the control tree
 * and enables request validation. The 'assetdetail' slot is drawn by __RenderContent2, which
 * checks the EditAsset permission and embeds the hardware configuration menu. It then does one of
 * three things: embeds a feature error page, lists the non-empty public properties of
 * VirtualMachine as striped table rows, or prints 'No information found.'
 */
namespace ASP {
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Web;
    using System.Web.Caching;
    using System.Web.DynamicData;
    using System.Web.Security;
    using System.Web.SessionState;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;
    using System.Web.UI.WebControls.WebParts;
    using System.Web.Profile;
    
    
    /// <summary>
    ///configvmwareguest_aspx 的 ASP.NET 应用程序强类型页模板
    ///</summary>
    public class configvmwareguest_aspx : global::Configvmwareguest, System.Web.SessionState.IRequiresSessionState {
        /// <summary>
        /// Becomes true after the first construction has stored the dependency list, so later
        /// instances reuse the stored value.
        /// </summary>
        private static bool @__initialized;
        /// <summary>
        /// Holds the wrapped dependency paths from GetWrappedFileDependencies; every instance adds
        /// them in FrameworkInitialize.
        /// </summary>
        private static object @__fileDependencies;
        
        /// <summary>
        ///构造函数 configvmwareguest_aspx。
        ///</summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public configvmwareguest_aspx() {
            string[] dependencies;
            this.AppRelativeVirtualPath = "~/configvmwareguest.aspx";
            // The list has six entries, including the page's code file configvmwareguest.aspx.cs,
            // besides the page itself and both master pages with their code files.
            if ((global::ASP.configvmwareguest_aspx.@__initialized == false)) {
                dependencies = new string[6];
                dependencies[0] = "~/configvmwareguest.aspx";
                dependencies[1] = "~/asset.master";
                dependencies[2] = "~/asset.master.cs";
                dependencies[3] = "~/main.master";
                dependencies[4] = "~/main.master.cs";
                dependencies[5] = "~/configvmwareguest.aspx.cs";
                global::ASP.configvmwareguest_aspx.@__fileDependencies = this.GetWrappedFileDependencies(dependencies);
                global::ASP.configvmwareguest_aspx.@__initialized = true;
            }
        }
        
        /// <summary>
        ///__BuildControlContent1 方法。
        ///</summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControlContent1(global::System.Web.UI.Control @__ctrl) {
            
            #line 4 "configvmwareguest.aspx"
            
            #line default
            #line hidden
        }
        
        /// <summary>
        ///__BuildControlContent2 方法。
        ///</summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControlContent2(global::System.Web.UI.Control @__ctrl) {
            
            #line 6 "configvmwareguest.aspx"
            // The slot's content is produced by __RenderContent2 at render time rather than by
            // child controls, so VirtualMachine and Master are read only while the page renders.
            @__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.@__RenderContent2));

            #line default
            #line hidden
        }
        
        private void __RenderContent2(global::System.Web.UI.HtmlTextWriter @__w, global::System.Web.UI.Control parameterContainer) {
            
            #line 7 "configvmwareguest.aspx"
 @__w.Write("\n    ");
            
            #line default
            #line hidden
            
            #line 8 "configvmwareguest.aspx"
// The EditAsset permission check runs before any of the slot's table markup is written.
LS.User.Current().CheckRoleRedirect(LS.Enums.Permission.EditAsset);
// Counter for row striping; it starts at 1 and rises only when a property row is actually written.
int BGRow = 1;

            
            #line default
            #line hidden
            
            #line 9 "configvmwareguest.aspx"
 @__w.Write("\n\n    <table width=\"100%\" border=\"0\" cellspacing=\"0\" cellpadding=\"0\">\n        <tr" +
                    ">\n            <td>\n                <table width=\"100%\" border=\"0\" cellpadding=\"0\" " +
                    "cellspacing=\"0\" class=\"compmenu\" style=\"border-bottom: 1px solid #CCCCCC;\">\n       " +
                    "             <tr>\n                        <td>\n                            <table bor" +
                    "der=\"0\" cellpadding=\"1\" cellspacing=\"0\">\n                                <tr>\n   " +
                    "                                 ");
            
            #line default
            #line hidden
            
            #line 27 "configvmwareguest.aspx"
       
            // Builds the query string suffix for the hardware menu: the win, lin, vm, xen and
            // showAzure values are forwarded URL-encoded, and fromhardwarepage is always sent as
            // 0. A missing value encodes to null and adds nothing. For example, a request carrying
            // only vm=1 gives &win=&lin=&vm=1&xen=&showAzure=&fromhardwarepage=0.
            string fromhardwarepage = "&win=" + HttpUtility.UrlEncode(Request["win"]) + "&lin=" + HttpUtility.UrlEncode(Request["lin"]) + "&vm=" + HttpUtility.UrlEncode(Request["vm"]) + "&xen=" + HttpUtility.UrlEncode(Request["xen"]) + "&showAzure=" + HttpUtility.UrlEncode(Request["showAzure"]) + "&fromhardwarepage=0";
            
            #line default
            #line hidden
            
            #line 29 "configvmwareguest.aspx"
 @__w.Write("\n                                    <td>\n                                    " +
                    "    ");
            
            #line default
            #line hidden
            
            #line 30 "configvmwareguest.aspx"
// Runs HardwareConfigMenu.aspx inside this request, passing the encoded assetid and maindet plus
// the suffix above; its output lands in the menu cell of the current response.
Server.Execute(LS.General.PathPrefix() + "HardwareConfigMenu.aspx?AssetID=" + HttpUtility.UrlEncode(Request["assetid"]) + "&maindet=" + HttpUtility.UrlEncode(Request["maindet"]) + fromhardwarepage);

            
            #line default
            #line hidden
            
            #line 30 "configvmwareguest.aspx"
                                                                                                                                                                                                                                                                                                                                                                                                          
            
            #line default
            #line hidden
            
            #line 31 "configvmwareguest.aspx"
 @__w.Write("\n                                    </td>\n                                </tr>\n" +
                    "                            </table>\n                        </td>\n            " +
                    "        </tr>\n                </table>\n            </td>\n        </tr>\n  " +
                    "      ");
            
            #line default
            #line hidden
            
            #line 40 "configvmwareguest.aspx"
 // There are three outcomes. Without feature access, only the feature error page is embedded. With
 // access and a loaded VirtualMachine, the property table is written. With access but no
 // VirtualMachine, the message after the table is shown. HasAccessToFeatures is evaluated again at
 // that later check.
 if (!((assetmaster)Master).license.HasAccessToFeatures()) { 
            
            #line default
            #line hidden
            
            #line 41 "configvmwareguest.aspx"
 @__w.Write("\n        <tr>\n            <td>\n                ");
            
            #line default
            #line hidden
            
            #line 44 "configvmwareguest.aspx"
           // Passes assetpage=1 and the feature number as query values to FeatureError.aspx, whose
           // output fills this row's cell.
           Server.Execute(LS.General.PathPrefix() + "FeatureError.aspx?assetpage=1&feature=" + 6);

            
            #line default
            #line hidden
            
            #line 44 "configvmwareguest.aspx"
                                                                                                                            
            
            #line default
            #line hidden
            
            #line 45 "configvmwareguest.aspx"
 @__w.Write("\n            </td>\n        </tr>\n        ");
            
            #line default
            #line hidden
            
            #line 48 "configvmwareguest.aspx"
 } else if (VirtualMachine != null) { 
            
            #line default
            #line hidden
            
            #line 49 "configvmwareguest.aspx"
 @__w.Write("\n        <tr>\n            <td>\n                <table width=\"100%\" border" +
                    "=\"0\" cellpadding=\"2\" cellspacing=\"0\">\n                    ");
            
            #line default
            #line hidden
            
            #line 52 "configvmwareguest.aspx"
               
                    // Lists only public instance properties declared on VirtualMachine itself;
                    // DeclaredOnly leaves out inherited ones.
                    var vmProperties            = typeof(LS.Models.vCenter.VirtualMachine).GetProperties(System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.DeclaredOnly);
                    // Holds lower-case names that are compared against the property name
                    // lower-cased with the invariant culture, so for example InstanceUuid becomes
                    // instanceuuid and is hidden whatever its casing.
                    var propertiesNotToBeShowed = new List<string>
                    {
                        "id",
                        "guestid",
                        "assetid",
                        "icon",
                        "hostid",
                        "host",
                        "assettype",
                        "uuid",
                        "instanceuuid",
                        "show",
                        "internalkey",
                        "esxikey"
                    };
                    // Recomputed for each shown property; it marks names ending in 'mb' in any
                    // case, so the label drops that suffix and the value gets ' MB' appended.
                    bool isMBvalue = false;
                
                    // Sorting by name keeps the row order the same across requests instead of
                    // depending on the order reflection returns.
                    foreach (var prop in vmProperties.OrderBy(x => x.Name))
                    {
                        // A property is shown only when its value is non-null, its ToString is
                        // non-empty and its name is not in the hidden list. A skipped property
                        // writes nothing and does not advance BGRow. GetValue is called again for
                        // each of these tests.
                        if (prop.GetValue(VirtualMachine, null) != null && !String.IsNullOrEmpty(prop.GetValue(VirtualMachine, null).ToString()) && !propertiesNotToBeShowed.Contains(prop.Name.ToLower(System.Globalization.CultureInfo.InvariantCulture)))
                        {
                            isMBvalue = prop.Name.ToLower().EndsWith("mb");
                        
            
            #line default
            #line hidden
            
            #line 79 "configvmwareguest.aspx"
            @__w.Write("\n                    <tr ");
            
            #line default
            #line hidden
            
            #line 80 "configvmwareguest.aspx"
                     // Even counter values add class 'ne'; since BGRow starts at 1, the first
                     // shown row has no class, the second has it, the third has none, and so on.
                     if (BGRow % 2 == 0) { 
            
            #line default
            #line hidden
            @__w.Write("class=\"ne\"\n                        ");
            
            #line 81 "configvmwareguest.aspx"
                     } 
            
            #line default
            #line hidden
            @__w.Write(">\n                        <td align=\"right\" valign=\"top\" class=\"stippel\" wid" +
                    "th=\"24\" style=\"white-space: nowrap\">&nbsp;&nbsp;&nbsp;</td>\n                 " +
                    "       <td align=\"right\" valign=\"top\" class=\"stippel\" style=\"white-space: nowrap" +
                    "\"><b>");
            
            #line default
            #line hidden
            
            #line 83 "configvmwareguest.aspx"
                                                                                                                                                                 // Builds the label: for MB properties the last two
                                                                                                                                                                 // characters are cut off before
                                                                                                                                                                 // LS.Strings.CamelCaseSplit, so 'MemoryMB' is passed
                                                                                                                                                                 // on as 'Memory'. The result is HTML-encoded either
                                                                                                                                                                 // way.
                                                                                                                                                                 @__w.Write(isMBvalue ? HttpUtility.HtmlEncode(LS.Strings.CamelCaseSplit(prop.Name.Substring(0, prop.Name.Length - 2))) : HttpUtility.HtmlEncode(LS.Strings.CamelCaseSplit(prop.Name)));
            
            #line default
            #line hidden
            
            #line 83 "configvmwareguest.aspx"
                                                                                                                                                                                                                                              
            
            #line default
            #line hidden
            @__w.Write(":&nbsp;</b></td>\n                        <td valign=\"top\" class=\"stippel" +
                    "\" style=\"white-space: nowrap\">\n\n                            ");
            
            #line default
            #line hidden
            
            #line 87 "configvmwareguest.aspx"
                       // The branches are tried in order, so a DateTime or DateTime? property is
                       // formatted as a date even if its name ends in 'mb'. Unboxing to DateTime
                       // also works for DateTime?, because a non-null boxed nullable holds a plain
                       // DateTime, and nulls were already filtered out above.
                       if (prop.PropertyType == typeof(DateTime) || prop.PropertyType == typeof(DateTime?)) { 
            
            #line default
            #line hidden
            
            #line 88 "configvmwareguest.aspx"
                        // Formats the date with the current user's DateTimeFormat, then
                        // HTML-encodes it.
                        @__w.Write(HttpUtility.HtmlEncode(((DateTime)prop.GetValue(VirtualMachine, null)).ToString(LS.User.Current().DateTimeFormat)));
            
            #line default
            #line hidden
            
            #line 88 "configvmwareguest.aspx"
                                                                                                                                                     
            
            #line default
            #line hidden
            @__w.Write("\n                            ");
            
            #line 89 "configvmwareguest.aspx"
                       } else if (isMBvalue) { 
            
            #line default
            #line hidden
            
            #line 90 "configvmwareguest.aspx"
                        // Appends the unit to the raw value, so a value of 4096 is written as
                        // '4096 MB'.
                        @__w.Write(HttpUtility.HtmlEncode(prop.GetValue(VirtualMachine, null) + " MB"));
            
            #line default
            #line hidden
            
            #line 90 "configvmwareguest.aspx"
                                                                                   
            
            #line default
            #line hidden
            @__w.Write("\n                            ");
            
            #line 91 "configvmwareguest.aspx"
                       } else if (prop.Name.ToLower() == "unsharedstorage") { 
            
            #line default
            #line hidden
            
            #line 92 "configvmwareguest.aspx"
                        // Unboxes the value as long and multiplies it by 1024 before conversion.
                        // For example, 2048 becomes the invariant string '2097152', so
                        // ConvertSizeToHumanReadableFormat receives digits with no
                        // culture-specific separators.
                        @__w.Write(HttpUtility.HtmlEncode(LS.General.ConvertSizeToHumanReadableFormat(((long)prop.GetValue(VirtualMachine, null) * 1024).ToString(System.Globalization.CultureInfo.InvariantCulture), true)));
            
            #line default
            #line hidden
            
            #line 92 "configvmwareguest.aspx"
                                                                                                                                                                                    
            
            #line default
            #line hidden
            @__w.Write("\n                            ");
            
            #line 93 "configvmwareguest.aspx"
                       } else if (prop.Name.ToLower() == "toolsrunningstatus") { 
            
            #line default
            #line hidden
            
            #line 94 "configvmwareguest.aspx"
                        // Maps the raw status text through LS.VmwareTools before encoding; the
                        // version status and overall tools status branches below follow the same
                        // pattern with their own mapping.
                        @__w.Write(HttpUtility.HtmlEncode(LS.VmwareTools.ToolsRunningStatus(prop.GetValue(VirtualMachine, null).ToString())));
            
            #line default
            #line hidden
            
            #line 94 "configvmwareguest.aspx"
                                                                                                                                        
            
            #line default
            #line hidden
            @__w.Write("\n                            ");
            
            #line 95 "configvmwareguest.aspx"
                       } else if (prop.Name.ToLower() == "toolsversionstatus") { 
            
            #line default
            #line hidden
            
            #line 96 "configvmwareguest.aspx"
                        @__w.Write(HttpUtility.HtmlEncode(LS.VmwareTools.ToolsVersionStatus(prop.GetValue(VirtualMachine, null).ToString())));
            
            #line default
            #line hidden
            
            #line 96 "configvmwareguest.aspx"
                                                                                                                                         
            
            #line default
            #line hidden
            @__w.Write("\n                            ");
            
            #line 97 "configvmwareguest.aspx"
                       } else if (prop.Name.ToLower() == "toolsstatus") { 
            
            #line default
            #line hidden
            
            #line 98 "configvmwareguest.aspx"
                        @__w.Write(HttpUtility.HtmlEncode(LS.VmwareTools.ToolsStatus(prop.GetValue(VirtualMachine, null).ToString())));
            
            #line default
            #line hidden
            
            #line 98 "configvmwareguest.aspx"
                                                                                                                           
            
            #line default
            #line hidden
            @__w.Write("\n                            ");
            
            #line 99 "configvmwareguest.aspx"
                       } else { 
            
            #line default
            #line hidden
            
            #line 100 "configvmwareguest.aspx"
                        // Writes any other shown property as its ToString, HTML-encoded.
                        @__w.Write(HttpUtility.HtmlEncode(prop.GetValue(VirtualMachine, null).ToString()));
            
            #line default
            #line hidden
            
            #line 100 "configvmwareguest.aspx"
                                                                                           
            
            #line default
            #line hidden
            @__w.Write("\n                            ");
            
            #line 101 "configvmwareguest.aspx"
                       } 
            
            #line default
            #line hidden
            @__w.Write("\n                        </td>\n                        <td valign=\"top\" class=\"stippel\" width=\"100%\">&nbsp;</td>\n" +
                    "                    </tr>\n                    ");
            
            #line 105 "configvmwareguest.aspx"
                     // Incremented only inside the filter, so hidden or empty properties do not
                     // break the alternating pattern.
                     BGRow++;
                        }
                     }
                
            
            #line default
            #line hidden
            @__w.Write("\n                </table>\n            </td>\n        </tr>\n        ");
            
            #line 109 "configvmwareguest.aspx"
 } 
            
            #line default
            #line hidden
            @__w.Write("\n    </table>\n\n    ");
            
            #line 112 "configvmwareguest.aspx"
 // True only when the license check passed and no VirtualMachine exists, the one case where the
 // table above was left empty.
 if (VirtualMachine == null && ((assetmaster)Master).license.HasAccessToFeatures()) { 
            
            #line default
            #line hidden
            @__w.Write("\n    <div style=\"padding: 10px;\">No information found.</div>\n    ");
            
            #line 114 "configvmwareguest.aspx"
 } 
            
            #line default
            #line hidden
        }
        
        /// <summary>
        ///__BuildControlTree 方法。
        ///</summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControlTree(global::ASP.configvmwareguest_aspx @__ctrl) {
            // Sets the content type, then the directive values, before InitializeCulture and
            // before the content templates are registered.
            @__ctrl.ContentType = "text/html";
            
            #line 1 "configvmwareguest.aspx"
            @__ctrl.MasterPageFile = "~/asset.master";

            #line default
            #line hidden
            
            #line 2 "configvmwareguest.aspx"
            @__ctrl.ResponseEncoding = "utf-8";

            #line default
            #line hidden
            
            #line 3 "configvmwareguest.aspx"
            @__ctrl.EnableViewState = false;

            #line default
            #line hidden
            
            #line 3 "configvmwareguest.aspx"
            @__ctrl.EnableEventValidation = false;

            #line default
            #line hidden
            this.InitializeCulture();
            
            #line 4 "configvmwareguest.aspx"
            this.AddContentTemplate("assethead", new System.Web.UI.CompiledTemplateBuilder(new System.Web.UI.BuildTemplateMethod(this.@__BuildControlContent1)));
            
            #line default
            #line hidden
            
            #line 6 "configvmwareguest.aspx"
            // As with 'assethead', this name must match a content placeholder id in asset.master
            // for the slot to be applied.
            this.AddContentTemplate("assetdetail", new System.Web.UI.CompiledTemplateBuilder(new System.Web.UI.BuildTemplateMethod(this.@__BuildControlContent2)));

            #line default
            #line hidden
            System.Web.UI.IParserAccessor @__parser = ((global::System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(new global::System.Web.UI.LiteralControl("\n"));
            @__parser.AddParsedSubObject(new global::System.Web.UI.LiteralControl("\n"));
        }
        
        /// <summary>
        ///FrameworkInitialize 方法。
        ///</summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void FrameworkInitialize() {
            base.FrameworkInitialize();
            this.@__BuildControlTree(this);
            // Attaches the dependency list stored once by the constructor to this instance.
            this.AddWrappedFileDependencies(global::ASP.configvmwareguest_aspx.@__fileDependencies);
            // Runs after the tree is built; the query values read in __RenderContent2 at render
            // time are therefore subject to request validation.
            this.Request.ValidateInput();
        }
        
        /// <summary>
        ///GetTypeHashCode 方法。
        ///</summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override int GetTypeHashCode() {
            return -2082186532;
        }
        
        /// <summary>
        ///ProcessRequest 方法。
        ///</summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override void ProcessRequest(global::System.Web.HttpContext context) {
            base.ProcessRequest(context);
        }
    }
}
