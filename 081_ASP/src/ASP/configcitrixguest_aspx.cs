/*
 * Renders the Citrix guest view of an asset inside the "assetdetail" placeholder of asset.master,
 * choosing what to show from the "subdet" query value. A menu row links back to this same page
 * with different "subdet" values. "Citrixguest" lists the guest's own properties, read by
 * reflection. "ExtraInfo_<id>" lists rows from a stored procedure for that extra-info type.
 * Everything is built in one render delegate, wired up by __BuildControlTree during
 * FrameworkInitialize, and it relies on the typed Master to check feature access.
 */
namespace ASP {
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Reflection;
    using System.Data;
    using System.Web;
    
    
    public class configcitrixguest_aspx : System.Web.UI.Page, System.Web.SessionState.IReadOnlySessionState, System.Web.SessionState.IRequiresSessionState, System.Web.IHttpHandler {
        
        /// <summary>
        /// Set by the first constructed instance so that the dependency list is only built once per
        /// type; later instances reuse the static value.
        /// </summary>
        private static bool __initialized;
        
        /// <summary>
        /// Wrapped form of the five paths below, shared by all instances and attached to each page
        /// in FrameworkInitialize.
        /// </summary>
        private static object __fileDependencies;
        
        [System.Diagnostics.DebuggerNonUserCode()]
        public configcitrixguest_aspx() {
            this.AppRelativeVirtualPath = "~/configcitrixguest.aspx";
            if ((global::ASP.configcitrixguest_aspx.__initialized == false)) {
                string[] dependencies = new string[5];
                dependencies[0] = "~/configcitrixguest.aspx";
                dependencies[1] = "~/asset.master";
                dependencies[2] = "~/asset.master.cs";
                dependencies[3] = "~/main.master";
                dependencies[4] = "~/main.master.cs";
                global::ASP.configcitrixguest_aspx.__fileDependencies = this.GetWrappedFileDependencies(dependencies);
                global::ASP.configcitrixguest_aspx.__initialized = true;
            }
        }
        
        /// <summary>
        /// Casts the context profile to DefaultProfile; it throws InvalidCastException if the
        /// configured profile is of another type.
        /// </summary>
        protected System.Web.Profile.DefaultProfile Profile {
            get {
                return ((System.Web.Profile.DefaultProfile)(this.Context.Profile));
            }
        }
        
        /// <summary>
        /// Returning false means handlers such as Page_Load are not bound by name; all work happens
        /// in the render delegate.
        /// </summary>
        protected override bool SupportAutoEvents {
            get {
                return false;
            }
        }
        
        protected global_asax ApplicationInstance {
            get {
                return ((global_asax)(this.Context.ApplicationInstance));
            }
        }
        
        /// <summary>
        /// Typed view of the master page; the feature check in the render method reads its license
        /// member, so the page must keep "~/asset.master" as its master.
        /// </summary>
        public asset_master Master {
            get {
                return ((asset_master)(base.Master));
            }
        }
        
