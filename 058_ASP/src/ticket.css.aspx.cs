/*
 * Serves the ticket page stylesheet. The rules cover currency fields, icon links, buttons, a
 * progress bar, the tab strip, the history table, the notes in their four colour schemes with
 * pointer arrows, attachments, pagination, calendar blocks, the mail reply box and the search box.
 * The page lifecycle calls FrameworkInitialize, which configures the page and sets
 * __Render__control1 as its only renderer. That method sends the CSS content type and a week's
 * expiry, then writes fixed CSS in order. It inserts the path prefix into two icon URLs and
 * computes the ticket area's top margin from the menu height.
 */
namespace ASP {
    using System;
    using System.Web;
    using System.Web.Caching;
    using System.Web.Profile;
    using System.Web.SessionState;
    using System.Web.Security;
    using System.Web.UI;
    using System.Web.UI.Adapters;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.MobileControls;
    using System.Web.UI.MobileControls.Adapters;
    using System.Web.UI.WebControls;
    using System.Web.UI.WebControls.WebParts;
    using System.Web.UI.WebControls.Adapters;
    /// <summary>
    /// The handler writes only text. Declaring read-only session access means concurrent requests
    /// from one session are not serialised behind a writer lock just to fetch this stylesheet.
    /// </summary>
    public class css_ticket_css_aspx : System.Web.UI.Page, System.Web.SessionState.IReadOnlySessionState, System.Web.SessionState.IRequiresSessionState, System.Web.IHttpHandler {
        
        /// <summary>
        /// Static, so it is shared by all requests. It becomes true once the first instance has
        /// stored the dependency list, and it never goes back to false.
        /// </summary>
        static bool __initialized;
        
        /// <summary>
        /// Holds the result of GetWrappedFileDependencies for the single source path. It is built
        /// once and passed to AddWrappedFileDependencies on every request.
        /// </summary>
        static object __fileDependencies;
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public css_ticket_css_aspx() {
            string[] dependencies;
            // Set on every instance before the static check, so each request knows its own virtual
            // location even when the dependency work is skipped.
            this.AppRelativeVirtualPath = "~/css/ticket.css.aspx";
            // Only the first instance enters this block. Later instances reuse the stored
            // dependency object rather than building a new array for each request.
            if ((ASP.css_ticket_css_aspx.__initialized == false)) {
                dependencies = new string[1];
                dependencies[0] = "~/css/ticket.css.aspx";
                // The list holds exactly one entry, this page's own path. It is stored before the
                // flag is set, so a reader that sees the flag as true also finds the list filled.
                ASP.css_ticket_css_aspx.__fileDependencies = this.GetWrappedFileDependencies(dependencies);
                ASP.css_ticket_css_aspx.__initialized = true;
            }
        }
        
        /// <summary>
        /// Typed view of the current context's profile. The cast throws InvalidCastException if the
        /// configured profile object is not a DefaultProfile.
        /// </summary>
        protected System.Web.Profile.DefaultProfile Profile {
            get {
                return ((System.Web.Profile.DefaultProfile)(this.Context.Profile));
            }
        }
        
        /// <summary>
        /// Returning false means handlers named like Page_Load are not bound by name. All the
        /// output therefore comes from the render delegate.
        /// </summary>
        protected override bool SupportAutoEvents {
            get {
                return false;
            }
        }
        
        /// <summary>
        /// Typed view of the application object. The cast throws rather than returning null if the
        /// running application instance is not a global_asax.
        /// </summary>
        protected global_asax ApplicationInstance {
            get {
                return ((global_asax)(this.Context.ApplicationInstance));
            }
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void __BuildControlTree(css_ticket_css_aspx @__ctrl) {
            // UTF-8 applies to the whole response, including whatever the prefix and menu-height
            // calls write into it.
            @__ctrl.ResponseEncoding = "utf-8";
            // The page renders no form, so view state has nothing to store.
            @__ctrl.EnableViewState = false;
            // There are no postback controls, so event validation has nothing to check.
            @__ctrl.EnableEventValidation = false;
            // Runs before rendering, so any culture it selects is already in effect when the
            // menu-height number is turned into text.
            this.InitializeCulture();
            // Without this delegate a page with no child controls would write an empty body. With
            // it, __Render__control1 produces everything the response contains.
            @__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.__Render__control1));
        }
        
