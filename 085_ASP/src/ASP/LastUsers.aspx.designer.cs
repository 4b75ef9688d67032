namespace ASP
{
    
    
    
    public class widgets_lastusers_aspx : global::Lastusers {
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void __BuildControlTree(widgets_lastusers_aspx __ctrl) {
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
 
__w.Write("\n<div style=\"margin:2px;\">\n<table border=\"0\" cellspacing=\"0\" cellpadding=\"0\">\n");

foreach (System.Data.DataRow row in dt.Rows)
{

__w.Write("  <tr>\n    <td width=\"30\" height=\"26\" align=\"center\" valign=\"middle\"><img src=\"Th" +
"umbnail.aspx?user=");
__w.Write(System.Web.HttpUtility.UrlEncode(row["username"].ToString()));
__w.Write("&domain=");
__w.Write(System.Web.HttpUtility.UrlEncode(row["userdomain"].ToString()));
__w.Write("&size=26");
__w.Write(LS.WS.HelpdeskActions.GetUserImageVersion("", row["userdomain"].ToString(), row["username"].ToString()));
__w.Write("\" alt=\"\" width=\"26\" height=\"26\" hspace=\"2\" class=\"avatar\" /></td>\n\n    <td alig" +
"n=\"left\" valign=\"top\" class=\"stippel\"><a href=\"");
__w.Write(LS.General.PathPrefix());
__w.Write("User.aspx?username=");
__w.Write(System.Web.HttpUtility.UrlEncode(row["username"].ToString()));
__w.Write("&userdomain=");
__w.Write(System.Web.HttpUtility.UrlEncode(row["userdomain"].ToString()));
__w.Write("\" class=\"popup\" rel=\"u||");
__w.Write(System.Web.HttpUtility.UrlEncode(row["userdomain"].ToString()));
__w.Write("||");
__w.Write(System.Web.HttpUtility.UrlEncode(row["username"].ToString()));
__w.Write("\" style=\"color: #0084B4;\">");
__w.Write(System.Web.HttpUtility.HtmlEncode(row["Displayname"]));
__w.Write("</a><br />\n<span class=\"sml\">\n    ");

try
{
    
__w.Write(((System.DateTime)(row["lastseen"])).ToString(LS.User.Current().DateTimeFormat));
    
}
catch
{
}

__w.Write("\n</span></td>\n    <td align=\"left\" valign=\"top\" class=\"stippel\"><img src=\"images/" +
"");
__w.Write(System.Web.HttpUtility.HtmlEncode(row["compimage"]));
__w.Write("\" alt=\"\" width=\"10\" height=\"10\" hspace=\"3\" vspace=\"2\" /></td>\n    <td align=\"left" +
"\" valign=\"top\" class=\"stippel\"><a class=\"popup\" rel=\"");
__w.Write(System.Web.HttpUtility.HtmlEncode(row["AssetID"]));
__w.Write("\"  href=\"");
__w.Write(LS.General.PathPrefix());
__w.Write("Asset.aspx?AssetID=");
__w.Write(System.Web.HttpUtility.HtmlEncode(row["AssetID"]));
__w.Write("\">");
__w.Write(System.Web.HttpUtility.HtmlEncode(row["AssetName"]));
__w.Write("</a></td>\n    <td class=\"stippel\" style=\"width: 100%\" ></td>\n  </tr>\n    \n  ");

}

__w.Write(" \n</table>\n</div>\n");
__w.Write(AutoRefresh(30));
__w.Write("\n");

        }

        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void FrameworkInitialize() {
            base.FrameworkInitialize();
            this.__BuildControlTree(this);
            this.Request.ValidateInput();
        }
    }
}