        /// <summary>
        /// The "assethead" placeholder is filled with nothing, so the master's head area gets no
        /// extra content from this page.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private void __BuildControlContent1(System.Web.UI.Control __ctrl) {
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        private void __BuildControlContent2(System.Web.UI.Control __ctrl) {
            // No child controls are built; output comes only from the delegate, which runs when
            // the placeholder renders.
            __ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.__RenderContent2));
        }
        
        private void __RenderContent2(System.Web.UI.HtmlTextWriter __w, System.Web.UI.Control parameterContainer) {
            __w.Write("\n    ");
            
            
            // The AssetsView permission check runs before any guest data or license is fetched.
            LS.User.Current().CheckRoleRedirect(LS.Enums.Permission.AssetsView);
            // int.Parse throws if "assetid" is missing or not numeric. The lookup may return null;
            // only the property branch further down tests for that.
            LS.Models.Citrix.CitrixGuest guest = LS.Controllers.Citrix.CitrixGuestController.GetGuestByAssetId(int.Parse(Request["assetid"]));
            LS.License lic = (LS.License)LS.Controllers.CacheController.GetFromCache(LS.Enums.CacheItem.License);
            string extrainfoType = Request["subdet"];
            DataTable dt = new DataTable();
            String icon = "";
            // For "subdet" values such as "ExtraInfo_3", the split gives "ExtraInfo" and "3", and
            // "3" is passed to GetExtraInfoType. A value without an underscore leaves dt empty and
            // icon "".
            if (extrainfoType.Contains("_")) {
                if (extrainfoType.Split('_')[0] == "ExtraInfo") {
                    var type = LS.Controllers.Citrix.CitrixGuestController.GetExtraInfoType(extrainfoType.Split('_')[1]);
                    if (type != null) {
                        dt = LS.DB.ExecuteObject("Web50configcitrixguestExtraInfo",
                            true,
                            LS.DB.NewDBParameter("@guestId", guest.GuestId),
                            LS.DB.NewDBParameter("@infoTypeId",type.InfoTypeId));
                        icon = type.ExtraInfoTypeIcon16;
                        // For types that are not dictionaries, the first result column is dropped
                        // before the table is drawn, so it gets neither a header nor cells.
                        if (!type.IsDictionary)
                        {
                            dt.Columns.RemoveAt(0);
                        }
                    }
                }
            }
            // Loaded on every request, because the type menu is drawn for every "subdet" except
            // "citrixguest".
            var list = LS.Controllers.Citrix.CitrixGuestController.GetExtraInfoTypes();
            
            __w.Write("\n    <table width=\"100%\" border=\"0\" cellspacing=\"0\" cellpadding=\"0\">\n        <tr>\n            <td>\n                <table width=\"100%\" border=\"0\" cellpadding=\"0\" cellspacing=\"0\" class=\"compmenu\" style=\"border-bottom: 1px solid #CCCCCC;\">\n                    <tr>\n                        <td>\n                            <table border=\"0\" cellpadding=\"1\" cellspacing=\"0\">\n                                <tr>\n                                    <td valign=\"middle\">\n                                        <span class=\"small\">\n                                            <img src=\"");
            __w.Write( LS.General.PathPrefix() );
            __w.Write("images/XENServer_Guest16.png\" width=\"16\" height=\"16\" hspace=\"2\" align=\"absbottom\" />\n                                        </span>\n                                        <a href=\"");
            __w.Write( LS.General.PathPrefix() );
            __w.Write("configcitrixguest.aspx?AssetID=");
            // The raw query value is URL-encoded before it is copied into each menu link, so it
            // stays one query parameter.
            __w.Write(HttpUtility.UrlEncode(Request["assetid"]));
            __w.Write("&amp;maindet=Citrixguest&amp;cfgname=Citrixguest&amp;subdet=Citrixguest&amp;long=0\" class=\"");
            // getSubclass supplies the CSS class for this menu entry, keyed by the same name used
            // in the link.
            __w.Write( LS.General.getSubclass("Citrixguest") );
            __w.Write("\">Citrix Guest</a>\n                                    </td>\n                                    <td valign=\"middle\">\n                                        <span class=\"small\">\n                                            <img src=\"");
            __w.Write( LS.General.PathPrefix() );
            __w.Write("images/ExtraInfo.png\" width=\"16\" height=\"16\" hspace=\"2\" align=\"absbottom\" />\n                                        </span>\n                                        <a href=\"");
            __w.Write( LS.General.PathPrefix() );
            __w.Write("configcitrixguest.aspx?AssetID=");
            __w.Write(HttpUtility.UrlEncode(Request["assetid"]));
            // The Extra Info tab always opens the type with id 1; the other types are reached
            // through the second menu row.
            __w.Write("&amp;maindet=ExtraInfo&amp;cfgname=ExtraInfo&amp;subdet=ExtraInfo_1&amp;long=0\" class=\"");
            __w.Write( LS.General.getSubclass("ExtraInfo") );
            __w.Write("\">Extra Info</a>\n                                    </td>\n                                </tr>\n                            </table>\n                        </td>\n                    </tr>\n                </table>\n            </td>\n        </tr>\n        ");
 // The comparison ignores case, so "CitrixGuest" and "citrixguest" both hide the type menu and
 // select the property view below.
 if (extrainfoType.ToLower() != "citrixguest") { 
            __w.Write("\n        <tr>\n            <td align=\"left\" valign=\"top\">\n                <table border=\"0\" cellpadding=\"1\" cellspacing=\"2\">\n                    <tr>\n                        ");
 // Each link carries subdet=ExtraInfo_<InfoTypeId>. That value is parsed again by the split at the
 // top of this method on the next request.
 foreach (LS.Models.Citrix.CitrixGuestExtraInfoType infotype in list) {
            
            __w.Write("\n                        <td>\n                            <img src=\"");
            __w.Write( LS.General.PathPrefix());
            __w.Write("images/");
            __w.Write(HttpUtility.HtmlEncode( infotype.ExtraInfoTypeIcon16));
            __w.Write(" \" width=\"16\" height=\"16\" hspace=\"2\" align=\"absbottom\" />\n                            <a href=\"");
            __w.Write( LS.General.PathPrefix() );
            __w.Write("configcitrixguest.aspx?AssetID=");
            __w.Write(HttpUtility.UrlEncode(Request["assetid"]));
            __w.Write("&amp;maindet=extrainfo&amp;cfgname=");
            __w.Write(HttpUtility.HtmlEncode( infotype.Name ));
            __w.Write("&amp;subdet=ExtraInfo_");
            __w.Write(HttpUtility.HtmlEncode( infotype.InfoTypeId ));
            __w.Write("&amp;Title=");
            __w.Write(HttpUtility.HtmlEncode( infotype.Name ));
            __w.Write("\" class=\"");
            __w.Write(HttpUtility.HtmlEncode( LS.General.getSubclass("ExtraInfo_"+infotype.InfoTypeId) ));
            __w.Write("\">");
            __w.Write(HttpUtility.HtmlEncode(infotype.Name ));
            __w.Write(" </a>\n                        </td>\n                        ");
 } 
            __w.Write("\n                    </tr>\n                </table>\n            </td>\n        </tr>\n        ");
 } 
    // When the license denies the feature, the output of FeatureError.aspx is written in place of
    // all detail rows, and the ShowCitrixGuests value is passed as a number.
    if (!Master.license.HasAccessToFeatures()) { 
            __w.Write("\n            <tr>\n                <td>\n                    ");
 Server.Execute(LS.General.PathPrefix() + "FeatureError.aspx?assetpage=1&feature=" + (int)LS.Enums.Feature.ShowCitrixGuests); 
            __w.Write("\n                </td>\n            </tr>\n        ");
 } else { 
            __w.Write("\n            <tr>\n                <td>");

                    // Row counter: in the extra-info table rows 2, 4, 6 and so on get class "ne"
                    // for striping. The property branch also increments it but does not read it.
                    int i = 1;

                    // This if has no braces. The "else" that prints "No information found."
                    // belongs to the row-count test, and the "else if (guest != null)" belongs to
                    // this test, so it runs only for "citrixguest".
                    if (extrainfoType.ToLower() != "citrixguest")
                    if (dt.Rows.Count > 0) {

            
            __w.Write("\n                            <table width=\"100%\" border=\"0\" cellpadding=\"2\" cellspacing=\"0\" style=\"border-top: 1px solid #CCCCCC;\">\n                                <tr>\n                                    <td width=\"10\" class=\"tblcell\">&nbsp;</td>\n                                    ");

                                    // One header cell per remaining column, so after the column
                                    // drop above, headers and data cells stay aligned.
                                    foreach (DataColumn column in dt.Columns) {
                                        var cap = column.Caption;
                                    
            
            __w.Write("\n                                    <td valign=\"middle\" class=\"tblcell\" style=\"white-space: nowrap\">");
            __w.Write(HttpUtility.HtmlEncode(column.Caption));
            __w.Write("</td>\n\n                                    ");

                                    }

                                    
            __w.Write("\n                                    <td class=\"tblcell\" width=\"100%\">&nbsp;</td>\n                                </tr>\n\n                                ");

                                    foreach (DataRow dr in dt.Rows) {

                                    
            __w.Write("\n                                <tr ");
 if (i % 2 == 0) { 
            __w.Write("class=\"ne\"");
 } 
            __w.Write(">\n                                    <td width=\"16\" valign=\"top\" class=\"stippel\">\n                                        <img src=\"");
            __w.Write( LS.General.PathPrefix() );
            __w.Write("images/");
            __w.Write(HttpUtility.HtmlEncode(icon));
            __w.Write("\" width=\"16\" height=\"16\" />\n                                        ");

                                            // Column position within the row, reset for each row.
                                            // The first data cell gets class "stippel" and later
                                            // ones get "lef".
                                            int a = 0;

                                        
            __w.Write("                  \n                                    </td>\n                                    ");

                                                foreach (DataColumn column in dt.Columns) {
                                                    a++;
                                        
            __w.Write("\n                                    <td valign=\"top\" class=\"");
            __w.Write( a == 1 ? "stippel" : "lef");
            __w.Write("\" style=\"white-space: nowrap\">\n                                        ");
 // Values are read by caption. This relies on each caption matching its column name, which is the
 // DataTable default when no caption is set.
 var val = dr[column.Caption].ToString();
                                        
            __w.Write(HttpUtility.HtmlEncode(val));
            __w.Write("\n                                    </td>\n                                    ");

                                                }

                                        
            __w.Write("\n                                    <td class=\"lef\" width=\"100%\">&nbsp;</td>\n                                </tr>\n                                ");

                                        i++;
                                    }

                                
            __w.Write("\n                            </table>\n                        ");

                    } else {

                        
            __w.Write("\n                           <div style=\"margin-left: 10px;\">No information found.</div>    \n                        ");

                    } else if (guest != null) {

                        // DeclaredOnly keeps only public instance properties declared on
                        // CitrixGuest itself; inherited ones are never listed.
                        var props = typeof(LS.Models.Citrix.CitrixGuest).GetProperties(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly);
                        // Entries are lower case because property names are lowered with the
                        // invariant culture before the lookup.
                        var ignorelist = new List<string>(){"guestid","hostid","assetid","icon","hostid","host","assettype","uuid","instanceuuid","show","applianceid"};
                        
            __w.Write("\n                    <table width=\"100%\" border=\"0\" cellpadding=\"2\" cellspacing=\"0\" style=\"border-top: 1px solid #CCCCCC;\">\n                        ");
 // The appliance row is shown only when ApplianceId holds a positive value and the lookup returns
 // an appliance with a non-empty name; a description, if any, follows after " - ".
 if (guest.ApplianceId != null && guest.ApplianceId>0 && guest.ApplianceId!=null) {
                                    var appliance = LS.Controllers.Citrix.CitrixGuestController.GetApplicanceByApplianceId(guest.ApplianceId.Value);
                                    if (appliance != null && !string.IsNullOrEmpty(appliance.Name)) { 
            __w.Write("\n                        <tr>\n                            <td valign=\"middle\" style=\"white-space: nowrap\" class=\"stippel\"></td>\n                            <td valign=\"middle\" style=\"white-space: nowrap\" class=\"stippel\">Appliance</td>\n                            <td class=\"lef\" align=\"right\" style=\"white-space: nowrap\">\n                                ");
            __w.Write(HttpUtility.HtmlEncode(appliance.Name));
            __w.Write("\n                                ");
 if (!string.IsNullOrEmpty(appliance.Description)) { 
            __w.Write("\n                                                - ");
            __w.Write(HttpUtility.HtmlEncode(appliance.Description));
            __w.Write("\n                                ");
 } 
            __w.Write("\n                            </td>\n                            <td width=\"100%\" class=\"stippel\">&nbsp;</td>\n                        </tr>\n                        ");

                                        i++;
                                    }
                                } 
            __w.Write("\n                        ");
 // Properties are listed alphabetically by name, not in declaration order.
 foreach (var prop in props.OrderBy(x => x.Name)) { 
            __w.Write("\n                        ");
 // A property is skipped when its value is null, when its value's ToString() is empty, or when its
 // name is in the ignore list. This means nullable values that reach the branches below always
 // have a value.
 if (prop.GetValue(guest, null) != null && !string.IsNullOrEmpty(prop.GetValue(guest, null).ToString())
                                && !ignorelist.Contains(prop.Name.ToLower(System.Globalization.CultureInfo.InvariantCulture))) { 
            __w.Write("\n                        <tr>\n                            <td valign=\"middle\" style=\"white-space: nowrap\" class=\"stippel\"></td>\n                            <td valign=\"middle\" style=\"white-space: nowrap\" class=\"stippel\">");
            // The label is the property name passed through CamelCaseSplit, then HTML-encoded.
            __w.Write(HttpUtility.HtmlEncode(LS.Strings.CamelCaseSplit(prop.Name)));
            __w.Write("</td>\n                            <td class=\"lef\" align=\"right\" style=\"white-space: nowrap\">\n                                ");
 // A non-null DateTime? boxes as a plain DateTime, so the unboxing cast works for both types; the
 // text uses the current user's DateTimeFormat.
 if (prop.PropertyType==typeof(DateTime) || prop.PropertyType ==typeof(DateTime?)) {
                                                                                     
            __w.Write(HttpUtility.HtmlEncode(((DateTime )prop.GetValue(guest,null)).ToString(LS.User.Current().DateTimeFormat)));
            __w.Write("\n                                ");
 } else if (prop.PropertyType == typeof(Boolean) || prop.PropertyType == typeof(bool?)) {
            
            // The same boxing rule lets bool? be cast to bool; true prints "yes" and false prints
            // "no".
            __w.Write(HttpUtility.HtmlEncode((bool) prop.GetValue(guest, null)==true ? "yes" : "no" ));
            __w.Write("\n                                ");
 } else if (prop.Name.ToLower() == "memory") {
            
            // The Memory property, matched by name in any case, is passed as a string to
            // ConvertSizeToHumanReadableFormat with true as the second argument.
            __w.Write( HttpUtility.HtmlEncode(LS.General.ConvertSizeToHumanReadableFormat(prop.GetValue(guest,null).ToString(),true)) );
            __w.Write("\n                                ");
 } else {
            
            // Any other type is HTML-encoded through its ToString() value.
            __w.Write(HttpUtility.HtmlEncode(prop.GetValue(guest, null)));
            __w.Write("\n                                ");
 }
            __w.Write("\n                            </td>\n                            <td width=\"100%\" class=\"stippel\">&nbsp;</td>\n                            ");
 i++;
                            
            __w.Write("\n                        </tr>\n                        ");
 }
                           } 
            __w.Write("\n                    </table>\n                    ");

                    }
                
            __w.Write("\n                </td>\n            </tr>\n        ");

    }
    
            __w.Write("\n    </table>\n");
 
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        private void __BuildControlTree(configcitrixguest_aspx __ctrl) {
            // Content from the two templates below is placed into the "assethead" and
            // "assetdetail" placeholders of asset.master.
            this.MasterPageFile = "~/asset.master";
            this.ResponseEncoding = "utf-8";
            // With view state and event validation off, the page keeps no postback state; every
            // request renders again from the query string.
            this.EnableViewState = false;
            this.EnableEventValidation = false;
            this.InitializeCulture();
            this.AddContentTemplate("assethead", new System.Web.UI.CompiledTemplateBuilder(new System.Web.UI.BuildTemplateMethod(this.__BuildControlContent1)));
            this.AddContentTemplate("assetdetail", new System.Web.UI.CompiledTemplateBuilder(new System.Web.UI.BuildTemplateMethod(this.__BuildControlContent2)));
            @__ctrl.AddParsedSubObject(new System.Web.UI.LiteralControl("\n"));
            @__ctrl.AddParsedSubObject(new System.Web.UI.LiteralControl("\n"));
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        protected override void FrameworkInitialize() {
            // The order matters: the base setup runs first, then the control tree and master are
            // set, then dependencies are attached, and finally request validation is turned on for
            // later reads of Request values.
            base.FrameworkInitialize();
            this.__BuildControlTree(this);
            this.AddWrappedFileDependencies(global::ASP.configcitrixguest_aspx.__fileDependencies);
            this.Request.ValidateInput();
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        public override int GetTypeHashCode() {
            return -2004410673;
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        public override void ProcessRequest(System.Web.HttpContext context) {
            // Only passes the request to Page.ProcessRequest; no extra work is done here.
            base.ProcessRequest(context);
        }
    }
}
