/*
 * Renders the asset group overview widget. It writes a table of static groups with totals from a
 * cached query, then a table of dynamic groups whose counts the browser fills in after the page
 * loads. The constructor records the file dependencies once per type. FrameworkInitialize builds a
 * tree with no child controls and installs one render delegate that writes all of the markup. That
 * markup is written only when the request has no Action value. The count requests sent by the
 * embedded script carry action=getdynamicgroupcount, so for them this delegate writes only the
 * no-cache headers.
 */
namespace ASP {
    using System;
    using System.Data;
    using System.Diagnostics.CodeAnalysis;
    using System.Web;
    using System.Web.Security;
    using System.Web.Profile;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;
    using System.Web.UI.WebControls.WebParts;
    
    
    public class widgets_groupoverview_aspx : Widgets_GroupOverview, System.Web.IHttpHandler {
        
        /// <summary>
        /// Set by the first constructor call once the shared dependency list is stored, so later
        /// instances skip building it.
        /// </summary>
        private static bool @__initialized;
        
        private static object @__fileDependencies;
        
        [System.Diagnostics.DebuggerNonUserCode()]
        public widgets_groupoverview_aspx() {
            this.AppRelativeVirtualPath = "~/Widgets/GroupOverview.aspx";
            if ((global::ASP.widgets_groupoverview_aspx.@__initialized == false)) {
                string[] @__fileDependencies = new string[2];
                @__fileDependencies[0] = "~/Widgets/GroupOverview.aspx";
                @__fileDependencies[1] = "~/Widgets/GroupOverview.aspx.cs";
                global::ASP.widgets_groupoverview_aspx.@__fileDependencies = this.GetWrappedFileDependencies(@__fileDependencies);
                global::ASP.widgets_groupoverview_aspx.@__initialized = true;
            }
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        private void @__BuildControlTree(global::ASP.widgets_groupoverview_aspx @__ctrl) {
            @__ctrl.ResponseEncoding = "utf-8";
            @__ctrl.EnableViewState = false;
            @__ctrl.EnableEventValidation = false;
            this.InitializeCulture();
            @__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.@__Render__control1));
        }
        
