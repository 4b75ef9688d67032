/*
 * Serves the browser script behind the notification, scan server, unassigned ticket, event
 * reminder and license warning menus. The constructor stores the page's file dependency once in
 * static fields. FrameworkInitialize then runs __BuildControlTree, which sets up a JavaScript
 * response and registers __Render__control1 as the render method, and finally attaches those
 * dependencies. At render time that method writes the script as fixed text and splices the output
 * of LS.General.PathPrefix() in front of each server URL. The script binds delegated jQuery
 * handlers that open and close the dropdowns, post check, snooze, dismiss and clear actions, and
 * keep the badge counts in step.
 */
namespace ASP {
    using System;
    using System.Web;
    using System.Web.SessionState;
    using System.Web.Security;
    using System.Web.Profile;
    using System.Resources;
    using System.Web.UI;
    using System.Web.UI.WebControls;
    using System.Web.UI.WebControls.WebParts;
    using System.Web.UI.HtmlControls;

    using Ralvorix.FeatureToggles;

    /// <summary>
    /// Makes the logic and structure of the notification buttons
    ///</summary>
    public class js_menunotifications_js_aspx : System.Web.UI.Page, System.Web.SessionState.IReadOnlySessionState, System.Web.SessionState.IRequiresSessionState, System.Web.IHttpHandler {       
                    
        /// <summary>
        /// Static, so every instance of this page shares it; once it is true, later constructions
        /// skip rebuilding the dependency list.
        /// </summary>
        private static bool @__initialized;
        
        /// <summary>
        /// Built by the first instance and reused by every instance when FrameworkInitialize
        /// attaches dependencies.
        /// </summary>
        private static object @__fileDependencies;

        [System.Diagnostics.DebuggerNonUserCode()]
        public js_menunotifications_js_aspx() {
            if ((@__initialized == false)) {
                string[] dependencyFileNames = new string[] {
                        "~/js/MenuNotifications.js.aspx"};
                @__fileDependencies = this.GetWrappedFileDependencies(dependencyFileNames);
                @__initialized = true;
            }
            // Set outside the one-time block because each request gets its own page object and
            // needs its own path.
            this.AppRelativeVirtualPath = "~/js/MenuNotifications.js.aspx";
        }

        /// <summary>
        /// The cast throws InvalidCastException if the context profile is not a DefaultProfile.
        /// </summary>
        protected global::System.Web.Profile.DefaultProfile Profile {
            get {
                return ((global::System.Web.Profile.DefaultProfile)(this.Context.Profile));
            }
        }

        /// <summary>
        /// Returning false turns off name-based wiring of Page_ methods such as Page_Load, so a
        /// handler runs only if it is attached explicitly.
        /// </summary>
        protected override bool SupportAutoEvents {
            get {
                return false;
            }
        }

        /// <summary>
        /// Hides the base property with one typed to the application class; the cast throws if the
        /// running application instance is of another type.
        /// </summary>
        protected global::ASP.global_asax ApplicationInstance {
            get {
                return ((global::ASP.global_asax)(this.Context.ApplicationInstance));
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControlTree(js_menunotifications_js_aspx @__ctrl) {
            // Lets browsers treat the response as script; the utf-8 setting below makes the
            // declared charset match the written text.
            @__ctrl.ContentType = "text/javascript";
            @__ctrl.ResponseEncoding = "utf-8";
            // No form or postback is produced, so view state and event validation are switched
            // off.
            @__ctrl.EnableViewState = false;
            @__ctrl.EnableEventValidation = false;
            this.InitializeCulture();
            // From here on, rendering calls __Render__control1 in place of child controls, so that
            // method's output is the whole response body.
            @__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.@__Render__control1));
        }

