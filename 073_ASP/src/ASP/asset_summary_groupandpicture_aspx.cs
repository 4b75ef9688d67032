/*
 * Renders an asset's group memberships and, when a picture file exists for the asset, a thumbnail
 * of that picture. FileExists drives the layout three times: it sets the group header to 50% or
 * 100% width, and it decides whether the picture header and the picture cell are written at all.
 * Each row in DsGroups becomes a link to a report of the assets in that group, and an empty table
 * shows a not-in-any-group message. The constructor caches file dependencies once in static
 * fields, and FrameworkInitialize attaches them and registers the single render delegate.
 */
namespace ASP {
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
    /// Adds rendering to its base class, which supplies FileExists, DsGroups and AssetId.
    /// </summary>
    public class asset_summary_groupandpicture_aspx : global::Asset_Summary_GroupAndPicture, System.Web.SessionState.IRequiresSessionState, System.Web.IHttpHandler {
        
        /// <summary>
        /// Shared by all instances; it turns true once the dependency list has been built.
        /// </summary>
        private static bool @__initialized;
        
        /// <summary>
        /// Cached wrapped dependencies for the markup and code-behind paths, attached in every
        /// FrameworkInitialize call.
        /// </summary>
        private static object @__fileDependencies;
        
        /// <summary>
        /// Every instance gets its app-relative path, but only the first construction fills the
        /// static dependency fields.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public asset_summary_groupandpicture_aspx() {
            string[] dependencies;
            this.AppRelativeVirtualPath = "~/Asset/Summary/GroupAndPIcture.aspx";
            if ((global::ASP.asset_summary_groupandpicture_aspx.@__initialized == false)) {
                dependencies = new string[2];
                dependencies[0] = "~/Asset/Summary/GroupAndPIcture.aspx";
                dependencies[1] = "~/Asset/Summary/GroupAndPicture.aspx.cs";
                global::ASP.asset_summary_groupandpicture_aspx.@__fileDependencies = this.GetWrappedFileDependencies(dependencies);
                global::ASP.asset_summary_groupandpicture_aspx.@__initialized = true;
            }
        }
        
