using System.Web;
using System.Web.SessionState;
using System.Web.UI;

namespace ASP {
    
    
    /// <summary>
    /// css_report_css_aspx class.
    /// </summary>
    public class css_report_css_aspx : Page, IReadOnlySessionState {

        protected override void FrameworkInitialize() {
            base.FrameworkInitialize();
            ResponseEncoding = "utf-8";
            EnableViewState = false;
            EnableEventValidation = false;
        }

        protected override void Render(HtmlTextWriter writer) {
            HttpContext.Current.Response.AddHeader("Content-Type", "text/css");
            Response.Expires = 10080;
            writer.Write(
                "\n#prevp, #nextp\n{\n    margin-top: 1px;\n}\n" +
                "\n.menuleft\n{\n    width: 170px;\n    position: fixed;\n    height: 100%;\n    border-right: 1px solid #B6B6B6;\n    background-color: white;\n}\n" +
                "\na.active {\n    color: #FF6600;\n}\n" +
                "\n#reptitle\n{\n    width: 100%;\n    position: fixed;\n    background-image: url(\"");
            writer.Write(LS.General.PathPrefix());
            writer.Write(
                "images/topbar.png\");\n    background-repeat: repeat-x;\n    border-bottom: 1px solid #B6B6B6;\n    border-left: 1px solid #B6B6B6;\n    border-right: 1px solid #B6B6B6;\n    color: #333333;\n    font-size: 12px;\n    font-weight: bold;\n    height: 16px;\n    padding: 6px 5px;\n    text-align: left;\n    margin: 0px;\n    margin-left: ");
            writer.Write(HttpUtility.HtmlEncode(LS.General.GetNavigationLeftWidth() + 10));
            writer.Write(
                "px;\n    float: left;\n}\n" +
                "\n#reptablewrapper\n{\n    float: left;\n    margin-top: 28px;\n    width: 100%;\n}\n" +
                "\n#reptablefixedhead th\n{\n    text-align: left;\n    white-space: nowrap;\n}\n" +
                "\n#reptablefixedhead th:first-letter\n{\n    text-transform: uppercase;\n}\n" +
                "\n#reptable th:first-letter\n{\n    text-transform: uppercase;\n}   \n" +
                "\n#reptable th, #reptablefixedhead th\n{\n    color: #000000;\n    font-size: 11px;\n    padding-right: 2px;\n    text-align: left;\n    cursor: pointer;\n    height: 18px;\n    padding-right: 3px;\n    padding-left: 3px;\n    padding-top: 2px;\n    padding-bottom: 2px;\n}\n" +
                "\n#reptable\n{\n    white-space: nowrap;\n}\n" +
                "\n#reptable td\n{\n    padding-right: 5px;\n    padding-left: 5px;\n    padding-top: 2px;\n    padding-bottom: 2px;\n}\n" +
                "\n#reptable\n{\n    empty-cells: show;\n    float: left;\n    border-left: 1px solid #B6B6B6;\n}\n" +
                "\n#reptable td\n{\n    border-bottom: 1px dotted #E1E1E1;\n}\n" +
                "\n#reptable tr:nth-child(odd)\n{\n    background-color: #F6F6F6;\n}\n" +
                "\n.filtercol\n{\n    width: 100%;\n    font-size: 10px;\n    border: #CCC solid 1px;\n    background: #FFF url(\"");
            writer.Write(LS.General.PathPrefix());
            writer.Write(
                "images/search.png\") no-repeat right;\n}\n" +
                "\na.disabled\n{\n    color: grey;\n}\n" +
                "\na.disabled:hover\n{\n    text-decoration: none;\n}\n" +
                "\n.sorting_asc\n{\n    background: url(\"");
            writer.Write(LS.General.PathPrefix());
            writer.Write(
                "images/sort_desc.png\") no-repeat scroll right center transparent;\n}\n" +
                "\n.sorting_desc\n{\n    background: url(\"");
            writer.Write(LS.General.PathPrefix());
            writer.Write(
                "images/sort_asc.png\") no-repeat scroll right center transparent;\n}\n   \n" +
                "tr.lgr a\n{\n    color: #5E5E5E;\n}\n" +
                "\ntr.lgr\n{\n    color: #5E5E5E;\n}\n" +
                "\ntr.rred a\n{\n    color: #FF0000;\n}\n" +
                "\n#titletext\n{\n    overflow: hidden;\n    text-overflow: ellipsis;\n}\n" +
                "\n.uneven\n{\n    background-color: #f6f6f6;\n}\n" +
                "\n.ui-spinner {\n    display: inline-block;\n    overflow: hidden;\n    padding: 0;\n    position: relative;\n    vertical-align: middle;\n}\n" +
                "\n.ui-spinner-input {\n    background: none repeat scroll 0 0 transparent;\n    border: medium none;\n    margin: 0.2em 22px 0.2em 0.4em;\n    padding: 0;\n    vertical-align: middle;\n}\n" +
                "\n.ui-spinner-button {\n    cursor: default;\n    display: block;\n    font-size: 0.5em;\n    height: 50%;\n    margin: 0;\n    overflow: hidden;\n    padding: 0;\n    position: absolute;\n    right: 0;\n    text-align: center;\n    width: 16px;\n    z-index: 100;\n}\n" +
                "\n.ui-spinner a.ui-spinner-button {\n    border-bottom: medium none;\n    border-right: medium none;\n    border-top: medium none;\n}\n" +
                "\n.ui-spinner .ui-icon {\n    left: 0;\n    margin-top: -8px;\n    position: absolute;\n    top: 50%;\n}\n" +
                "\n.ui-spinner-up {\n    top: 0;\n}\n" +
                "\n.ui-spinner-down {\n    bottom: 0;\n}\n" +
                "span.ui-spinner {\n    background: none repeat scroll 0 0 transparent;\n    background: white;   \n}\n" +
                "\n.ui-spinner .ui-icon-triangle-1-s {\n    background-position: -65px -16px;\n}\n" +
                "\n#contentSite {\n    padding-left: 0px!important;\n}\n");
        }
    }
}