        private void @__Render__control1(System.Web.UI.HtmlTextWriter @__w, System.Web.UI.Control parameterContainer) {
            
            // Expires counts minutes, so 10080 is 7 days; a browser may keep a cached copy for a
            // week and miss changes to this text or to the spliced prefix until then.
            Response.Expires = 10080;
            // Toggle handler: the dropdown id is the clicked link's parent id plus "div", so
            // parent "eventreminders" gives "#eventremindersdiv". Opening caps heights by window
            // size: at 800px the dropdown gets 490px and its inner div 430px; at 400px they get
            // 390px and 360px. Opening the notifications dropdown also posts that the
            // notifications were checked.
            @__w.Write("\n\n$(document).on(\'click\', \'#notifications > a, #scanservernotifications > a, #unass" +
                    "ignedtickets > a, #eventreminders > a, #licensewarnings > a\', function(e) {\n    " +
                    "e.preventDefault();\n    var id = \'#\' + $(this).parent().attr(\'id\') + \'div\';\n   " +
                    " if($(id).css(\'display\') == \'none\') {\n        eventsOpen = true;\n        $(id).sh" +
                    "ow();\n        $(id).css(\'max-height\', ($(window).height() > 500 ? 500 : $(wind" +
                    "ow).height()) - 10 + \'px\');\n        $(id + \' > div\').css(\'max-height\', ($(window" +
                    ").height() > 470 ? 470 : $(window).height()) - 40 + \'px\');\n        if(id == \'#n" +
                    "otificationsdiv\') $.post(\'");
            // The returned text is written as-is inside a JavaScript string literal, directly
            // before the relative URL; every server URL in this script is built the same way.
            @__w.Write(LS.General.PathPrefix());
            // An outside click hides each dropdown unless the target sits inside that menu or
            // inside a .stoppropagation element; license warnings are hidden through
            // "#licensewarnings > div" rather than an id ending in "div". For .notificationcheck,
            // the id is the joined text of every .notificationhistoryid in the row, and the row is
            // removed before the post is sent.
            @__w.Write("helpdesk/helpdeskactions.aspx?action=notificationschecked\');\n    }\n    else {" +
                    "\n        eventsOpen = false;\n        $(this).parent().find(id).hide();\n    }\n" +
                    "});\n    \n$(document).on(\'click\', function(e) {\n    if ($(e.target).parents(" +
                    "\"#notifications\").length == 0 && $(e.target).parents(\".stoppropagation\").length" +
                    " == 0) $(\'#notificationsdiv\').hide();\n    if ($(e.target).parents(\"#unassignedt" +
                    "ickets\").length == 0 && $(e.target).parents(\".stoppropagation\").length == 0) $(" +
                    "\'#unassignedticketsdiv\').hide();\n    if ($(e.target).parents(\"#eventreminders\"" +
                    ").length == 0 && $(e.target).parents(\".stoppropagation\").length == 0) {\n     " +
                    "   eventsOpen = false;\n        $(\'#eventremindersdiv\').hide();\n    }\n    if (" +
                    "$(e.target).parents(\"#scanservernotifications\").length == 0 && $(e.target).paren" +
                    "ts(\".stoppropagation\").length == 0) $(\'#scanservernotificationsdiv\').hide();\n   " +
                    " if ($(e.target).parents(\"#licensewarnings\").length == 0 && $(e.target).parents(" +
                    "\".stoppropagation\").length == 0) $(\'#licensewarnings > div\').hide();\n});\n\n$(doc" +
                    "ument).on(\'click\', \'#notificationsdiv table tr td:nth-child(1)\', function(e) {\n  " +
                    "  e.stopPropagation();\n});\n\n$(document).on(\'click\', \'.notificationcheck\', funct" +
                    "ion(e) {\n    e.preventDefault();\n    e.stopPropagation();\n    var element = $(th" +
                    "is);\n    var id = \'\';\n    element.parent().parent().find(\'.notificationhistoryid\'" +
                    ").each(function() {\n        id += $(this).html();\n    });\n    element.parent" +
                    "().parent().remove();\n    $(\'#hvr\').remove();\n    $(\'#load\').hide();          " +
                    "//remove hover info\n        \n    $.post(\'");
            @__w.Write(LS.General.PathPrefix());
            // The reply is parsed as JSON and AddedRows[0] is taken as the remaining count: 3
            // shows "3" in the badge, while 0 empties it and calls disableNotifications. Snoozing
            // reads the minutes from the sibling .snoozeselect, removes every row whose snooze
            // button has the same rel id, then recounts before posting.
            @__w.Write("helpdesk/HelpdeskActions2.aspx?action=checknotification\', { id: id }, function(d" +
                    "ata) {\n        data = JSON.parse(data);\n        if (!data.Error) {\n            " +
                    "var notificationCount  = data.AddedRows[0];\n            $(\'#notifications spa" +
                    "n\').html(notificationCount > 0 ? notificationCount : \'\');\n            if(notifi" +
                    "cationCount <= 0){\n                disableNotifications();\n            }\n       " +
                    "     $(\'#notificationsdiv\').prev().find(\'span\').html(notificationCount);\n        }" +
                    "\n\n    });\n});\n\n$(document).on(\'click\', \'.snoozeevent\', function(e) {\n    e." +
                    "preventDefault();\n    e.stopPropagation();\n    var id = $(this).attr(\'rel\');\n    " +
                    "var min = $(this).parent().find(\'.snoozeselect\').val();\n    $(\'.snoozeevent[rel=" +
                    "\"\' + id + \'\"]\').closest(\'tr\').remove();\n    $(\'#load\').hide();\n    setEventsAm" +
                    "ount();\n    $.post(\'");
            @__w.Write(LS.General.PathPrefix());
            // Dismissing removes rows the same way but posts before recounting. setEventsAmount
            // sets the badge to the tbody row count; once no row other than #noEventsRow remains,
            // it hides the badge and the dropdown and shows the placeholder row.
            @__w.Write("helpdesk/HelpdeskActions2.aspx?action=snoozeevent\', {eid:id, min:min});\n    retu" +
                    "rn false;\n});\n\n$(document).on(\'click\', \'.dismissevent\', function(e) {\n    e.pr" +
                    "eventDefault();\n    e.stopPropagation();\n    var id = $(this).attr(\'rel\');\n    $(" +
                    "\'.dismissevent[rel=\"\' + id + \'\"]\').closest(\'tr\').remove();\n    $(\'#load\').hide();" +
                    "\n    $.post(\'");
            @__w.Write(LS.General.PathPrefix());
            // The arrow offset is window width minus the menu's left offset minus 17, so 1280 -
            // 1200 - 17 gives 63px. Clear all collects the history id of every row except
            // #noNotificationsRow and sends them comma-joined.
            @__w.Write("helpdesk/HelpdeskActions.aspx?action=dismissevent\', {eid:id});\n    setEventsAm" +
                    "ount();\n    return false;\n});\n\n$(document).on(\'click\', \'#eventremindersdiv " +
                    "select\', function(e) {\n    e.stopPropagation();\n    e.preventDefault();\n});" +
                    "\n\nfunction setEventsAmount() {\n    $(\'#eventreminders span\').html($(\'#eventreminde" +
                    "rsdiv > div > table > tbody > tr\').length > 0 ? $(\'#eventremindersdiv > div > tabl" +
                    "e > tbody > tr\').length : \'\');\n    if($(\'#eventremindersdiv > div > table > tbody " +
                    "> tr:not(#noEventsRow)\').length > 0) $(\'#eventreminders\').css(\'visibility\', \'\');" +
                    "\n    else {\n        $(\'#eventreminders span\').css(\'display\', \'none\');\n        " +
                    "$(\'#noEventsRow\').show();\n        $(\'#eventremindersdiv\').hide();\n        notific" +
                    "ationsListDisplay();\n    }\n}\n\nfunction notificationsListDisplay() {\n    $(\'#" +
                    "menunotifications > div\').each(function() {\n        $(this).find(\'.rightmenuitem" +
                    "arrow\').css({\'right\' : (parseInt($(window).width()) - parseInt($(this).offset().l" +
                    "eft)) - 17 + \'px\'});\n        $(this).find(\'> div\').css({\'right\' : \'60px\'});\n  " +
                    "  });\n}\n     \n$(document).on(\'click\', \'#clearallnotifications\', function" +
                    "(e) {\n    e.preventDefault();\n    var ids = new Array();       \n    $(\"#notification" +
                    "sdiv table tr:not(#noNotificationsRow)\").each(function(){ids.push($(this).find(\"." +
                    "notificationhistoryid\").text());});\n    $.post(\'");
            @__w.Write(LS.General.PathPrefix());
            // After the post, every row but the placeholder is removed and the badge drops by the
            // number of ids: a badge of 5 with 3 ids shows 2, and a badge of 3 with 3 ids calls
            // disableNotifications; heartbeat() runs in both cases.
            @__w.Write("helpdesk/HelpdeskActions2.aspx?action=clearallnotifications\', {ids: ids.join()}, f" +
                    "unction(){\n            $(\'#notificationsdiv tr:not(#noNotificationsRow)\').remove(" +
                    ");\n            var count = parseInt($(\'#notifications span\').text());\n            " +
                    "if(count - ids.length <= 0){\n                disableNotifications();\n            }e" +
                    "lse{\n                $(\'#notifications span\').text(count - ids.length);\n          " +
                    "  }\n            heartbeat();                            \n    });\n});\n\nfunction di" +
                    "sableNotifications() {\n    $(\'#notifications span\').hide();\n    $(\'#noNotificatio" +
                    "nsRow\').show();\n    notificationsListDisplay();\n    $(\'#notificationsdiv\').hide(" +
                    ");\n    $(\'#clearallnotifications\').hide();\n}\n     \n$(document).on(\'click\', " +
                    "\'.checkevent\', function(e) {\n    e.preventDefault();\n    e.stopPropagation();\n" +
                    "    var id = $(this).attr(\'data-id\');\n    var info = $(this).attr(\'data-info\'); " +
                    "\n    $.post(\'");
            @__w.Write(LS.General.PathPrefix());
            // An event check posts data-id and data-info, removes the .eventRow ancestors of every
            // button with that data-id, then recounts.
            @__w.Write("helpdesk/HelpdeskActions2.aspx?action=checkevent\', {eid:id, iid:info});\n    $(" +
                    "\'.checkevent[data-id=\"\' + id + \'\"]\').parents(\".eventRow\").remove();\n    $(\'#hvr" +
                    "\').remove();\n    $(\'#load\').hide();\n    setEventsAmount();\n});\n");
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void @FrameworkInitialize() {
            // Order matters: base setup runs first, then __BuildControlTree sets the response type
            // and render method, then the dependencies stored by the constructor are attached.
            base.FrameworkInitialize();
            this.@__BuildControlTree(this);
            this.AddWrappedFileDependencies(@__fileDependencies);
            // Turns on request validation for the request collections, which is applied when they
            // are read.
            this.Request.ValidateInput();
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override int GetTypeHashCode() {
            return -842442179;
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override void ProcessRequest(System.Web.HttpContext context) {
            base.ProcessRequest(context);
        }
    }
}
