/*
 * Renders two side-by-side panels for one asset: a scrollable list of recent event log entries
 * from DsEventLogs, and a per-source count summary from DsEvents. Both panels map the Eventtype
 * column to a small icon with the same switch. Each source name becomes a link to events.aspx
 * carrying the request's AssetID and that source. The constructor caches the markup and
 * code-behind paths once as static file dependencies, and FrameworkInitialize attaches them,
 * registers the single render delegate with view state off, and validates input. A panel whose
 * table is empty shows a "No event log information scanned" notice instead.
 */
namespace ASP {
    using System;
    using System.Data;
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
    /// Adds rendering to its base class, which supplies DsEventLogs and DsEvents. Session access is
    /// requested through IRequiresSessionState.
    /// </summary>
    public class asset_summary_eventlogentries_aspx : global::Asset_Summary_EventlogEntries, System.Web.SessionState.IRequiresSessionState, System.Web.IHttpHandler {
        
        /// <summary>
        /// Shared by all instances; it turns true once the first constructor has built the
        /// dependency list.
        /// </summary>
        private static bool @__initialized;
        
        /// <summary>
        /// Cached wrapped dependencies for the markup and code-behind paths, attached in every
        /// FrameworkInitialize call.
        /// </summary>
        private static object @__fileDependencies;
        
        /// <summary>
        /// Every instance gets its app-relative path, but only the first construction builds the
        /// static dependencies.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public asset_summary_eventlogentries_aspx() {
            string[] dependencies;
            this.AppRelativeVirtualPath = "~/Asset/Summary/EventlogEntries.aspx";
            if ((global::ASP.asset_summary_eventlogentries_aspx.@__initialized == false)) {
                dependencies = new string[2];
                dependencies[0] = "~/Asset/Summary/EventlogEntries.aspx";
                dependencies[1] = "~/Asset/Summary/EventlogEntries.aspx.cs";
                global::ASP.asset_summary_eventlogentries_aspx.@__fileDependencies = this.GetWrappedFileDependencies(dependencies);
                global::ASP.asset_summary_eventlogentries_aspx.@__initialized = true;
            }
        }
        