        /// <summary>
        /// No child controls are added; output comes only from __Render__control1.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControlTree(global::ASP.asset_summary_groupandpicture_aspx @__ctrl) {
            @__ctrl.EnableViewState = false;
            this.InitializeCulture();
            @__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.@__Render__control1));
        }
        
        /// <summary>
        /// Writes one two-row table followed by a line break. The number of columns depends on
        /// FileExists.
        /// </summary>
        private void @__Render__control1(System.Web.UI.HtmlTextWriter @__w, System.Web.UI.Control parameterContainer) {
            @__w.Write("\n\n");
            @__w.Write("<table width=\"100%\" border=\"0\" cellpadding=\"0\" cellspacing=\"0\">\n  <tr>\n    <td ");
            
            #line 7 "..\..\Asset\Summary\GroupAndPIcture.aspx"
// The width chosen here and the picture column added below both follow the same flag, so they stay
// in step. With a picture the two columns are 50% each; without one, the group column takes 100%.
if (FileExists) { 
            
            #line default
            #line hidden
            @__w.Write("width=\"50%\"");
            
            #line 7 "..\..\Asset\Summary\GroupAndPIcture.aspx"
                           } else { 
            
            #line default
            #line hidden
            @__w.Write("width=\"100%\"");
            
            #line 7 "..\..\Asset\Summary\GroupAndPIcture.aspx"
                                                                                               }
            
            #line default
            #line hidden
            @__w.Write(" valign=\"middle\" class=\"compmenu\" style=\"border-bottom:1px solid #CCCCCC;border-top:1px solid #CCCCCC;\">\n        <img src=\"");
            
            #line 8 "..\..\Asset\Summary\GroupAndPIcture.aspx"
            __w.Write(LS.General.PathPrefix());
            
            #line default
            #line hidden
            @__w.Write("images/tag-label.png\" alt=\"\" width=\"16\" height=\"16\" hspace=\"1\" align=\"absbottom\" /><strong>Asset groups</strong>\n    </td>\n    ");
            
            #line 10 "..\..\Asset\Summary\GroupAndPIcture.aspx"
  if (FileExists) { 
            
            #line default
            #line hidden
            @__w.Write("\n      <td width=\"50%\" valign=\"middle\" class=\"compmenu\" style=\"border-bottom:1px solid #CCCCCC;border-top:1px solid #CCCCCC;\">\n          <img src=\"");
            
            #line 12 "..\..\Asset\Summary\GroupAndPIcture.aspx"
          __w.Write(LS.General.PathPrefix());
            
            #line default
            #line hidden
            @__w.Write("images/image.png\" alt=\"\" width=\"16\" height=\"16\" hspace=\"1\" align=\"absbottom\" /> <strong>Asset image</strong>\n      </td>\n    ");
            
            #line 14 "..\..\Asset\Summary\GroupAndPIcture.aspx"
}
            
            #line default
            #line hidden
            @__w.Write("\n  </tr>\n  <tr>\n    <td valign=\"top\">\n        ");
            
            #line 17 "..\..\Asset\Summary\GroupAndPIcture.aspx"
 // A row count of zero shows the message instead of the group list.
 if (DsGroups.Rows.Count > 0) { 
            
            #line default
            #line hidden
            @__w.Write("\n          <div style=\"padding:4px;\">\n            <table border=\"0\" cellspacing=\"0\" cellpadding=\"0\" >\n              <tr>");
            
            #line 20 "..\..\Asset\Summary\GroupAndPIcture.aspx"
                   // All groups are placed as cells of a single table row, so they line up side by
                   // side instead of stacking.
                   foreach (DataRow dr in DsGroups.Rows) { 
            
            #line default
            #line hidden
            @__w.Write("\n                      <td><div class=\"assetgroup\"><img src=\"");
            
            #line 21 "..\..\Asset\Summary\GroupAndPIcture.aspx"
                                                                          __w.Write(LS.General.PathPrefix());
            
            #line default
            #line hidden
            @__w.Write("images/assetgroup.png\" alt=\"\" width=\"10\" height=\"10\" /> <a href=\"");
            
            #line 21 "..\..\Asset\Summary\GroupAndPIcture.aspx"
                                                                                                                                                       __w.Write(LS.General.PathPrefix());
            
            #line default
            #line hidden
            @__w.Write("Report/report.aspx?det=web50getassetgroups&amp;@assetgroupid=");
            
            #line 21 "..\..\Asset\Summary\GroupAndPIcture.aspx"
                                                                                                                                                                                                       // The group id goes HTML-encoded into the
                                                                                                                                                                                                       // @assetgroupid parameter, and the group name goes
                                                                                                                                                                                                       // URL-encoded into the title. For example, group 5
                                                                                                                                                                                                       // named Servers gives
                                                                                                                                                                                                       // ...@assetgroupid=5&amp;title=Assets in Servers.
                                                                                                                                                                                                       __w.Write(HttpUtility.HtmlEncode(dr["Assetgroupid"]));
            
            #line default
            #line hidden
            @__w.Write("&amp;title=Assets in ");
            
            #line 21 "..\..\Asset\Summary\GroupAndPIcture.aspx"
                                                                                                                                                                                                                                                                                   __w.Write(HttpUtility.UrlEncode(dr["Assetgroup"].ToString()));
            
            #line default
            #line hidden
            @__w.Write("\">");
            
            #line 21 "..\..\Asset\Summary\GroupAndPIcture.aspx"
                                                                                                                                                                                                                                                                                                                                                // Link text is the group name, HTML-encoded from the
                                                                                                                                                                                                                                                                                                                                                // column object.
                                                                                                                                                                                                                                                                                                                                                __w.Write(System.Web.HttpUtility.HtmlEncode(dr["Assetgroup"]));
            
            #line default
            #line hidden
            @__w.Write("</a></div></td>\n                  ");
            
            #line 22 "..\..\Asset\Summary\GroupAndPIcture.aspx"
}
            
            #line default
            #line hidden
            @__w.Write("\n              </tr>\n            </table>\n          </div>\n        ");
            
            #line 25 "..\..\Asset\Summary\GroupAndPIcture.aspx"
} else { 
            
            #line default
            #line hidden
            @__w.Write("\n          <p style=\"margin-left: 5px\">This asset is not part of any asset group.</p>\n        ");
            
            #line 28 "..\..\Asset\Summary\GroupAndPIcture.aspx"
}
            
            #line default
            #line hidden
            @__w.Write("\n    </td>\n    ");
            
            #line 30 "..\..\Asset\Summary\GroupAndPIcture.aspx"
 // The picture cell appears only when the file exists, the same condition that wrote its header.
 if (FileExists) { 
            
            #line default
            #line hidden
            @__w.Write("\n        <td valign=\"top\" class=\"stipleft\">\n              <div style=\"padding:4px;\">\n                 <table border=\"0\" cellspacing=\"0\" cellpadding=\"0\" >\n                    <tr>\n                      <td align=\"right\" class=\"evstippel stipleft\">\n                          <a href=\"");
            
            #line 35 "..\..\Asset\Summary\GroupAndPIcture.aspx"
                        __w.Write(LS.General.PathPrefix());
            
            #line default
            #line hidden
            @__w.Write("assetpictures/");
            
            #line 35 "..\..\Asset\Summary\GroupAndPIcture.aspx"
                                                             // The full image is linked at
                                                             // assetpictures/<AssetId>.jpg, with rel lightbox on
                                                             // the anchor.
                                                             __w.Write(System.Web.HttpUtility.HtmlEncode(AssetId));
            
            #line default
            #line hidden
            @__w.Write(".jpg");
            
            #line 35 "..\..\Asset\Summary\GroupAndPIcture.aspx"
                                                                                      // Adds ?imageversion=<value> only when the
                                                                                      // application-wide AssetThumbnailVersions dictionary
                                                                                      // exists and has an entry for AssetId. For example,
                                                                                      // AssetId 42 with entry 7 gives
                                                                                      // assetpictures/42.jpg?imageversion=7; with no
                                                                                      // dictionary or no entry the path stays bare. The
                                                                                      // stored object must be a Dictionary<int, int>, or
                                                                                      // the cast throws.
                                                                                      if (Application["AssetThumbnailVersions"] != null && ((System.Collections.Generic.Dictionary<int, int>)Application["AssetThumbnailVersions"]).ContainsKey(AssetId)) Response.Write("?imageversion=" + ((System.Collections.Generic.Dictionary<int, int>)Application["AssetThumbnailVersions"])[AssetId]);
            
            #line default
            #line hidden
            @__w.Write("\" rel=\"lightbox\">\n                              <img id=\"assetPicture\" src=\"Thumbnail.aspx?assetid=");
            
            #line 36 "..\..\Asset\Summary\GroupAndPIcture.aspx"
                                                                                                                __w.Write(System.Web.HttpUtility.HtmlEncode(AssetId));
            
            #line default
            #line hidden
            @__w.Write("&size=100");
            
            #line 36 "..\..\Asset\Summary\GroupAndPIcture.aspx"
                                                                                                                                      // Same lookup for the 100-pixel thumbnail, joined
                                                                                                                                      // with & because the query already holds assetid and
                                                                                                                                      // size. For example:
                                                                                                                                      // Thumbnail.aspx?assetid=42&size=100&imageversion=7.
                                                                                                                                      if (Application["AssetThumbnailVersions"] != null && ((System.Collections.Generic.Dictionary<int, int>)Application["AssetThumbnailVersions"]).ContainsKey(AssetId)) Response.Write("&imageversion=" + ((System.Collections.Generic.Dictionary<int, int>)Application["AssetThumbnailVersions"])[AssetId]);
            
            #line default
            #line hidden
            @__w.Write("\" alt=\"\"  hspace=\"6\" class=\"picbox\" width=\"100\" height=\"100\"/>\n                          </a>\n                      </td>\n                    </tr>\n                </table>\n              </div>\n         </td>\n     ");
            
            #line 41 "..\..\Asset\Summary\GroupAndPIcture.aspx"
}
            
            #line default
            #line hidden
            @__w.Write("\n  </tr>\n</table>\n<br />\n");
        }
        
        #pragma warning disable 1591
        
        /// <summary>
        /// Runs base initialization, then builds the control tree, attaches the cached dependencies
        /// and turns on request validation.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void FrameworkInitialize() {
            base.FrameworkInitialize();
            this.@__BuildControlTree(this);
            this.AddWrappedFileDependencies(global::ASP.asset_summary_groupandpicture_aspx.@__fileDependencies);
            this.Request.ValidateInput();
        }
        
        /// <summary>
        /// Fixed identifier for this page type's control layout.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override int GetTypeHashCode() {
            return -1183531776;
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