        private void @__Render__control1(System.Web.UI.HtmlTextWriter @__w, System.Web.UI.Control parameterContainer) {
            // Three no-cache headers keep browsers and proxies from reusing the output, which
            // matters because the same URL also serves the dynamic count requests.
            Response.CacheControl = "no-cache";
            Response.AddHeader("Pragma", "no-cache");
            Response.Expires = -1;
            #line 15 "Widgets/GroupOverview.aspx"
  // Request[] searches the query string, form, cookies and server variables by a case-insensitive
  // key. The script's lowercase action parameter therefore makes this null check fail and
  // suppresses all the markup below.
  if(Request["Action"] == null) { 
                #line default
                #line hidden
                #line 18 "Widgets/GroupOverview.aspx"
   // Static group rows come from a cached data source. DataRow lookups by column name are
   // case-insensitive, so AssetGroupid below matches an AssetGroupID column.
   System.Data.DataTable dt = LS.DB.GetDataFromCache(true, 30, "web50assetgroupoverview", "web50assetgroupoverview"); 
                #line default
                #line hidden
                #line 19 "Widgets/GroupOverview.aspx"
   // Dynamic groups are queried on each render in alphabetical order and carry no count. Their
   // totals are fetched separately by the script at the end.
   System.Data.DataTable dynGroups = LS.DB.ExecuteDataset("SELECT AssetGroup, AssetGroupID FROM tblAssetGroups WHERE Dynamic = 1 ORDER BY AssetGroup"); 
                #line default
                #line hidden
                @__w.Write("\n<div class=\"dragbox-content\">\n    <span class=\"grr\">Static</span>\n    " +
                        "<div class=\"lijntje\"></div>\n  <table  class=\"widget2table\"  width=\"100%" +
                        "\" border=\"0\" cellpadding=\"0\" cellspacing=\"0\">\n    ");
                #line 24 "Widgets/GroupOverview.aspx"
     foreach(System.Data.DataRow dr in dt.Rows) { 
                #line default
                #line hidden
                @__w.Write("\n    <tr>\n      <td width=\"15\" align=\"left\" ><img src=\"");
                @__w.Write(LS.General.PathPrefix());
                @__w.Write("images/assetgroup.png\" width=\"10\" height=\"10\" hspace=\"2\" /></td>\n      <td al" +
                        "ign=\"left\" ><a href=\"");
                @__w.Write(LS.General.PathPrefix());
                @__w.Write("Report/report.aspx?det=web50getassetgroups&amp;@assetgroupid=");
                // The group name appears twice, URL-encoded in the title parameter and
                // HTML-encoded as link text; Web Servers gives title=Assets+in+group+Web+Servers.
                @__w.Write(HttpUtility.HtmlEncode(dr["AssetGroupid"]));
                @__w.Write("&amp;title=Assets+in+group+");
                @__w.Write(HttpUtility.UrlEncode(dr["AssetGroup"].ToString()));
                @__w.Write("\">");
                @__w.Write(HttpUtility.HtmlEncode(dr["AssetGroup"]));
                @__w.Write("</a></td>\n      <td align=\"right\" width=\"50\" >");
                @__w.Write(HttpUtility.HtmlEncode(dr["Total"]));
                @__w.Write("</td>\n    </tr>\n    ");
                #line 30 "Widgets/GroupOverview.aspx"
      } 
                #line default
                #line hidden
                @__w.Write("\n  </table>\n  <span class=\"grr\">Dynamic</span>\n  <div class=\"lijntje\"></di" +
                        "v>\n  <table  class=\"widget2table\"  width=\"100%\" border=\"0\" cellpadding=" +
                        "\"0\" cellspacing=\"0\">\n    ");
                #line 34 "Widgets/GroupOverview.aspx"
     foreach(System.Data.DataRow dr in dynGroups.Rows) { 
                #line default
                #line hidden
                // Each dynamic row's id is dynGroup_ followed by the group id. The script splits
                // on the underscore and takes the second part, so dynGroup_12 yields 12.
                @__w.Write("\n    <tr class=\"dynGroup\" id=\"dynGroup_");
                #line 35 "Widgets/GroupOverview.aspx"
@__w.Write(dr["AssetGroupid"].ToString()); 
                #line default
                #line hidden
                @__w.Write("\">\n      <td width=\"15\" align=\"left\" ><img src=\"");
                @__w.Write(LS.General.PathPrefix());
                @__w.Write("images/assetgroup.png\" width=\"10\" height=\"10\" hspace=\"2\" /></td>\n      <td al" +
                        "ign=\"left\" ><a href=\"");
                @__w.Write(LS.General.PathPrefix());
                @__w.Write("Report/report.aspx?&det=dynamicGroup&@assetgroupid=");
                #line 37 "Widgets/GroupOverview.aspx"
@__w.Write(dr["AssetGroupid"].ToString()); 
                #line default
                #line hidden
                @__w.Write("&title=");
                @__w.Write(HttpUtility.UrlEncode(dr["AssetGroup"].ToString()));
                @__w.Write("\">");
                @__w.Write(HttpUtility.HtmlEncode(dr["AssetGroup"]));
                // A loading image holds the count cell until the script replaces its contents with
                // the fetched count.
                @__w.Write("</a></td>\n      <td class=\"assetCount\" align=\"right\" width=\"50\"><img hei" +
                        "ght=\"10px\" src=\"");
                @__w.Write(LS.General.PathPrefix());
                @__w.Write("images/loading.gif\"/></td>\n    </tr>\n    ");
                #line 40 "Widgets/GroupOverview.aspx"
      } 
                #line default
                #line hidden
                @__w.Write("\n  </table>\n  ");
                #line 42 "Widgets/GroupOverview.aspx"
   // The link to the asset group configuration is written only for users who hold the
   // ConfigurationEdit permission.
   if( LS.User.Current().IsInRole(LS.Enums.Permission.ConfigurationEdit) ) { 
                #line default
                #line hidden
                @__w.Write("<div style=\"float:right\"><a href=\"");
                @__w.Write(LS.General.PathPrefix());
                @__w.Write("configuration/AssetGroups/\" class=\"sml\">config</a></div>");
                #line 42 "Widgets/GroupOverview.aspx"
                                                                                                                   } 
                #line default
                #line hidden
                // For every dynGroup row, the script sends one GET to this same page with the
                // action and the group id, then puts the response text into that row's assetCount
                // cell.
                @__w.Write("\n</div>\n\n<script>\n    $(\".dynGroup\").each(function(parameters) {\n   " +
                        "     var dit = $(this);\n        var groupId = dit.attr(\"id\").split(\'_\'" +
                        ")[1];\n        $.get(\"");
                @__w.Write(LS.General.PathPrefix());
                @__w.Write("Widgets/GroupOverview.aspx?action=getdynamicgroupcount&dynamicGroupId=\"+groupId" +
                        ", function (data) {\n            var count = data;\n            dit.fi" +
                        "nd(\".assetCount\").html(count);\n            \n        });\n        " +
                        "\n    });\n</script>\n\n");
                #line 55 "Widgets/GroupOverview.aspx"
 } 
                #line default
                #line hidden
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        protected override void FrameworkInitialize() {
            base.FrameworkInitialize();
            global::ASP.widgets_groupoverview_aspx @__ctrl = this;
            @__BuildControlTree(@__ctrl);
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
