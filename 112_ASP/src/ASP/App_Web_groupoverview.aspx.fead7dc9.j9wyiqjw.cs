/*
 * Renders the asset group overview widget as two tables. The first lists static groups, each
 * linking to a report of its assets and showing a total. The second lists dynamic groups, each
 * linking to a dynamic-group report and showing a loading image in its count cell. An inline
 * script then asks this same page for each dynamic group's count with action=getdynamicgroupcount
 * and puts the reply into that row's cell. The body is written only when the request has no Action
 * value. For a count request, Page_Load writes the number and rendering writes nothing, so the
 * reply is just that number.
 */
namespace ASP {
    using System;
    using System.Data;
    using System.Diagnostics;
    using System.Diagnostics.CodeAnalysis;
    using System.Web;
    using System.Web.Caching;
    using System.Web.Compilation;
    using System.Web.Security;
    using System.Web.SessionState;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;
    using System.Web.UI.WebControls.WebParts;
    
    
    public class widgets_groupoverview_aspx : global::Widgets_GroupOverview, System.Web.IHttpHandler {
        
        /// <summary>
        /// Shared by every instance of the page; the first constructor call sets it, so the
        /// dependency list below is built once and reused by later requests.
        /// </summary>
        private static bool @__initialized;
        
        /// <summary>
        /// Holds the wrapped dependencies on the markup file and its code file; FrameworkInitialize
        /// attaches them to every page instance.
        /// </summary>
        private static object @__fileDependencies;
        
        [System.Diagnostics.DebuggerNonUserCode()]
        public widgets_groupoverview_aspx() {
            string[] dependencies;
            this.AppRelativeVirtualPath = "~/Widgets/GroupOverview.aspx";
            if ((global::ASP.widgets_groupoverview_aspx.@__initialized == false)) {
                dependencies = new string[2];
                dependencies[0] = "~/Widgets/GroupOverview.aspx";
                dependencies[1] = "~/Widgets/GroupOverview.aspx.cs";
                global::ASP.widgets_groupoverview_aspx.@__fileDependencies = this.GetWrappedFileDependencies(dependencies);
                global::ASP.widgets_groupoverview_aspx.@__initialized = true;
            }
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        private void @__BuildControlTree(global::ASP.widgets_groupoverview_aspx @__ctrl) {
            @__ctrl.ResponseEncoding = "utf-8";
            // View state and event validation are both off; this page renders only links and a
            // script and has no server controls that post back.
            @__ctrl.EnableViewState = false;
            @__ctrl.EnableEventValidation = false;
            this.InitializeCulture();
            // All output comes from __Render__control1; the page adds no child controls, and the
            // delegate's container is the page itself.
            @__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.@__Render__control1));
        }
        