        /// <summary>
        /// Runs once per request while the page renders. The stylesheet is written in a fixed
        /// order, and later rules win over earlier ones of equal specificity. For example,
        /// .ticketdatasplitter and .noteblock each appear twice, and their later blocks add
        /// margin-left: -5px and the width and float settings. Moving a Write therefore changes
        /// which declarations take effect.
        /// </summary>
        private void __Render__control1(System.Web.UI.HtmlTextWriter @__w, System.Web.UI.Control @parameterContainer) {
            // Marks the body as CSS, so browsers apply it as a stylesheet even though the URL ends
            // in .aspx.
            HttpContext.Current.Response.AddHeader("Content-Type", "text/css");
            
            // Expires is counted in minutes: 10080 = 7 × 24 × 60, one week. A change to this
            // stylesheet may not reach clients until their cached copy runs out.
            Response.Expires = 10080;
            
            // .currency adds 12px of left padding under border-box sizing, so its set width
            // already includes that padding. .currency-symbol is taken out of flow with
            // position:absolute so it can sit over the field. Table rows in #ticketdetailsfrm are
            // fixed at 25px. The chunk ends right after url(' so the prefix can be inserted.
            @__w.Write("\n\n.currency {\n    padding-left:12px;\n    box-sizing: border-box;\n}\n        " +
                    "\n#ticketdetailsfrm textarea {\n    box-sizing: border-box;\n}\n\n\n.curren" +
                    "cy-symbol {\n    position:absolute;\n    padding: 3px 5px;\n}\n        \n.Mult" +
                    "iFile-wrap {\n    width: 0px;\n}\n#ticketdetailsfrm table tbody tr {\n    heig" +
                    "ht: 25px;          \n}\n       \na.change {\n    background: url(\'");
            
            // Written with no encoding and no separator. The resulting address is the returned
            // text followed directly by images/arrow_refresh.png, so any slash has to come from
            // that value.
            __w.Write(LS.General.PathPrefix());
            
            // The 16px left padding on a.change leaves a strip at the left edge where the
            // non-repeating icon is drawn. The chunk ends inside the next url(' for a.add.
            @__w.Write("images/arrow_refresh.png\') no-repeat left;\n    padding-left: 16px;\n}\n       " +
                    "\na.add {\n          \n    background: url(\'");
            
            // Same insertion for the add icon. The quote opened by the previous chunk is closed by
            // the next one.
            __w.Write(LS.General.PathPrefix());
            
            // .knop declares padding twice, so the later 4px 13px replaces 0 4px. In .progress
            // (400 × 50px), .barbg and .bar are pinned to the bottom with 20px height, which fills
            // the band from 30px to 50px. .bar starts at 0% width, so nothing is filled until its
            // width grows. .percent at top 34px sits inside that band. In #innerticket tabs, the
            // selected cell turns white and drops its bottom border, and the last-child cell acts
            // as a filler with a bottom border only. The hover rules for .selected and .last-child
            // keep their base colours. Odd rows of #tickethistory get a light background.
            @__w.Write("images/helpdeskadd.png\') no-repeat left;\n    padding-left: 16px;\n}\n.knop {\n  " +
                    "  background: none repeat scroll 0 0 #0571A6;\n    border-color: #045A8B;\n    " +
                    "border-radius: 3px 3px 3px 3px;\n    border-style: solid;\n    border-width: 1" +
                    "px;\n    color: #FFFFFF !important;\n    cursor: pointer;\n    font-size: 12px" +
                    ";\n    line-height: 1.35;\n    overflow: visible;\n    padding: 0 4px;\n    ver" +
                    "tical-align: top;\n    width: auto;\n\n    padding: 4px 13px;\n}\n.knop:hover " +
                    "{\n\n    text-decoration: none;\n}\n.progress { position:relative; width:400px" +
                    "; border-radius: 3px;opacity: 1;height: 50px;}\n.waitmessage{ font-weight: bold;fo" +
                    "nt-size: 21px;}\n.bar { position: absolute;bottom: 0px;background-color: #B4F5B4" +
                    "; width:0%; height:20px; border-radius: 3px;opacity: 1; }\n.barbg {position: abso" +
                    "lute;bottom: 0px; background-color: #ffffff; width:100%; height:20px; border-radi" +
                    "us: 3px;opacity: 1; }\n.percent {color: black ;position:absolute; display:inline-" +
                    "block; top:34px; left:48%;opacity: 1; }\n        \n#innerticket\n{\n    font-siz" +
                    "e: 13px;\n    height: 20%\n}\n#innerticket table\n{\n    width: 100%;\n}\n#inn" +
                    "erticket tr td\n{\n    border: solid 1px #B6B6B6;  \n    background-color: #e2e2e" +
                    "2;\n    color: black;\n    cursor: pointer;\n    padding: 3px 5px;\n    border-to" +
                    "p-left-radius: 5px;\n    border-top-right-radius: 5px;\n    white-space: nowrap;" +
                    "\n}\n#innerticket tr td.selected\n{\n    background-color: white;\n    border-bot" +
                    "tom: none;   \n    cursor: default; \n}\n#innerticket tr td.last-child\n{\n    bac" +
                    "kground-color: #F0F5FA;\n    color: white;\n    border: none;\n    border-bott" +
                    "om: solid 1px #B6B6B6;\n    cursor: default;\n    height: 0px;\n}\n#innerticket t" +
                    "r td:hover \n{\n    background-color: #eeeeee;\n}\n#innerticket tr td.last-child" +
                    ":hover\n{\n    background-color: #f0f5fa;\n}\n#innerticket tr td.selected:hover" +
                    "\n{\n    background-color: #ffffff;\n}\n        \n#tickethistory \n{\n    width" +
                    ": 100%;\n    float: left;   \n    max-width: 1200px;\n}\n#tickethistory table \n{" +
                    "\n    width: 98%;  \n    padding-left: 25px;\n    border-collapse:collapse;\n    " +
                    "margin-left: 5px;\n}\n#tickethistory table tr:not(:last-child) td\n{\n    borde" +
                    "r-bottom: solid 1px lightgrey;\n    width: 750px;\n    padding: 3px;\n}\n        " +
                    "\n#tickethistory table tr:nth-child(2n - 1) td, #tickethistory table tr:nth-chil" +
                    "d(2n - 1)\n{\n    background-color: #f8f8f8;   \n}\n#notificattickethistoryionsdiv" +
                    " table tr > td\n{\n    padding-top: 5px;\n    padding-bottom: 10px;\n}\n        " +
                    "\n#ticketschedule li\n{\n    margin-bottom: 5px;\n}\n     \n#ticketcont \n{\n " +
                    "   margin-top: ");
            
            // The top margin of #ticketcont is the menu height minus 51, written between
            // "margin-top: " and "px;". For example, a height of 131 gives margin-top: 80px, and a
            // height under 51 gives a negative margin that pulls the ticket area upward.
            // HtmlEncode receives the int as an object and writes it as text.
            __w.Write(System.Web.HttpUtility.HtmlEncode(LS.General.GetMenuHeight() - 51));
            
            // Note types pair a border colour with a header colour, and each arrow class repeats
            // that pair. For example, system notes use a #E57272 border and a #F993A7 header,
            // matching .notearrowsystem and .notearrow2system. The arrow is two stacked triangles.
            // The outer one is 8 + 8 = 16px tall at top 10px, and the inner one is 6 + 6 = 12px at
            // top 12px. Both are centred at 18px, and the inner one is shifted 1px right, leaving
            // a 1px coloured edge. #mailreply keeps the same 2px and 1px offsets. Stacking order:
            // #noteinfo at 99, .fixed at 89, #attachmentdisplay at 5.
            @__w.Write("px;\n    width: 1024px; \n    background-color: #ffffff;\n}\n        \n#ticke" +
                    "tcont p {\n    margin: 0px;\n}\n        \n#hdcontent \n{\n    background-colo" +
                    "r: #ffffff;\n    overflow-y: hide; \n    margin-left: 200px;\n}\n        \n#notesw" +
                    "rap, #ticketschedulewrapper, #tickethistory, #assetdetails, #userinfo \n{\n    ba" +
                    "ckground-color: white;   \n    width: 960px; \n    float: left;\n}\n\n#noteswrap " +
                    "> div\n{\n    padding-left: 10px;\n}\n        \n#noassets, #noevents \n{\n    c" +
                    "olor: red;\n    padding-left: 15px;\n    padding-top: 15px;   \n}\n\n#insertemplat" +
                    "espan a\n{\n    display: block;\n    float: left;\n    background: #F2F2F2; \n   " +
                    " padding-top: 5px;\n\tcolor:black;\n}\n        \n#userdataleft ul\n{\n    list-st" +
                    "yle: none;\n    padding-left: 0px;\n    margin-top: 0px;\n}\n#userdataleft ul li" +
                    "\n{\n    width: 195px;\n    text-overflow: ellipsis;\n    overflow: hidden;\n    b" +
                    "ackground-color: #ffffff;\n    border-bottom: 1px dotted #E1E1E1;\n}\n#userdataleft" +
                    " ul li:hover\n{\n    background-color: whitesmoke;\n}\n#userdataleft ul li a span" +
                    "\n{\n    width: 190px; \n    padding: 4px 5px 4px 4px; \n    color: black;\n    flo" +
                    "at: left;\n    text-overflow: ellipsis;\n    overflow: hidden;\n}\n#ticketdetails" +
                    " *\n{\n    max-width: 900px;\n    word-wrap: break-word;\n}\n#notes * \n{\n    m" +
                    "ax-width: 1000px;  \n}\n\t\t\n#ticketdetails  a\n{\n    color:#0563C1;\n    text" +
                    "-decoration:underline;\n}\n\t\n#ticketdetails \ta:link\n{\n    color:#0563C1;" +
                    "\n    text-decoration:underline;\n}\n\t\n#ticketdetails a:visited\n{\n    color" +
                    ":#0563C1;\n    text-decoration:underline;\n}\n#notes > div  a\n{\n    color:#05" +
                    "63C1;\n    text-decoration:underline;\n}\n\t\n#notes > div a:link\n{\n    color:#0" +
                    "563C1;\n    text-decoration:underline;\n}\n\t\n#notes > div a:link:hover {\n    " +
                    "color: #ff6600;\n}\n\t\n#notes > div a:visited\n{\n    color:#0563C1;\n    text" +
                    "-decoration:underline;\n}\n#notes > div a[href=\"\"], #notes > div a:not([href]), #" +
                    "sanitizeddescription a[href=\"\"], #sanitizeddescription a:not([href])\n{\n    color" +
                    ": inherit;\n    text-decoration:none;\n    cursor: initial;\n}\n#notes > div tab" +
                    "le tbody td:nth-child(2) img \n{\n    max-width: 920px;   \n}\n#hdMenuLeft \n{\n" +
                    "    overflow-y: auto;\n    overflow-x: hidden;   \n}\n#noteanchor, #topanchor" +
                    "\n{\n    float: left;\n    margin-top: -180px;\n}\n#userdataleft div span \n{\n  " +
                    "  text-overflow: ellipsis;\n}\n.paperclip \n{\n    position: absolute; left: 1" +
                    "9px; top: 19px; transform:rotate(23deg); -ms-transform:rotate(23deg); -webkit-trans" +
                    "form:rotate(23deg);   \n}\n\n#notes .attach a\n{\n    font-family:Arial, Helveti" +
                    "ca, sans-serif;\n    font-size: 12px;\n    color:#000;\n    text-decoration:none;" +
                    "\n}\n#notes .attach a:link\n{\n    font-size: 12px;\n    color:#000;\n    text-" +
                    "decoration:none;\n}\n#notes .attach a:visited\n{\n    font-size: 12px;\n    colo" +
                    "r:#000;\n    text-decoration:none;\n}\n\n#notes .attach a:link\n{\n    font-size" +
                    ": 12px;\n    color:#000;\n    text-decoration:none;\n}\n#notes .attach a:visited" +
                    "\n{\n    font-size: 12px;\n    color:#000;\n    text-decoration:none;\n}\n\n#addin" +
                    "gnotes \n{\n    background-color: #38558F;\n    border-radius: 2px;\n    color: #F" +
                    "FFFFF;\n    height: 18px;\n    margin-bottom: 3px;\n    padding: 1px;\n}\n#begin" +
                    "gedited \n{\n    float: left; \n    margin-left: \n    10px; margin-top: \n    5px;" +
                    " color: #38558F;   \n}\n#noteinfo \n{\n    z-index: 99; \n    position: fixed; \n " +
                    "   padding: 10px; \n    box-shadow: 2px 2px 2px #999999;   \n}\n\n.MultiFile-label " +
                    "\n{\n    min-width: 300px;\n    margin-right: 15px;\n}\n#MultiFile1_wrap_list " +
                    "\n{\n    margin-top: 5px;   \n}\n.expandablenotediv > div\n{\n    display: none" +
                    ";   \n}\n.expandablenotediv > span \n{\n    cursor: pointer;   \n}\n\n#timewor" +
                    "ked \n{\n    margin-left: 30px;\n    margin-bottom: 10px;   \n}\n\n#ticketfiles " +
                    "> div, .attach\n{\n    box-shadow: 1px 1px 1px #dfdfdf;   \n}\n#ticketcont a \n" +
                    "{\n    white-space: normal;\n    word-wrap: break-word;\n}\n#ticketdetails #ticke" +
                    "tfiles a:link\n{\n    text-decoration: none;\n    color: #000000!important;  \n}" +
                    "\n.noteheader \n{\n    height: 25px;\n    line-height: 25px;\n    padding:5px 15" +
                    "px;\n    margin: -1px -1px 0px -1px;   \n}\n#notes .systemnote \n{\n    backgrou" +
                    "nd: url(\"images/none\") repeat-x scroll 50% 50% #FFB7C6;\n    border: 1px solid #E5" +
                    "7272;\n    border-radius: 5px;\n\n    overflow: hidden;\n}\n#notes .systemnote .n" +
                    "oteheader\n{\n    border-bottom: solid 1px #EF8181;\n    background-color: #F993A" +
                    "7;\n}\n.publicnote \n{\n    background-color: #ffffff;\n    border: solid 1px #cc" +
                    "c;\n    border-radius: 3px;\n\n    overflow: hidden;\n}\n.publicnote .noteheader" +
                    "\n{\n    border-bottom: solid 1px #dfdfdf;\n    background-color: #f7f7f7;\n}\n#no" +
                    "tes .internalnote \n{\n    background-color: #FFFFDD;\n    border: solid 1px #E5E" +
                    "552;\n    border-radius: 3px;\n\n    overflow: hidden;\n}\n#notes .internalnote" +
                    " .noteheader\n{\n    border-bottom: solid 1px #EAEA64;\n    background-color: #F9" +
                    "F9AC;\n}\n#notes .outsidenote \n{\n    background-color: #D7B3FA;\n    border-botto" +
                    "m: solid 1px #C792FC;\n    border-radius: 3px;\n\n    overflow: hidden;\n}\n#notes" +
                    " .outsidenote .noteheader \n{\n    border: solid 1px #C792FC;\n    background-colo" +
                    "r: #D0A4FC;\n}\n#notesloadingdiv div table a.tryresendingnote \n{\n    text-decoratio" +
                    "n: none;\n    color: #0084b4;\n}\n#ticketcont a.tryresendingnote {\n    white-spac" +
                    "e: nowrap;\n}\n#hdcontent .attach a\n{\ncolor: #000000;   \n}\n#hdcontent .attach" +
                    ":hover\n{\n    box-shadow: 2px 2px 2px #dfdfdf inset;\n}\n#userdataleft a.popup \n{" +
                    "\n    color: #0084b4!important;\n    text-decoration: none!important;\n}\n#notes a." +
                    "popup \n{\n    color: #000000!important;\n    text-decoration: none!important;\n}" +
                    "\n#userdataleft a.popup:hover, #notes a.popup:hover\n{\n    text-decoration: unde" +
                    "rline!important;\n    color: #ff6600!important;\n}\n#ticketfiles \n{\n    max-he" +
                    "ight: 100px;\n    overflow: auto; \n}\n#ticketfiles div \n{\n    float: left;   " +
                    "\n}\n#noteswrap #notes .notetext \n{\n    max-width: 915px;\n    *width: 915px;\n   " +
                    " word-wrap: break-word;\n    overflow: auto;\n}\n.notearrow\n{\n    position: ab" +
                    "solute;\n    left: 40px;\n    top: 10px;\n    width: 0; \n    height: 0; \n    bor" +
                    "der-top: 8px solid transparent;\n    border-bottom: 8px solid transparent; \n    b" +
                    "order-right:10px solid #ccc;\n}\n.notearrow2\n{\n    position: absolute;\n    left: 41px;" +
                    "\n    top: 12px;\n    width: 0; \n    height: 0; \n    border-top: 6px solid transparent;" +
                    "\n    border-bottom: 6px solid transparent; \n    border-right: 9px solid #f7f7f7;\n}" +
                    "\n.notearrowoutside \n{\n    border-right-color: #c288fc;\n}\n.notearrow2outside " +
                    "\n{\n    border-right-color: #d0a4fc;\n}\n.notearrowsystem \n{\n    border-right-" +
                    "color: #e57272;\n}\n.notearrow2system \n{\n    border-right-color: #f993a7;\n}" +
                    "\n.notearrowinternal \n{\n    border-right-color: #E5E552;\n}\n.notearrow2interna" +
                    "l \n{\n    border-right-color: #f9f9ac;\n}\n.notearrowdescription\n{\n    border-r" +
                    "ight-color: #ccc;\n    left: 41px;\n}\n.notearrow2description\n{\n    border-right" +
                    "-color: #F0F5FA;\n    left: 42px;\n}\n#sanitizeddescription \n{\n    word-wrap: bre" +
                    "ak-word;\n}\n#tabbeddetails \n{\n    float: left;\n    width: 945px;\n    margin" +
                    "-bottom: 5px;\n    padding-bottom: 5px;\n}\n.ticketdatasplitter\n{\n    width: 935p" +
                    "x;\n    border: 0;\n    height: 1px;\n    background-image: -webkit-linear-gradie" +
                    "nt(left, rgba(0,60,180,0.15), rgba(0,60,180,0.15), rgba(0,60,180,0.05));\n    backgr" +
                    "ound-image: -moz-linear-gradient(left, rgba(0,60,180,0.15), rgba(0,60,180,0.15), r" +
                    "gba(0,60,180,00.05));\n    background-image: -ms-linear-gradient(left, rgba(0,60,180" +
                    ",0.15), rgba(0,60,180,0.15), rgba(0,60,180,0.05));\n    background-image: -o-linear" +
                    "-gradient(left, rgba(0,60,180,0.15), rgba(0,60,180,0.15), rgba(0,60,180,0.05));\n   " +
                    " background-color: #C0C7D6;\n    float: left;\n    margin-top: 2px;\n}\n.notedatas" +
                    "plitter {\n    width: 927px;\n    border: 0;\n    height: 1px;\n    background-im" +
                    "age: -webkit-linear-gradient(left, rgba(0,60,180,0.05), rgba(0,60,180,0.15), rgba(0" +
                    ",60,180,0.15));\n    background-image: -moz-linear-gradient(left, rgba(0,60,180,0.0" +
                    "5), rgba(0,60,180,0.15), rgba(0,60,180,00.15));\n    background-image: -ms-linear-" +
                    "gradient(left, rgba(0,60,180,0.05), rgba(0,60,180,0.15), rgba(0,60,180,0.15));\n    " +
                    "background-image: -o-linear-gradient(left, rgba(0,60,180,0.05), rgba(0,60,180,0.15" +
                    "), rgba(0,60,180,0.15));\n    background-color: #C0C7D6;\n    float: left;\n    margin" +
                    "-left: 10px;\n}\n.ticketispersonal \n{\n    margin-top: 7px;\n    opacity: 0.45;" +
                    "      \n}\n.removetask:hover \n{\n    text-decoration: none;   \n}\n#singleslast" +
                    "atus {\n    vertical-align: text-bottom;\n}    \n#singleslastatus dl {\n    margin" +
                    ": 0px;\n}\n#singleslastatus dl dd {\n    float: left;\n    margin-right: 10px;" +
                    "\n    margin-left: 0px;   \n}\n    \n.fixed {\n    position: fixed;\n    left:264p" +
                    "x;\n    width: 944px; \n    z-index: 89;\n}\na.delAttachment {\n    padding-left: " +
                    "5px;\n}\n    \n#ticketdetails \n{\nmin-height: 20px;\n}\n    \n#notes > div a" +
                    ".selectedPage {\n    border: 1px solid #A7A7A7;\n    border-radius: 5px;\n    width" +
                    ": 22px;\n    height: 22px;\n    display: inline-block;\n    text-align: center;\n  " +
                    "  font-size: 15px;\n    text-decoration: none;\n    line-height: 23px;\n    box-" +
                    "shadow: 1px 1px 4px #BEBEBE;\n    color: black;\n    cursor: default;\n    backgrou" +
                    "nd: #CBE5FF;\n    cursor: default;\n}\n    \n#notes > div a.unSelectedPage {\n    bo" +
                    "rder: 1px solid #A7A7A7;\n    border-radius: 5px;\n    width: 22px;\n    height: 22" +
                    "px;\n    display: inline-block;\n    text-align: center;\n    font-size: 15px;\n    " +
                    "text-decoration: none;\n    line-height: 23px;\n    box-shadow: 1px 1px 4px #BEBEBE" +
                    ";\n    color: #0563C1;\n    cursor: pointer;\n}\n    \n.icalendartable \n{\n    bor" +
                    "der: solid 1px #C1D4FF; \n    box-shadow: 0px 0px 5px #cccccc; \n    padding: 3px;" +
                    " \n    border-radius: 3px; \n    border-collapse: collapse;\n    width: 910px;   " +
                    "\n}\n.icalendartable > tbody > tr:first-child > td:first-child \n{\n    width: 65" +
                    "px;\n}\n.icalendartabledisplay \n{\n    border-radius: 5px;\n    width: 65px;\n  " +
                    "  border-collapse: collapse;\n    background-color: #ffffff;\n    margin-left: 7p" +
                    "x;\n    margin-right: 7px;\n    float: left;\n    margin-top: 11px;\n}\n.icalendart" +
                    "abledisplay td \n{\n    text-align: center;\n}\n.icalendartabledisplay  tr:first-" +
                    "child td\n{\n    border-top-left-radius: 5px;\n    border-top-right-radius: 5px;\n " +
                    "   background-color: #3399FF;\n    color: #ffffff; \n}\n#titledataleft \n{\n    hei" +
                    "ght: 81px;\n}\n.Cagent {\n    display: block;\n    overflow: hidden;\n    text-over" +
                    "flow: ellipsis;\n    white-space: nowrap;\n    max-width: 165px;   \n}\n#subscribe" +
                    "dinfo tbody tr:hover {\n    background-color: #f5f5f5;\n}\n\n.noteblock {\n    posit" +
                    "ion: relative;\n}\n    \n#customfieldstbl strong \n{\n    vertical-align: top;\n}" +
                    "\n#ticketdetailsbar {\n    width: 928px;\n    height: 80%;\n    padding-left: 9px;" +
                    "\n}\n#despamify {\n    margin-top: -1px;\n    margin-right: 5px;\n    float: left" +
                    ";\n    padding-top: 2px\n}\n.Cstate {\n    white-space: normal;\n    display: inline" +
                    "-block;\n    vertical-align: top;\n}\n#ticketsubject {\n    font-size: 16px;\n    " +
                    "font-weight: bold;\n    margin-top: 2px;\n    word-wrap: break-word;\n    text-ove" +
                    "rflow: ellipsis;\n    white-space: nowrap;\n    overflow: hidden;\n    display: inl" +
                    "ine-block;\n    vertical-align: top;\n}\n.usernamemail b {\n    max-width: 585px;" +
                    "\n    overflow: hidden;\n    display: inline-block;\n    white-space: nowrap;\n   " +
                    " text-overflow: ellipsis;\n    vertical-align: bottom;\n}\n#contfiles {    \n    pa" +
                    "dding-right: 2%;\n    width: 93%;\n    float:left;\n}\n#ticketfiles {\n    width: 1" +
                    "00%;\n    float: left;\n    padding-left:6px;\n}\n#notestimeworked {\n    width: 98" +
                    "%;\n    float: left;\n    max-width: 1200px;\n    padding-bottom: 5px;\n    padding" +
                    "-left: 12px;\n    padding-top: 0px;\n}\n.ticketdatasplitter {\n    margin-left: -5" +
                    "px;\n}\n#customfieldstbl {\n    margin-bottom:4px;\n    float: left;\n    margin-l" +
                    "eft: 10px;\n    margin-top:4px\n}\n#descriptionedit {\n    width: 97%;\n    margin" +
                    "-left: 2px;\n    margin-bottom:6px;\n    padding: 5px 10px;\n}\n#ticketschedule {" +
                    "\n    float: left;\n    margin-left: 10px;\n    width: 96%;\n}\n#fromuserdet {\n   " +
                    " float: left;\n    margin-left: 25px;\n    border-spacing: 1em; \n}\n#fromuserdet tr" +
                    ":first-child img {\n    float: left;\n}\n#subscribedinfo table thead tr:first-child " +
                    "th:not(:last-child) {\n    padding: 10px;\n    border-bottom: dotted 1px #ccc;\n}\n" +
                    "#noteswrap {\n    width: 1024px;\n    float:left;\n    background-color:#ffffff;" +
                    "\n    padding-top: 5px;\n}\n#notes {\n    width: 100%;\n    float: left;\n    mar" +
                    "gin-bottom: 5px;\n}\n#notesbanner {\n    width: 1010px;\n    max-width: 1025px;\n" +
                    "    margin-left: -10px;\n    height: 24px;\n    background-color: #f0f5fa;\n    bor" +
                    "der-top: 1px solid #cccccc;\n    border-bottom: 1px solid #cccccc;\n    padding-to" +
                    "p: 5px;\n    margin-bottom: 5px;\n    padding-left: 0px;\n}\n#notesbanner span {\n  " +
                    "  float: left;\n    margin-left: 10px;\n    font-weight: bold;\n    font-size: 14p" +
                    "x;\n}\n#notesbanner table {\n    margin-right: 23px;\n    float: left;\n    margin-" +
                    "top: -3px;\n}\n#notestopdiv ul, #notesbottomdiv ul {\n    float: right;\n    list-st" +
                    "yle: none;\n    font-size: 14px;\n    font-weight: bold;\n}\n.noteblock {\n    widt" +
                    "h: 100%;\n    float: left;\n    margin-bottom: 10px;\n    padding-top: 5px;\n}\n.no" +
                    "teblock > table {\n    width: 100%;\n    float: left;\n    padding-bottom: 5px;\n   " +
                    " table-layout: fixed;\n}\n.settimeworked {\n    float: right;\n    margin-right: 5" +
                    "px;\n    margin-left: 5px;\n    margin-top: 4px;\n}\n.notetext {\n    float: left;" +
                    "\n    width: 97%;\n    margin-top: 5px;\n    margin-left: 10px;\n    font-size:13px" +
                    ";\n    padding: 10px;\n}\n.notefiles {\n    float: right;\n    margin-right: 5px;" +
                    "\n    margin-bottom: 7px;\n}\n#mailreply {\n    width: 1016px;\n    float: left;" +
                    "\n    margin-top: 5px;\n    margin-bottom: 20px;\n}\n#mailreply .notearrow {\n " +
                    "   top: 29px;\n    border-right-color: #999999;\n    left: 42px;\n}\n#mailreply .no" +
                    "tearrow2 {\n    top: 31px;\n    border-right-color: #F2F2F2;\n    left: 43px;\n    " +
                    "z-index: 1;\n}\n#txtmail {\n    width: 945px;\n    height: 250px;\n    resize: none" +
                    ";\n}\n#frmmail #ButtonBrowseOverlap {\n    z-index: 2;\n    margin-left: 20px;\n" +
                    "}\n#notetypeandstate {\n    margin-right: 10px;\n    width: 300px;\n    position: ab" +
                    "solute;\n    top: 1px;\n    right: 200px;\n}\n#ticketsearchleft {\n    width: 170px;" +
                    "\n    margin-left: 3px;\n    font-size: 13px;\n    padding-right: 30px;\n}\n#ticke" +
                    "tsearchbtnleft {\n    position: absolute;\n    right: 30px;\n    top: 4px;\n}\n#tic" +
                    "ketsearcherr {\n    padding: 3px 5px;\n    color: #ff0000;\n    position: absolute;" +
                    "\n    top: 24px;\n    right: 27px;\n    background-color: #ffffff;\n    border: sol" +
                    "id 1px #cccccc;\n    border-radius: 3px;\n    box-shadow: 1px 1px 1px #aaa;\n}\n.del" +
                    "eteccuser {\n    position: absolute;\n    top: 18px;\n    left: 22px;\n}\n#attachmentdisplay {\n    po" +
                    "sition: fixed;\n    display: none;\n    border: solid 1px grey;\n    padding: 1px" +
                    ";\n    background-color: white;\n    box-shadow: 3px 3px 6px #BBBBBB;\n    z-index: 5" +
                    ";\n}\n.followupedit {\n    cursor: pointer;\n}\n#tickethistory ul {\n    max-width" +
                    ": 500px;\n    margin-left: 30px;\n}\n#tickethistory .displayspan {\n    max-width: 5" +
                    "00px;\n}\n#tickethistory > table > tbody > tr > td:first-child > div:first-child {\n" +
                    "    margin-top: 5px;\n}\n#tickethistory > table > tbody > tr > td:first-child > div:firs" +
                    "t-child + div {\n    margin-bottom: 5px;\n}\n");
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void FrameworkInitialize() {
            // The base call runs first so the page's own setup is in place before this class adds
            // its configuration.
            base.FrameworkInitialize();
            // Sets encoding, view state, event validation and culture, then installs the render
            // delegate that writes the stylesheet.
            this.__BuildControlTree(this);
            // Registers the list stored by the constructor. The constructor always completes
            // before this method runs, so the static field is already filled when it is read here.
            this.AddWrappedFileDependencies(ASP.css_ticket_css_aspx.__fileDependencies);
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override int GetTypeHashCode() {
            // Returns the same constant for every instance, so the value depends only on the type
            // and never on request data.
            return 369184611;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override void ProcessRequest(HttpContext context) {
            // Forwards to Page.ProcessRequest, which runs the page lifecycle, including
            // FrameworkInitialize and the render delegate that writes the CSS.
            base.ProcessRequest(context);
        }
    }
}
