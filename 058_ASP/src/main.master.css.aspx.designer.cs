using System.Web;
using System.Web.SessionState;
using System.Web.UI;

namespace ASP {
    
    
    /// <summary>
    /// css_main_master_css_aspx class.
    /// </summary>
    public class css_main_master_css_aspx : Page, IReadOnlySessionState {

        protected override void FrameworkInitialize() {
            base.FrameworkInitialize();
            ResponseEncoding = "utf-8";
            EnableViewState = false;
            EnableEventValidation = false;
        }

        protected override void Render(HtmlTextWriter writer) {
            writer.Write("ï»¿\n");
            HttpContext.Current.Response.AddHeader("Content-Type", "text/css");
            Response.Expires = 10080;
            writer.Write("\n\n\n.grtop {height: ");
            writer.Write(HttpUtility.HtmlEncode(LS.General.GetMenuHeight()));
            writer.Write("px;}\n.grtop {height: ");
            writer.Write(HttpUtility.HtmlEncode(LS.General.GetMenuHeight()));
            writer.Write("px;}\n#Maincontent {margin-top: ");
            writer.Write(HttpUtility.HtmlEncode(LS.General.GetMenuHeight()));
            writer.Write(
                "px;}\n#navLeft {top:78px;}\n#userdetailsdiv {top: 43px;}\n.navmenu .stippel {white-space: nowrap;}\n.lb-close img {display: none;}\n" +
                ".notificationhistoryid \n{\n    display: none;   \n}\n" +
                "#mainlsmenu li\n{\n    float: left;\n}\n" +
                ".snoozeselect option {\n    margin-left: 3px;\n    padding: 0px;\n}\n        \n" +
                ".kbmenudot {\n    float: left;\n    position: absolute;\n    top: -5px;\n    font-size: 6px;\n    width: 7px;\n    height: 7px;\n    border-radius: 5px;\n}\n        \n" +
                "#serverlogstbl, #serveroptionstbl, #scanningtargetstbl, #assetradartbl, #assetradarlogtbl, #Emailalertstbl {\n    display: none;\n    left: -999px;\n    position: fixed;\n    background: url(\"");
            writer.Write(LS.General.PathPrefix());
            writer.Write(
                "images/transparantgr.png\") repeat scroll left top;\n    border: 0 none;\n    padding-left: 3px;\n}\n" +
                ".serverlogstblright, .Emailalertstblright\n{\n    padding: 5px 5px 5px 0px;\n    border-top-right-radius: 5px;\n    border-bottom-right-radius: 5px;\n}\n" +
                ".serverlogstblleft, .Emailalertstblleft {\n    padding: 5px 0px 5px 5px;\n    border-top-left-radius: 5px;\n    border-bottom-left-radius: 5px;\n}\n" +
                ".serveroptionsmenuitem, .serverlogmenuitem, .scanningtargetsmenuitem, .assetradarmenuitem, .assetradarlogmenuitem, .Emailalertsmenuitem {\n    position: relative;\n}\n" +
                "#assetradartbl > table, #assetradarlogtbl > table, #scanningtargetstbl > table {\n    float: left;\n}\n\n\n" +
                "#menuwebversion {\n    position: absolute;\n    right: 5px;\n    top: 40px;\n    color: #CCC;\n    font-size:10px;\n    background-image: url(/images/bar2.png);\n    background-repeat: repeat-x;\n    width: 100px;\n    padding: 9px;\n    z-index: 1001;\n}\n" +
                "@-moz-document url-prefix() {\n    #menuwebversion {\n        top: 38px;\n    }\n}\n\n\n\n" +
                ".menu__linktocloud {\n    display: flex;\n    flex-direction: row;\n    align-items: center;\n    padding: 7px 16px;\n    position: static;\n    width: 184px;\n    height: 32px;\n    left: 0px;\n    top: 0px;\n    background: var(--global-neutral-90);\n    border: 1px solid var(--global-neutral-30);\n    box-sizing: border-box;\n    border-radius: 6px;\n    flex: none;\n    order: 0;\n    flex-grow: 0;\n    margin: 0px 0px;\n    text-decoration: none !important;\n}\n" +
                "\n.menu__linktocloud span {\n    position: static;\n    width: 128px;\n    height: 14px;\n    left: 40px;\n    top: 9px;\n    font-family: 'Inter';\n    font-style: normal;\n    font-weight: 400;\n    font-size: 13px;\n    line-height: 100%;\n    font-feature-settings: 'salt' on;\n    color: #FFFFFF;\n    flex: none;\n    order: 1;\n    flex-grow: 0;\n    margin: 0px 8px;\n}\n" +
                "\n.menu__linktocloud.readyToSync {\n    background: var(--global-white-100);\n    border: 1px solid var(--global-white-100);\n}\n" +
                "\n.menu__linktocloud.readyToSync span {\n    color: var(--global-neutral-90);\n}\n" +
                "\n.readyToSyncHover {\n    display: none;\n    position: relative;\n    z-index: 1001;\n}\n" +
                "\n.readyToSyncHover > div {\n    position: absolute;\n    top: 42px;\n    left: -290px;\n    background: var(--global-white-100);\n    border: 1px solid var(--global-neutral-30);\n    box-shadow: 0px 4px 16px rgba(0, 0, 0, 0.2);\n    border-radius: 4px;\n    width: 365px;\n    height: 30px;\n    padding: 12px 16px;\n}\n" +
                "\n.readyToSyncHover > span {\n    position: absolute;\n    top: 41px;\n    left: -100px;\n    transform: rotate(-135deg);\n    -webkit-transform: rotate(-135deg);\n    background: var(--global-white-100);\n    border-width: 0 3px 3px 0;\n    display: inline-block;\n    padding: 3px;\n    width: 20px;\n    height: 12px;\n}\n" +
                "\n.menu__linktocloud.readyToSync:hover {\n    background: var(--global-neutral-10);\n}\n" +
                "\n.menu__linktocloud.readyToSync:hover + .readyToSyncHover {\n    display: flex;\n}\n" +
                "\n.menu__infoicon {\n    position: static;\n    width: 16px;\n    height: 16px;\n    flex: none;\n    order: 1;\n    flex-grow: 0;\n    margin: 12px 8px;\n}\n" +
                ".menu__infoicon img {\n    margin-top: -4px;\n}\n" +
                "\n.menu__linked-overview {\n    width: 100%;\n    margin-bottom: 16px;\n}\n" +
                "\n.menu__linked-overview td {\n    line-height: 20px;\n}\n" +
                "\n.menu__linked-overview-iconcell {\n    display: flex;\n    align-items: center;\n}\n");
        }
    }
}