        private void @__Render__control1(System.Web.UI.HtmlTextWriter __w, System.Web.UI.Control parameterContainer) {
            
            Response.CacheControl = "no-cache";
            Response.AddHeader("Pragma","no-cache");
            Response.Expires = -1;

    
            // The Request indexer searches query string, form, cookies and server variables and
            // ignores case, so the script's action=getdynamicgroupcount also lands here and skips
            // all rendering.
            if (Request["Action"] == null) {     
            
            // Rows are read below for AssetGroupid, AssetGroup and Total; an empty result leaves
            // the static table with no rows.
            DataTable tabel = LS.DB.GetDataFromCache(
                                               true,
                                                30,
                                               "web50assetgroupoverview",
                                               "web50assetgroupoverview",
                                               new System.Data.IDbDataParameter[]
                                                   {
                                                       }
                                               );

            // Only groups flagged Dynamic are listed, sorted by name; their counts are not read
            // here but fetched later by the script, one request per row.
            DataTable dynTable = LS.DB.ExecuteDataset("SELECT AssetGroup, AssetGroupID FROM tblAssetGroups WHERE Dynamic = 1 ORDER BY AssetGroup", new System.Data.IDbDataParameter[] { });
            
            __w.Write("\n<div class=\"dragbox-content\">\n    <span class=\"grr\">Static</span>\n    <div class" +
                    "=\"lijntje\"></div>\n  <table  class=\"widget2table\"  width=\"100%\" border=\"0\" cellpaddin" +
                    "g=\"0\" cellspacing=\"0\">\n    ");
                
                foreach (DataRow dr in tabel.Rows) {
                    
            __w.Write("\n    <tr>\n      <td width=\"15\" align=\"left\" ><img src=\"");
                
                                __w.Write(LS.General.PathPrefix());
                                
            __w.Write("images/assetgroup.png\" width=\"10\" height=\"10\" hspace=\"2\" /></td>\n      <td al" +
                    "ign=\"left\" ><a href=\"");
                
                                __w.Write(LS.General.PathPrefix());
                                
            __w.Write("Report/report.aspx?det=web50getassetgroups&amp;@assetgroupid=");
                
                                __w.Write(HttpUtility.HtmlEncode(dr["AssetGroupid"]));
                                
            __w.Write("&amp;title=Assets+in+group+");
                
                                // The name is URL-encoded into the title parameter, so a group
                                // named Servers & PCs gives title=Assets+in+group+Servers+%26+PCs.
                                __w.Write(HttpUtility.UrlEncode(dr["AssetGroup"].ToString()));
                                
            __w.Write("\">");
                
                                __w.Write(HttpUtility.HtmlEncode(dr["AssetGroup"]));
                                
            __w.Write("</a></td>\n      <td align=\"right\" width=\"50\" >");
                
                                __w.Write(HttpUtility.HtmlEncode(dr["Total"]));
                                
            __w.Write("</td>\n    </tr>\n    ");
      
                }
                
            __w.Write("\n  </table>\n  <span class=\"grr\">Dynamic</span>\n  <div class=\"lijntje\"></div>\n  <" +
                    "table  class=\"widget2table\"  width=\"100%\" border=\"0\" cellpadding=\"0\" cellspacing=\"0\">" +
                    "\n    ");
                
                foreach (DataRow dr in dynTable.Rows) {
                    
            // The row id is dynGroup_ followed by the group id; the script keeps the part after
            // the first underscore, so dynGroup_17 yields 17.
            __w.Write("\n    <tr class=\"dynGroup\" id=\"dynGroup_");
                
                                __w.Write(dr["AssetGroupid"].ToString());
                                
            __w.Write("\">\n      <td width=\"15\" align=\"left\" ><img src=\"");
                
                                __w.Write(LS.General.PathPrefix());
                                
            __w.Write("images/assetgroup.png\" width=\"10\" height=\"10\" hspace=\"2\" /></td>\n      <td al" +
                    "ign=\"left\" ><a href=\"");
                
                                __w.Write(LS.General.PathPrefix());
                                
            __w.Write("Report/report.aspx?&det=dynamicGroup&@assetgroupid=");
                
                                __w.Write(dr["AssetGroupid"].ToString());
                                
            __w.Write("&title=");
                
                                __w.Write(HttpUtility.UrlEncode(dr["AssetGroup"].ToString()));
                                
            __w.Write("\">");
                
                                __w.Write(HttpUtility.HtmlEncode(dr["AssetGroup"]));
                                
            // The loading image stays in the count cell until the script replaces it with the
            // reply text.
            __w.Write("</a></td>\n      <td class=\"assetCount\" align=\"right\" width=\"50\"><img height=\"" +
                    "10px\" src=\"");
                
                                __w.Write(LS.General.PathPrefix());
                                
            __w.Write("images/loading.gif\"/></td>\n    </tr>\n    ");
      
                }
                
            __w.Write("\n  </table>\n  ");
                 // The config link to the asset group settings appears only for users holding the
                 // AssetGroups permission.
                 if (LS.User.Current().IsInRole(LS.Enums.Permission.AssetGroups)) { 
                
            __w.Write("<div style=\"float:right\"><a href=\"");
                
                                __w.Write(LS.General.PathPrefix());
                                
            __w.Write("configuration/AssetGroups/\" class=\"sml\">config</a></div>");
                 } 
                
            // For each dynamic row the script sends a GET for that group's count and writes the
            // response into the row's assetCount cell; the requests run side by side, and each one
            // fills its own row whenever it returns.
            __w.Write("\n</div>\n\n<script>\n    $(\".dynGroup\").each(function(parameters) {\n        " +
                    "var dit = $(this);\n        var groupId = dit.attr(\"id\").split(\'_\')[1];\n        $.g" +
                    "et(\"");
                
                                __w.Write(LS.General.PathPrefix());
                                
            __w.Write("Widgets/GroupOverview.aspx?action=getdynamicgroupcount&dynamicGroupId=\"+groupId, fun" +
                    "ction (data) {\n            var count = data;\n            dit.find(\".assetCount\").ht" +
                    "ml(count);\n            \n        });\n        \n    });\n</script>\n\n");
                
            }

        }

        
        [System.Diagnostics.DebuggerNonUserCode()]
        protected override void FrameworkInitialize() {
            // Base setup runs first, then the page settings and render delegate, then the file
            // dependencies; ValidateInput makes later reads of request values check for
            // markup-like input.
            base.FrameworkInitialize();
            this.@__BuildControlTree(this);
            this.AddWrappedFileDependencies(global::ASP.widgets_groupoverview_aspx.@__fileDependencies);
            this.Request.ValidateInput();
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        public override int GetTypeHashCode() {
            return 1048835038;
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        public override void ProcessRequest(System.Web.HttpContext context) {
            base.ProcessRequest(context);
        }
    }
}
