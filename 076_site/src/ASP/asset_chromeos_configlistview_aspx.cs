/*
 * Emits table rows, not a full HTML document, that list the items of one ChromeOS configuration
 * list. Rows come from DataList and columns from ShownColumns, whose keys name a row property or
 * the special "user" column and whose values are the header captions. For each row and column it
 * finds the property by name through reflection and formats the value by its declared type, with
 * special handling for dates, booleans, memory sizes and active time. When the licence lacks
 * feature access it shows the header and then the feature error page instead of rows. When a
 * licensed list is empty it shows a single "No information found." row.
 */
namespace ASP {
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Data.OleDb;
    using System.Data.SqlClient;
    using System.Reflection;
    using System.Resources;
    using System.Security.Cryptography;
    using System.Web;
    using System.Web.Caching;
    using System.Web.Hosting;
    using System.Web.Security;
    using System.Web.SessionState;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;
    using System.Web.UI.WebControls.WebParts;
    using LS;
    
    
    /// <summary>
    /// The base class supplies DataList, ShownColumns, MemoryColumns and ImagePath, which are all
    /// read during rendering.
    /// </summary>
    public class asset_chromeos_configlistview_aspx : Asset_ChromeOs_ConfigDataTableView, System.Web.IHttpHandler, System.Web.SessionState.IRequiresSessionState {
        
        /// <summary>
        /// Set once the first instance has stored the shared dependency list, so later constructors
        /// skip rebuilding it.
        /// </summary>
        private static bool @__initialized;
        
        private static object @__fileDependencies;
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public asset_chromeos_configlistview_aspx() {
            string[] dependencies;
            this.AppRelativeVirtualPath = "~/Asset/ChromeOs/ConfigListView.aspx";
            if ((global::ASP.asset_chromeos_configlistview_aspx.@__initialized == false)) {
                dependencies = new string[2];
                dependencies[0] = "~/Asset/ChromeOs/ConfigListView.aspx";
                dependencies[1] = "~/Asset/ChromeOs/ConfigListView.aspx.cs";
                global::ASP.asset_chromeos_configlistview_aspx.@__fileDependencies = this.GetWrappedFileDependencies(dependencies);
                global::ASP.asset_chromeos_configlistview_aspx.@__initialized = true;
            }
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.Control @__BuildControl__control1(global::ASP.asset_chromeos_configlistview_aspx @__ctrl) {
            @__ctrl.Title = "";
            @__ctrl.EnableViewState = false;
            this.InitializeCulture();
            @__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.@__Render__control1));
            return @__ctrl;
        }
        