        /// <summary>
        /// Adds no child controls, so the page's output comes only from __Render__control1.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControlTree(global::ASP.asset_summary_eventlogentries_aspx @__ctrl) {
            @__ctrl.EnableViewState = false;
            this.InitializeCulture();
            @__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.@__Render__control1));
        }
        
        /// <summary>
        /// Output is a two-column table with headers first. Below them sit the recent-entries cell
        /// and the summary cell. Each cell holds either a 199px-high scrolling list or the notice.
        /// </summary>
        private void @__Render__control1(System.Web.UI.HtmlTextWriter @__w, System.Web.UI.Control parameterContainer) {
            @__w.Write("\n\n");
            @__w.Write("<table width=\"100%\" border=\"0\" cellpadding=\"0\" cellspacing=\"0\">\n    <tr>\n      <td width=\"50%\" valign=\"middle\" class=\"compmenu\" style=\"border-bottom:1px solid #CCCCCC;border-top:1px solid #CCCCCC;\"><img src=\"");
            
            #line 7 "..\..\Asset\Summary\EventlogEntries.aspx"
            __w.Write(LS.General.PathPrefix());
            
            #line default
            #line hidden
            @__w.Write("images/event.png\" alt=\"\" width=\"16\" height=\"16\" hspace=\"1\" align=\"absbottom\" /> <strong>Recent eventlog entries</strong></td>\n      <td width=\"50%\" valign=\"middle\" class=\"compmenu\" style=\"border-bottom:1px solid #CCCCCC;border-top:1px solid #CCCCCC;\"><img src=\"");
            
            #line 8 "..\..\Asset\Summary\EventlogEntries.aspx"
            __w.Write(LS.General.PathPrefix());
            
            #line default
            #line hidden
            @__w.Write("images/event.png\" alt=\"\" width=\"16\" height=\"16\" hspace=\"1\" align=\"absbottom\" /> <strong>Event summary of last week</strong></td>\n    </tr>\n    <tr>\n      <td valign=\"top\">\n        ");
            
            #line 11 "..\..\Asset\Summary\EventlogEntries.aspx"
 // A row count of zero selects the notice instead of the scrolling list.
 if (DsEventLogs.Rows.Count > 0) { 
            
            #line default
            #line hidden
            @__w.Write("\n            <div style=\"padding:4px;overflow-y:scroll;height:199px;\">\n              <table border=\"0\" cellspacing=\"0\" cellpadding=\"0\" >\n                ");
            
            #line 14 "..\..\Asset\Summary\EventlogEntries.aspx"
                   // Each entry produces two table rows. The first holds an icon, the time and the
                   // source link; the second holds the indented message.
                   foreach (DataRow dr in DsEventLogs.Rows) { 
            
            #line default
            #line hidden
            @__w.Write("\n                    <tr>\n                      <td valign=\"top\"><img src=\"");
            
            #line 16 "..\..\Asset\Summary\EventlogEntries.aspx"
                                          __w.Write(LS.General.PathPrefix());
            
            #line default
            #line hidden
            @__w.Write("images/");
            
            #line 16 "..\..\Asset\Summary\EventlogEntries.aspx"
                                                                       // Eventtype is compared as text. The values 1 to 5
                                                                       // each pick an icon file. Anything else, including
                                                                       // an empty or DBNull value, falls to space.gif, so
                                                                       // the 10x10 cell keeps its size.
                                                                       switch (dr["Eventtype"].ToString()) { case "1": __w.Write("everrorsm.png"); break; case "2": __w.Write("evwarningsm.png"); break; case "3": __w.Write("evinformationsm.png"); break; case "4": __w.Write("evsuccesssm.png"); break; case "5": __w.Write("evfailuresm.png"); break; default: __w.Write("space.gif"); break; } 
            
            #line default
            #line hidden
            @__w.Write("\" alt=\"\" width=\"10\" height=\"10\" hspace=\"2\" vspace=\"2\" /></td>\n                      <td valign=\"top\"  style=\"white-space: nowrap;\" >");
            
            #line 17 "..\..\Asset\Summary\EventlogEntries.aspx"
                                                                                                                         // Timegenerated is cast directly to DateTime, so the
                                                                                                                         // column must hold a DateTime value; a DBNull would
                                                                                                                         // throw here. The value is formatted with the
                                                                                                                         // current user's DateTimeFormat.
                                                                                                                         __w.Write(((DateTime)dr["Timegenerated"]).ToString(LS.User.Current().DateTimeFormat));
            
            #line default
            #line hidden
            @__w.Write(" - <a href=\"");
            
            #line 17 "..\..\Asset\Summary\EventlogEntries.aspx"
                                                                                                                                                                                                __w.Write(LS.General.PathPrefix());
            
            #line default
            #line hidden
            @__w.Write("events.aspx?AssetID=");
            
            #line 17 "..\..\Asset\Summary\EventlogEntries.aspx"
                                                                                                                                                                                                                                       // Request["AssetID"] is read again for every row and
                                                                                                                                                                                                                                       // must be present, since calling ToString on a
                                                                                                                                                                                                                                       // missing value throws. It is URL-encoded into the
                                                                                                                                                                                                                                       // link.
                                                                                                                                                                                                                                       __w.Write(System.Web.HttpUtility.UrlEncode(Request["AssetID"].ToString()));
            
            #line default
            #line hidden
            @__w.Write("&amp;source=");
            
            #line 17 "..\..\Asset\Summary\EventlogEntries.aspx"
                                                                                                                                                                                                                                                                                              // The link carries the full, unaltered source name,
                                                                                                                                                                                                                                                                                              // URL-encoded.
                                                                                                                                                                                                                                                                                              __w.Write(System.Web.HttpUtility.UrlEncode(dr["Sourcename"].ToString()));
            
            #line default
            #line hidden
            @__w.Write("\">");
            
            #line 17 "..\..\Asset\Summary\EventlogEntries.aspx"
                                                                                                                                                                                                                                                                                                                                                     // The display text passes the source name through
                                                                                                                                                                                                                                                                                                                                                     // LS.Strings.Replace with the Microsoft-Windows-
                                                                                                                                                                                                                                                                                                                                                     // text and an empty string, then HTML-encodes it.
                                                                                                                                                                                                                                                                                                                                                     // For example, Microsoft-Windows-Kernel-Power shows
                                                                                                                                                                                                                                                                                                                                                     // as Kernel-Power, while the link keeps the full
                                                                                                                                                                                                                                                                                                                                                     // name.
                                                                                                                                                                                                                                                                                                                                                     __w.Write(System.Web.HttpUtility.HtmlEncode(LS.Strings.Replace(dr["Sourcename"].ToString(), "Microsoft-Windows-", "")));
            
            #line default
            #line hidden
            @__w.Write("</a></td>        \n                    </tr>\n                    <tr>\n                      <td valign=\"top\">&nbsp;</td>\n                      <td colspan=\"2\" valign=\"top\" style=\"white-space: nowrap;\" class=\"evstippel sml\">\n                          ");
            
            #line 24 "..\..\Asset\Summary\EventlogEntries.aspx"
                            // Messages longer than 115 characters are cut; those of 115 or fewer
                            // appear whole.
                            if ((dr["Message"].ToString().Length > 115))  { 
            
            #line 25 "..\..\Asset\Summary\EventlogEntries.aspx"
                                        // Keeps the first 113 characters and adds three dots, so a
                                        // 200-character message shows as 116 characters. Encoding
                                        // happens after the cut, so an entity such as &amp; is
                                        // never split.
                                        __w.Write(System.Web.HttpUtility.HtmlEncode(LS.Strings.Left(dr["Message"].ToString(), 113) + "..."));
            
            #line default
            #line hidden
            @__w.Write("\n                          ");
            
            #line 26 "..\..\Asset\Summary\EventlogEntries.aspx"
} else { 
            
            #line 27 "..\..\Asset\Summary\EventlogEntries.aspx"
                                        // Short messages are encoded straight from the column
                                        // object.
                                        __w.Write(System.Web.HttpUtility.HtmlEncode(dr["Message"]));
            
            #line default
            #line hidden
            @__w.Write("\n                          ");
            
            #line 28 "..\..\Asset\Summary\EventlogEntries.aspx"
}
            
            #line default
            #line hidden
            @__w.Write("\n                      </td>\n                    </tr>\n                ");
            
            #line 31 "..\..\Asset\Summary\EventlogEntries.aspx"
}
            
            #line default
            #line hidden
            @__w.Write("\n              </table>\n            </div>\n        ");
            
            #line 34 "..\..\Asset\Summary\EventlogEntries.aspx"
} else { 
            
            #line default
            #line hidden
            @__w.Write("\n            <div style=\"margin:4px\">No event log information scanned</div>\n        ");
            
            #line 37 "..\..\Asset\Summary\EventlogEntries.aspx"
}
            
            #line default
            #line hidden
            @__w.Write("\n      </td>\n      <td valign=\"top\" class=\"stipleft\">\n          ");
            
            #line 40 "..\..\Asset\Summary\EventlogEntries.aspx"
  // The summary panel does not depend on the recent list: either panel may show entries while the
  // other shows the notice.
  if (DsEvents.Rows.Count > 0) { 
            
            #line default
            #line hidden
            @__w.Write("\n            <div style=\"padding:4px;overflow-y:scroll;height:199px;\">\n               <table border=\"0\" cellspacing=\"0\" cellpadding=\"0\" >\n                  ");
            
            #line 43 "..\..\Asset\Summary\EventlogEntries.aspx"
                     // One row per source, holding the icon, the source link and the Total column
                     // aligned right.
                     foreach (DataRow dr in DsEvents.Rows) { 
            
            #line default
            #line hidden
            @__w.Write("\n                      <tr>\n                        <td valign=\"top\"><img src=\"");
            
            #line 45 "..\..\Asset\Summary\EventlogEntries.aspx"
                                            __w.Write(LS.General.PathPrefix());
            
            #line default
            #line hidden
            @__w.Write("images/");
            
            #line 45 "..\..\Asset\Summary\EventlogEntries.aspx"
                                                                         // Same Eventtype mapping as the recent list, with
                                                                         // vspace 4 instead of 2 to suit these single-line
                                                                         // rows.
                                                                         switch (dr["Eventtype"].ToString()) { case "1": __w.Write("everrorsm.png"); break; case "2": __w.Write("evwarningsm.png"); break; case "3": __w.Write("evinformationsm.png"); break; case "4": __w.Write("evsuccesssm.png"); break; case "5": __w.Write("evfailuresm.png"); break; default: __w.Write("space.gif"); break; } 
            
            #line default
            #line hidden
            @__w.Write("\" alt=\"\" width=\"10\" height=\"10\" hspace=\"2\" vspace=\"4\"  /></td>\n                        <td class=\"evstippel\"><a href=\"");
            
            #line 46 "..\..\Asset\Summary\EventlogEntries.aspx"
                                                                                                                 __w.Write(LS.General.PathPrefix());
            
            #line default
            #line hidden
            @__w.Write("events.aspx?AssetID=");
            
            #line 46 "..\..\Asset\Summary\EventlogEntries.aspx"
                                                                                                                                        __w.Write(HttpUtility.UrlEncode(Request["AssetID"].ToString()));
            
            #line default
            #line hidden
            @__w.Write("&amp;source=");
            
            #line 46 "..\..\Asset\Summary\EventlogEntries.aspx"
                                                                                                                                                                      __w.Write(HttpUtility.UrlEncode(dr["Sourcename"].ToString()));
            
            #line default
            #line hidden
            @__w.Write("\" class=\"clicklink\">");
            
            #line 46 "..\..\Asset\Summary\EventlogEntries.aspx"
                                                                                                                                                                                                                  // Same prefix removal as the recent list for the
                                                                                                                                                                                                                  // display text; the link targets keep the full name.
                                                                                                                                                                                                                  __w.Write(System.Web.HttpUtility.HtmlEncode(LS.Strings.Replace(dr["Sourcename"].ToString(), "Microsoft-Windows-", "")));
            
            #line default
            #line hidden
            // A second anchor with the same target and no content follows the visible link.
            @__w.Write("</a><a href=\"");
            
            #line 46 "..\..\Asset\Summary\EventlogEntries.aspx"
                                                                                                                                                                                                                                                                                      __w.Write(LS.General.PathPrefix());
            
            #line default
            #line hidden
            @__w.Write("events.aspx?AssetID=");
            
            #line 46 "..\..\Asset\Summary\EventlogEntries.aspx"
                                                                                                                                                                                                                                                                                                                                 __w.Write(HttpUtility.UrlEncode(Request["AssetID"].ToString()));
            
            #line default
            #line hidden
            @__w.Write("&amp;source=");
            
            #line 46 "..\..\Asset\Summary\EventlogEntries.aspx"
                                                                                                                                                                                                                                                                                                                                                                           __w.Write(HttpUtility.UrlEncode(dr["Sourcename"].ToString()));
            
            #line default
            #line hidden
            @__w.Write("\"></a>&nbsp;</td>\n                        <td align=\"right\" class=\"evstippel stipleft\">");
            
            #line 47 "..\..\Asset\Summary\EventlogEntries.aspx"
                                                                                   // Total is HTML-encoded from the column object and
                                                                                   // shown as is, with no number formatting.
                                                                                   __w.Write(System.Web.HttpUtility.HtmlEncode(dr["Total"]));
            
            #line default
            #line hidden
            @__w.Write("</td>\n                      </tr>\n                  ");
            
            #line 49 "..\..\Asset\Summary\EventlogEntries.aspx"
}
            
            #line default
            #line hidden
            @__w.Write("\n              </table></div>\n          ");
            
            #line 51 "..\..\Asset\Summary\EventlogEntries.aspx"
} else { 
            
            #line default
            #line hidden
            @__w.Write("\n\t\t\t<div style=\"margin:4px\">No event log information scanned</div>\n          ");
            
            #line 54 "..\..\Asset\Summary\EventlogEntries.aspx"
}
            
            #line default
            #line hidden
            @__w.Write("\n      </td>\n    </tr>\n  </table>\n");
        }
        
        #pragma warning disable 1591
        
        /// <summary>
        /// Runs base initialization, then the control tree, then the cached dependencies, then
        /// request validation, in that order.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void FrameworkInitialize() {
            base.FrameworkInitialize();
            this.@__BuildControlTree(this);
            this.AddWrappedFileDependencies(global::ASP.asset_summary_eventlogentries_aspx.@__fileDependencies);
            this.Request.ValidateInput();
        }
        
        /// <summary>
        /// Fixed identifier for this page type's control layout.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override int GetTypeHashCode() {
            return -1962993123;
        }
        
        /// <summary>
        /// Hands the request entirely to the base page processing.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override void ProcessRequest(System.Web.HttpContext context) {
            base.ProcessRequest(context);
        }
        
        #pragma warning restore 1591
    }
}
