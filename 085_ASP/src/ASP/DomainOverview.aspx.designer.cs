namespace ASP
{
    
    
    
    public class widgets_domainoverview_aspx : System.Web.UI.Page, System.Web.SessionState.IReadOnlySessionState, System.Web.SessionState.IRequiresSessionState {
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void __BuildControlTree(widgets_domainoverview_aspx __ctrl) {
            this.ContentType = "text/html";
            this.ResponseEncoding = "utf-8";
            this.EnableViewState = false;
            this.EnableEventValidation = false;
            this.InitializeCulture();
            __ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.__Render__control1));
        }
        
        private void __Render__control1(System.Web.UI.HtmlTextWriter __w, System.Web.UI.Control parameterContainer) {
            Response.CacheControl = "no-cache";
            Response.AddHeader("Pragma", "no-cache");
            Response.Expires = -1;
 
            LS.User.Current().CheckRoleRedirect(LS.Enums.Permission.AssetOverview);
            
int goodtotal = 0;
int nottotaltotal = 0;
System.Data.DataTable dt = LS.DB.GetDataFromCache(false, 30,"widget50domainoverview","SELECT tblAssets.Domain, COUNT(tblOperatingsystem.OSID) AS Good, COUNT(tblAssets.AssetID) AS [All] FROM tblAssets INNER JOIN tblAssetCustom ON tblAssets.AssetID = tblAssetCustom.AssetID LEFT OUTER JOIN tblOperatingsystem ON tblAssets.AssetID = tblOperatingsystem.AssetID WHERE (tblAssets.Assettype = - 1) AND (tblAssetCustom.State = 1) GROUP BY tblAssets.Domain ORDER BY tblAssets.Domain");
            if (dt.Rows.Count>0)
            {
            
__w.Write("\n<div class=\"dragbox-content\">\n    <table width=\"100%\" border=\"0\" cellpadding=\"0" +
"\" cellspacing=\"0\">\n        <tr>\n            <td class=\"lijntje\">\n                <" +
"b>Domain</b>\n            </td>\n            <td align=\"right\" class=\"lijntje\">\n    " +
"            <img src=\"images/comsm.gif\" width=\"10\" height=\"10\" title=\"Computers\" />\n    " +
"        </td>\n         \n            <td align=\"right\" class=\"lijntje\">\n           " +
"     <img src=\"images/notscanned.png\" width=\"10\" height=\"10\" title=\"Not scanned\" />\n    " +
"        </td>\n        </tr>\n        ");

foreach (System.Data.DataRow xRow in dt.Rows)
{   
            
__w.Write("\n        <tr>\n            <td align=\"left\">\n                <a href=\"");
__w.Write(LS.General.PathPrefix());
__w.Write("Report/report.aspx?det=Web50getwindowsdomain&amp;title=Windows%20computers%20in%20");
__w.Write(System.Web.HttpUtility.UrlEncode(LS.General.MakeTextok(xRow["Domain"])));
__w.Write("&amp;@domain=");
__w.Write(System.Web.HttpUtility.UrlEncode(LS.General.MakeTextok(xRow["Domain"])));
__w.Write("\">\n                    ");
__w.Write(System.Web.HttpUtility.HtmlEncode(LS.General.MakeTextok(xRow["Domain"])));
__w.Write("</a>\n            </td>\n            <td align=\"right\">\n                ");
__w.Write((int)xRow["good"] );
__w.Write("\n                ");
goodtotal += (int)xRow["good"];
__w.Write("\n            </td>\n         \n            <td align=\"right\">\n                ");

if ((((int)xRow["all"]) - ((int)xRow["good"])) > 0)
{   
                
__w.Write("\n                <span class=\"rred\">\n                    ");
__w.Write(((int)xRow["all"]) - ((int)xRow["good"]));
__w.Write("</span>\n                ");

}
else
{   
                    
__w.Write(0);
__w.Write("\n                ");

}
nottotaltotal = nottotaltotal + ((int)xRow["all"]) - ((int)xRow["good"]);

__w.Write("\n            </td>\n        </tr>\n        ");
}
__w.Write("\n        <tr>\n            <td align=\"left\" class=\"toplijntje\">\n                <" +
"b>Total</b>\n            </td>\n            <td align=\"right\" class=\"toplijntje\">\n    " +
"            <b>\n                    ");
__w.Write(System.Web.HttpUtility.HtmlEncode(goodtotal));
__w.Write("</b>\n            </td>\n          \n            <td align=\"right\" class=\"toplijntj" +
"e\">\n                <b>\n                    ");

if (nottotaltotal != 0)
{
                
__w.Write("\n                    <span class=\"rred\">\n                        ");
__w.Write(System.Web.HttpUtility.HtmlEncode(nottotaltotal));
__w.Write("</span>\n                    ");

}
else
{
                
__w.Write(System.Web.HttpUtility.HtmlEncode(nottotaltotal));
__w.Write("\n                    ");

}

__w.Write("\n                </b>\n            </td>\n        </tr>\n    </table>\n</div>\n" +
"");

} 
        }

        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void FrameworkInitialize() {
            base.FrameworkInitialize();
            this.__BuildControlTree(this);
            this.Request.ValidateInput();
        }
    }
}