        /// <summary>
        /// Branch order matters: a failed licence check wins over an empty list, so an unlicensed
        /// user sees the header and the error even when DataList has no items.
        /// </summary>
        private void @__Render__control1(System.Web.UI.HtmlTextWriter @__w, System.Web.UI.Control parameterContainer) {
            
            #line 3 "/nombrdot//Asset/ChromeOs/ConfigListView.aspx"
 // The table branch is entered when there are rows or the licence check fails; only a licensed
 // request with zero rows reaches the final else.
 if (DataList.Count > 0 || !Licence.HasAccessToFeatures()) { 
            
            #line default
            #line hidden
            // The leading empty header cell lines up with the icon cell of each row.
            @__w.Write("\n    <tr>\n        <td valign=\"top\">\n            <table width=\"100%\" border=\"0\" c" +
                    "ellpadding=\"2\" cellspacing=\"0\">\n                <thead>\n                    <t" +
                    "r class=\"sml\">\n                        <td valign=\"middle\" class=\"tblcell\"></td>" +
                    "\n                        ");
            
            #line 8 "/nombrdot//Asset/ChromeOs/ConfigListView.aspx"
                         // ShownColumns is enumerated here for captions and again for each row's
                         // cells, so headers and cells line up as long as the enumeration order is
                         // the same in both loops.
                         foreach (KeyValuePair<string, string> kv in ShownColumns) { 
            
            #line default
            #line hidden
            @__w.Write("\n                            <td valign=\"middle\" class=\"tblcell\" style=\"white" +
                    "-space: nowrap\">");
            
            #line 9 "/nombrdot//Asset/ChromeOs/ConfigListView.aspx"
                                                                                           // Captions are HTML-encoded, so any markup in a
                                                                                           // caption shows as text.
                                                                                           @__w.Write(HttpUtility.HtmlEncode(kv.Value)); 
            
            #line default
            #line hidden
            @__w.Write("</td>\n                        ");
            
            #line 10 "/nombrdot//Asset/ChromeOs/ConfigListView.aspx"
                          } 
            
            #line default
            #line hidden
            // The trailing 100% width cell lines up with the filler cell written at the end of
            // each data row.
            @__w.Write("\n                        <td valign=\"middle\" class=\"tblcell\" width=\"100%\">&nbs" +
                    "p;</td>\n                    </tr>\n                </thead>\n                ");
            
            #line 13 "/nombrdot//Asset/ChromeOs/ConfigListView.aspx"
                 // Unlicensed requests close the header table and render the error page in place
                 // of every data row.
                 if (!Licence.HasAccessToFeatures()) { 
            
            #line default
            #line hidden
            @__w.Write("\n            </table>\n            <table width=\"100%\" border=\"0\" cellpadd" +
                    "ing=\"2\" cellspacing=\"0\">\n                <tr>\n                    <td>\n        " +
                    "                ");
            
            #line 16 "/nombrdot//Asset/ChromeOs/ConfigListView.aspx"
                               // The feature is passed as its integer enum value along with
                               // assetpage=1, and Server.Execute writes the error page's output
                               // right here.
                               Server.Execute(LS.General.PathPrefix() + "FeatureError.aspx?assetpage=1&feature=" + (int)LS.Enums.Feature.NetwIfaceIP4v6); 
            
            #line default
            #line hidden
            // Opens a new table so that the closing tags written after both branches match in
            // either case.
            @__w.Write("\n                    </td>\n                </tr>\n            </table>\n    " +
                    "        <table width=\"100%\" border=\"0\" cellpadding=\"2\" cellspacing=\"0\">\n        " +
                    "        ");
            
            #line 19 "/nombrdot//Asset/ChromeOs/ConfigListView.aspx"
                    } else {
                        // i is the 1-based row number and is used only for striping.
                        var i = 1;
                        foreach (object data in DataList) { 
            
            #line default
            #line hidden
            @__w.Write("\n                        <tr ");
            
            #line 21 "/nombrdot//Asset/ChromeOs/ConfigListView.aspx"
                        // Even rows (2nd, 4th, ...) get class "ne", so the first row is plain and
                        // the stripes alternate from the second row on.
                        if ((i%2==0)) { 
            
            #line default
            #line hidden
            @__w.Write("class=\"ne\"");
            
            #line 21 "/nombrdot//Asset/ChromeOs/ConfigListView.aspx"
                                       } 
            
            #line default
            #line hidden
            @__w.Write(">\n                            <td width=\"16\" valign=\"top\" class=\"stippel\">\n    " +
                    "                            <img src=\"");
            
            #line 23 "/nombrdot//Asset/ChromeOs/ConfigListView.aspx"
                                           // Every row uses the same ImagePath, HTML-encoded into
                                           // the src attribute.
                                           @__w.Write(HttpUtility.HtmlEncode(ImagePath)); 
            
            #line default
            #line hidden
            @__w.Write("\" width=\"16\" height=\"16\" />\n                                ");
            
            #line 24 "/nombrdot//Asset/ChromeOs/ConfigListView.aspx"
                                  // j is reset for each row and incremented before each column is
                                  // handled, so the first shown column sees j == 1.
                                  int j = 0; 
            
            #line default
            #line hidden
            @__w.Write("\n                            </td>\n                            ");
            
            #line 26 "/nombrdot//Asset/ChromeOs/ConfigListView.aspx"
                             // Each shown column produces exactly one cell, even when the property
                             // is missing or null, so every row keeps the header's width.
                             foreach (KeyValuePair<string, string> kv in ShownColumns) { j++; 
                                 // The "user" key is compared exactly and with case, unlike the
                                 // reflection lookup below, and it bypasses property lookup
                                 // entirely.
                                 if (kv.Key == "user")
                                { 
            
            #line default
            #line hidden
            @__w.Write("\n                                        <td valign=\"top\" class=\"cll\" align=\"l" +
                    "eft\" style=\"white-space: nowrap;\">\n                                            ");
            
            #line 30 "/nombrdot//Asset/ChromeOs/ConfigListView.aspx"
                                       // Precondition: a list that shows a "user" column must hold
                                       // ChromeOsRecentUser items, because any other row type
                                       // throws InvalidCastException here.
                                       var userData = (LS.Models.ChromeOs.ChromeOsRecentUser)data;
                                            string username = userData.Username;
                                            string userdomain = userData.Userdomain;
                                            string email = userData.Email;
                                            string displayname = userData.Displayname;

                                            // A link is written only when both domain and username
                                            // are non-empty; otherwise the cell falls back to the
                                            // email alone.
                                            if (!string.IsNullOrEmpty(userdomain) && !string.IsNullOrEmpty(username))
                                            { 
            
            #line default
            #line hidden
            @__w.Write("\n                                                <a href=\"");
            
            #line 37 "/nombrdot//Asset/ChromeOs/ConfigListView.aspx"
                                                    // The href is the path prefix followed by user.aspx,
                                                    // with username and userdomain as query parameters.
                                                    @__w.Write(LS.General.PathPrefix()); 
            
            #line default
            #line hidden
            @__w.Write("user.aspx?username=");
            
            #line 37 "/nombrdot//Asset/ChromeOs/ConfigListView.aspx"
                                                																// The values are URL-encoded for the href. The &amp;
                                                																// separator keeps the attribute valid HTML.
                                                																@__w.Write(HttpUtility.UrlEncode(username)); 
            
            #line default
            #line hidden
            @__w.Write("&amp;userdomain=");
            
            #line 37 "/nombrdot//Asset/ChromeOs/ConfigListView.aspx"
                                                                                                            @__w.Write(HttpUtility.UrlEncode(userdomain)); 
            
            #line default
            #line hidden
            // The rel value joins the URL-encoded domain and username with "||", domain first,
            // which is the reverse of their order in the href.
            @__w.Write("\" class=\"popup\" rel=\"u||");
            
            #line 37 "/nombrdot//Asset/ChromeOs/ConfigListView.aspx"
                                                                                                                                                               @__w.Write(HttpUtility.UrlEncode(userdomain)); 
            
            #line default
            #line hidden
            @__w.Write("||");
            
            #line 37 "/nombrdot//Asset/ChromeOs/ConfigListView.aspx"
                                                                                                                                                                                                 @__w.Write(HttpUtility.UrlEncode(username)); 
            
            #line default
            #line hidden
            @__w.Write("\" style=\"color: #0084B4;\">\n                                                    ");
            
            #line 38 "/nombrdot//Asset/ChromeOs/ConfigListView.aspx"
                                                if (!string.IsNullOrEmpty(displayname)) {
                                                    @__w.Write(HttpUtility.HtmlEncode(displayname)); 
            
            #line default
            #line hidden
            @__w.Write("\n                                                    ");
            
            #line 40 "/nombrdot//Asset/ChromeOs/ConfigListView.aspx"
                                                } else {
                                                    @__w.Write(HttpUtility.HtmlEncode(userdomain)); 
            
            #line default
            #line hidden
            // This writes a single backslash; the doubled form is only the C# escape.
            @__w.Write("\\");
            
            #line 42 "/nombrdot//Asset/ChromeOs/ConfigListView.aspx"
                                                             @__w.Write(HttpUtility.HtmlEncode(username)); 
            
            #line default
            #line hidden
            @__w.Write("\n                                                    ");
            
            #line 43 "/nombrdot//Asset/ChromeOs/ConfigListView.aspx"
                                                } 
            
            #line default
            #line hidden
            @__w.Write("\n                                                </a>\n                   " +
                    "                         ");
            
            #line 45 "/nombrdot//Asset/ChromeOs/ConfigListView.aspx"
                                            } else { 
                                           // Without a usable domain and username pair, the
                                           // HTML-encoded email is the whole cell content and no
                                           // link is written.
                                           @__w.Write(HttpUtility.HtmlEncode(email)); 
            
            #line default
            #line hidden
            @__w.Write("\n                                            ");
            
            #line 47 "/nombrdot//Asset/ChromeOs/ConfigListView.aspx"
                                            } 
            
            #line default
            #line hidden
            @__w.Write("\n                                        </td>\n                               " +
                    "     ");
            
            #line 49 "/nombrdot//Asset/ChromeOs/ConfigListView.aspx"
                                } else {
                                    // Column keys are matched against public instance properties
                                    // of the row's runtime type, ignoring case, so the key "name"
                                    // would find a property Name.
                                    var prop = data.GetType().GetProperty(kv.Key, BindingFlags.Public | BindingFlags.IgnoreCase | BindingFlags.Instance);
                                    if (prop != null) {
                                        object val = prop.GetValue(data, null);
                                        // A null value, like a missing property, produces a bare
                                        // empty cell with none of the alignment classes below.
                                        if (val != null) { 
            
            #line default
            #line hidden
            @__w.Write("\n                                                <td valign=\"top\" \n            " +
                    "                                        ");
            
            #line 53 "/nombrdot//Asset/ChromeOs/ConfigListView.aspx"
                                                    // Memory columns are right-aligned and other columns
                                                    // left-aligned, while the first shown column gets
                                                    // class "lef"; a memory column in first position is
                                                    // still right-aligned because this test comes first.
                                                    if (MemoryColumns.Contains(kv.Key)) { 
            
            #line default
            #line hidden
            @__w.Write("\n                                                        class=\"cll\" align=\"right\"" +
                    "\n                                                    ");
            
            #line 55 "/nombrdot//Asset/ChromeOs/ConfigListView.aspx"
                                                    } 
                                                    else if (j != 1) 
                                                    { 
            
            #line default
            #line hidden
            @__w.Write("\n                                                        class=\"cll\" align=\"left\" " +
                    "\n                                                    ");
            
            #line 58 "/nombrdot//Asset/ChromeOs/ConfigListView.aspx"
                                                    } else { 
            
            #line default
            #line hidden
            @__w.Write("\n                                                        class=\"lef\"\n          " +
                    "                                          ");
            
            #line 60 "/nombrdot//Asset/ChromeOs/ConfigListView.aspx"
                                                    } 
            
            #line default
            #line hidden
            @__w.Write(" \n                                                    style=\"white-space: now" +
                    "rap;\">\n                                            \n                              " +
                    "                      ");
            
            #line 62 "/nombrdot//Asset/ChromeOs/ConfigListView.aspx"
                                                        // The format is chosen by the property's declared
                                                        // type, tested in this order; a DateTime uses the
                                                        // current user's DateTimeFormat.
                                                        if (prop.PropertyType == typeof (DateTime)) { 
                                                   @__w.Write(HttpUtility.HtmlEncode(((DateTime)val).ToString(LS.User.Current().DateTimeFormat))); 
            
            #line default
            #line hidden
            @__w.Write(" \n                                                    ");
            
            #line 64 "/nombrdot//Asset/ChromeOs/ConfigListView.aspx"
                                                        } else if (prop.PropertyType==typeof(DateTime?) && !string.IsNullOrEmpty(val.ToString())) { 
                                                   // A DateTime? value boxes to a plain DateTime, so
                                                   // the cast succeeds; these values use the user's
                                                   // DateFormat instead of DateTimeFormat.
                                                   @__w.Write(HttpUtility.HtmlEncode(((DateTime)val).ToString(LS.User.Current().DateFormat))); 
            
            #line default
            #line hidden
            @__w.Write("  \n                                                    ");
            
            #line 66 "/nombrdot//Asset/ChromeOs/ConfigListView.aspx"
                                                        } else if (prop.PropertyType==typeof(bool) || prop.PropertyType==typeof(bool?)) {
                                                            // bool and bool? both box to bool, so the cast works
                                                            // and the cell reads "yes" or "no".
                                                            @__w.Write(HttpUtility.HtmlEncode((bool)val ? "yes" : "no")); 
            
            #line default
            #line hidden
            @__w.Write("\n                                                    ");
            
            #line 68 "/nombrdot//Asset/ChromeOs/ConfigListView.aspx"
                                                        } else if (prop.PropertyType == typeof(long) || prop.PropertyType == typeof(long?))
                                                        {
                                                            // A long in MemoryColumns goes through
                                                            // ConvertSizeToHumanReadableFormat as a string; any
                                                            // other long prints as its raw number.
                                                            if (MemoryColumns.Contains(kv.Key)) { 
                                                       @__w.Write(HttpUtility.HtmlEncode(LS.General.ConvertSizeToHumanReadableFormat(val.ToString(), true))); 
            
            #line default
            #line hidden
            @__w.Write("\n                                                        ");
            
            #line 71 "/nombrdot//Asset/ChromeOs/ConfigListView.aspx"
                                                            } else { 
                                                       @__w.Write(HttpUtility.HtmlEncode(val.ToString())); 
            
            #line default
            #line hidden
            @__w.Write("\n                                                        ");
            
            #line 73 "/nombrdot//Asset/ChromeOs/ConfigListView.aspx"
                                                            }
            
            #line default
            #line hidden
            
            #line 74 "/nombrdot//Asset/ChromeOs/ConfigListView.aspx"
                                                        } else if (kv.Key=="activetime" && prop.PropertyType==typeof(int?))
                                                        { int t = (int)val / 1000;
                                                            // Only an activetime property typed int? takes this
                                                            // branch. val is divided by 1000 into t and then
                                                            // split into parts. Example: val 90061000 gives t
                                                            // 90061, days 1, hours 25-24=1, minutes
                                                            // 1501-60-1440=1 and seconds 90061-60-3600-86400=1.
                                                            int days = t / 60 / 60 / 24;
                                                            int hours = ((t / 60 / 60)) - (days*24);
                                                            int minutes = ((t/60))-(hours*60)-(days*60*24);
                                                            int seconds = t - (minutes * 60) - (hours * 60 * 60) - (days * 60 * 60 * 24);
                                                            // Parts equal to zero are left out, so val 3600000
                                                            // shows only "1 hours ", and any val under 1000
                                                            // leaves the cell empty; the plural labels are used
                                                            // even for 1.
                                                            @__w.Write(HttpUtility.HtmlEncode(days>0 ? days+" days " : "")); 
                                                   @__w.Write(HttpUtility.HtmlEncode(hours>0 ? hours+" hours " : "")); 
                                                   @__w.Write(HttpUtility.HtmlEncode(minutes>0 ? minutes+" minutes " : "")); 
                                                   @__w.Write(HttpUtility.HtmlEncode(seconds>0 ? seconds+" seconds" : "")); 
            
            #line default
            #line hidden
            @__w.Write("\n                                                    ");
            
            #line 80 "/nombrdot//Asset/ChromeOs/ConfigListView.aspx"
                                                        } else { 
                                                   // Every other type, including int and string, is
                                                   // printed through ToString and HTML-encoded.
                                                   @__w.Write(HttpUtility.HtmlEncode(val.ToString())); 
            
            #line default
            #line hidden
            @__w.Write("  \n                                                    ");
            
            #line 82 "/nombrdot//Asset/ChromeOs/ConfigListView.aspx"
                                                        }
            
            #line default
            #line hidden
            @__w.Write("\n                                                </td>\n                       " +
                    "                     ");
            
            #line 84 "/nombrdot//Asset/ChromeOs/ConfigListView.aspx"
                                        } else { 
            
            #line default
            #line hidden
            // The value was null, so the cell is empty and unstyled.
            @__w.Write("<td>&nbsp;</td>");
            
            #line 84 "/nombrdot//Asset/ChromeOs/ConfigListView.aspx"
                                        } 
                                    }
                                    else 
                                    { 
            
            #line default
            #line hidden
            // The row's type has no property for this key, so the cell is left empty in the same
            // way.
            @__w.Write("\n                                            <td>&nbsp;</td> \n                  " +
                    "                      ");
            
            #line 87 "/nombrdot//Asset/ChromeOs/ConfigListView.aspx"
                                    }
                                 } 
                             } 
            
            #line default
            #line hidden
            // Each row ends with a filler cell matching the header's trailing 100% column.
            @__w.Write("\n                            <td class=\"lef\" style=\"white-space: nowrap\">&nbs" +
                    "p;</td>\n                        </tr>\n                        ");
            
            #line 90 "/nombrdot//Asset/ChromeOs/ConfigListView.aspx"
                        // The row counter advances only after a full row has been written, which
                        // keeps the striping in step with the rows.
                        i++; } 
                } 
            
            #line default
            #line hidden
            // Closes the table opened in whichever branch ran, then the outer cell and row.
            @__w.Write("\n            </table>\n        </td>\n    </tr>\n");
            
            #line 95 "/nombrdot//Asset/ChromeOs/ConfigListView.aspx"
} else { 
            
            #line default
            #line hidden
            // This row appears only for a licensed request whose DataList is empty.
            @__w.Write("\n    <tr>\n        <td>\n            <br />\n            &nbsp;No informat" +
                    "ion found.<br />\n            <br />\n        </td>\n    </tr>\n");
            
            #line 104 "/nombrdot//Asset/ChromeOs/ConfigListView.aspx"
}

            
            #line default
            #line hidden
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void FrameworkInitialize() {
            base.FrameworkInitialize();
            this.@__BuildControl__control1(this);
            // Registers the shared file list that the first constructor stored.
            this.AddWrappedFileDependencies(global::ASP.asset_chromeos_configlistview_aspx.@__fileDependencies);
            // Turns on request validation, so query and form values read later in the request are
            // checked when accessed.
            this.Request.ValidateInput();
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override int GetTypeHashCode() {
            return 1235320391;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override void ProcessRequest(System.Web.HttpContext context) {
            base.ProcessRequest(context);
        }
    }
}
