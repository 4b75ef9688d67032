/*
 * Renders the helpdesk ticket page inside the helpdesk master page. The constructor records the
 * page's file dependencies once per type, FrameworkInitialize builds the control tree, and that
 * tree plugs two render delegates into the master's helpdeskhead and helpdeskcontent placeholders.
 * Both delegates read data prepared by the helpdesk_ticket base class, chiefly the ticketdetails
 * table whose row 0 is the ticket, plus the notes, files, assets, events, subscribers and
 * permission flags, along with the current user from LS.User.Current(). The head delegate writes
 * the title, styles and a script block that hands ticket data and permission booleans to client
 * script as window properties. The content delegate writes the ticket header, detail panels,
 * notes, reply form and requester sidebar, and falls back to a short message when ticketdetails is
 * empty.
 */
using System;
using System.Collections.Generic;
using System.Data;
using LS.Enums;
using LS.Models.Helpdesk;
using LS.Controllers.Helpdesk;

namespace ASP {

    /// <summary>
    /// Page class for ~/helpdesk/ticket.aspx built on helpdesk_ticket. It implements IHttpHandler
    /// so the runtime can hand it requests directly. It implements IRequiresSessionState so the
    /// request gets read/write session access, which the render code needs for
    /// Session["custompage.aspx"], Session["kbcategories"] and Session["agentconfig"]. The
    /// page-specific data (ticketdetails, notes, files, assets, subtype, HasEditRights and the
    /// rest) comes from the base class; this class only turns that data into markup.
    /// </summary>
    public class helpdesk_ticket_aspx : global::helpdesk_ticket, global::System.Web.IHttpHandler, System.Web.SessionState.IRequiresSessionState {
        
        /// <summary>
        /// Static flag shared by all instances of this page type. The first constructor call sets
        /// it to true after storing the dependency list, so later instances skip rebuilding the
        /// array and reuse the stored value.
        /// </summary>
        static bool @__initialized;
        
        /// <summary>
        /// Wrapped dependency list built once by the constructor. FrameworkInitialize attaches it
        /// to each instance, so the six files listed in the constructor are registered as
        /// dependencies of this page every time it is set up.
        /// </summary>
        static object @__fileDependencies;
        
        /// <summary>
        /// Sets AppRelativeVirtualPath on every instance, then, only while __initialized is false,
        /// builds the list of files the page depends on: the page markup, the helpdesk master and
        /// its code file, the main master and its code file, and the page's own code file.
        /// GetWrappedFileDependencies converts the array into the form AddWrappedFileDependencies
        /// accepts. The flag is set after the static field is assigned, so any instance that sees
        /// the flag as true also finds the list in place.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public helpdesk_ticket_aspx() {
            string[] dependencies;
            this.AppRelativeVirtualPath = "~/helpdesk/ticket.aspx";
            if ((global::ASP.helpdesk_ticket_aspx.@__initialized == false)) {
                dependencies = new string[6];
                dependencies[0] = "~/helpdesk/ticket.aspx";
                dependencies[1] = "~/helpdesk/helpdesk.master";
                dependencies[2] = "~/helpdesk/helpdesk.master.cs";
                dependencies[3] = "~/main.master";
                dependencies[4] = "~/main.master.cs";
                dependencies[5] = "~/helpdesk/ticket.aspx.cs";
                global::ASP.helpdesk_ticket_aspx.@__fileDependencies = this.GetWrappedFileDependencies(dependencies);
                global::ASP.helpdesk_ticket_aspx.@__initialized = true;
            }
        }

        /// <summary>
        /// Template builder for the helpdeskhead placeholder. It adds no child controls; it only
        /// sets __RenderContent1 as the container's render method, so the head markup is produced
        /// when the container renders and can read whatever the base class has loaded by then.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControlContent1(global::System.Web.UI.Control @__ctrl) {
            @__ctrl.SetRenderMethodDelegate(new global::System.Web.UI.RenderMethod(this.@__RenderContent1));
        }
        
        /// <summary>
        /// Writes the head content. The script and style links for jquery.form, blockUI, lightbox
        /// and ticket.css are written whether or not the ticket exists. With a ticket row, it also
        /// writes inline CSS whose offsets follow the menu height and the user's permissions, and a
        /// script block that publishes ticket fields and permission flags as window properties;
        /// ticket.js.aspx is then loaded with access=1. With no row, only ticket.js.aspx with
        /// access=0 follows the common links.
        /// </summary>
        private void @__RenderContent1(global::System.Web.UI.HtmlTextWriter @__w, global::System.Web.UI.Control parameterContainer) {
            @__w.Write("\r\n    <title>");
            // The title shows the ticket id and the HTML-encoded subject when a row exists,
            // otherwise the translated "Not found". For example, ticket 42 with the subject
            // "Printer down" gives "#42: Printer down". The id is written as the raw column value.
            @__w.Write(ticketdetails.Rows.Count > 0 ? "#" + ticketdetails.Rows[0]["ticketid"] + ": " + System.Web.HttpUtility.HtmlEncode(ticketdetails.Rows[0]["subject"]) : LS.Tr.Do("Not found"));
            @__w.Write("</title>\r\n    <link rel=\"shortcut icon\" href=\"");
            // The favicon path is PathPrefix plus the icon path returned by GetTicketTypeIcon for
            // this ticket id, or images/layout.png when there is no ticket row. The (int) cast
            // requires the ticketid column to hold an int.
            @__w.Write(LS.General.PathPrefix() + (ticketdetails.Rows.Count > 0 ? LS.WS.HelpdeskActions.GetTicketTypeIcon((int)ticketdetails.Rows[0]["ticketid"]) : "images/layout.png"));
            @__w.Write("\" type=\"image/png\" />\r\n    <script src=\"");
            @__w.Write(LS.General.PathPrefix());
            @__w.Write("js/jquery.form.min.js\" type=\"text/javascript\"></script>\r\n    <script src=\"");
            @__w.Write(LS.General.PathPrefix());
            @__w.Write("js/jquery.blockUI.js.aspx?");
            // Appending GetWebversion as the query string gives each asset URL a different address
            // per web version. Browsers that cached a file under an older version therefore
            // request it again. The same suffix is used for lightbox.js, lightbox.css and
            // ticket.css.aspx below.
            @__w.Write(System.Web.HttpUtility.HtmlEncode(LS.General.GetWebversion()));
            @__w.Write("\" type=\"text/javascript\"></script>\r\n    <script src=\"");
            @__w.Write(LS.General.PathPrefix());
            @__w.Write("js/lightbox.js?");
            @__w.Write(System.Web.HttpUtility.HtmlEncode(LS.General.GetWebversion()));
            @__w.Write("\" type=\"text/javascript\"></script>\r\n    <link href=\"");
            @__w.Write(LS.General.PathPrefix());
            @__w.Write("css/lightbox.css?");
            @__w.Write(System.Web.HttpUtility.HtmlEncode(LS.General.GetWebversion()));
            @__w.Write("\" rel=\"stylesheet\" />\r\n    <script type=\"text/javascript\">\r\n        window.cf = \'");
            // The fid request value is HTML-encoded and placed inside a single-quoted script
            // string as window.cf. When fid is absent, nothing is written between the quotes and
            // window.cf is an empty string.
            @__w.Write(System.Web.HttpUtility.HtmlEncode(Request["fid"]));
            @__w.Write("\';\r\n    </script>\r\n    <link href=\"");
            @__w.Write(LS.General.PathPrefix());
            @__w.Write("css/ticket.css.aspx?");
            @__w.Write(System.Web.HttpUtility.HtmlEncode(LS.General.GetWebversion()));
            @__w.Write("\" rel=\"stylesheet\" type=\"text/css\"/>\r\n    ");
            // Everything from here to the else branch near the end of this method reads row 0 of
            // ticketdetails. That branch covers a missing ticket and writes only a reduced script
            // tag.
            if (ticketdetails.Rows.Count > 0) {
            @__w.Write("\r\n        <style type=\"text/css\">\r\n            #hdMenuLeft {\r\n                top : ");
            // The left menu's top offset is the configured menu height plus 63 pixels. For
            // example, a menu height of 40 gives top: 103px. The .fixed rule further down uses
            // plus 64, giving 104px for the same height.
            @__w.Write(System.Web.HttpUtility.HtmlEncode((LS.General.GetMenuHeight() + 63)));
            @__w.Write("px;\r\n            }\r\n        \r\n            #hdcontent {\r\n                margin-top: 134px;\r\n            }\r\n\r\n        \r\n            ");
            // The pointer cursor on subscription cells is emitted only for agents holding both
            // AddSubscriber and AlterTicket. Those are the same two permissions that make the
            // subscriber table in the content render a remove column with the subscriptionitem
            // class.
            if (LS.User.Current().IsAgent() && LS.User.Current().IsInRole(Permission.AddSubscriber) && LS.User.Current().IsInRole(Permission.AlterTicket)) {
            @__w.Write("\r\n                .subscriptionitem\r\n                {\r\n                    cursor: pointer;\r\n                }\r\n            ");
            }
            @__w.Write("\r\n        \r\n            .fixed {\r\n                top: ");
            @__w.Write(System.Web.HttpUtility.HtmlEncode((LS.General.GetMenuHeight() + 64)));
            @__w.Write("px; \r\n            }\r\n        \r\n            ");
            // Follow-up styling is written only for agents with AddFollowup. It targets
            // #singlefollowup and the spans of the #pagealterfollowup menu that the content render
            // writes at the end of the page.
            if (LS.User.Current().IsInRole(Permission.AddFollowup) && LS.User.Current().IsAgent()) {
            @__w.Write("\r\n                #singlefollowup \r\n                {\r\n                    cursor: pointer;\r\n                    position: relative;\r\n                }\r\n                #singlefollowup span\r\n                {\r\n                    position: relative;\r\n                }\r\n                #pagealterfollowup span\r\n                {\r\n                    cursor: pointer;\r\n                    font-weight: bold;   \r\n                }\r\n            ");
            }
            @__w.Write("\r\n        </style>\r\n        <script type=\"text/javascript\">\r\n            ");
            // The ticket types start as a cloned copy of the cache. Each value is cloned again
            // before EncodeTicketType runs, and the results go into a new dictionary under the
            // same keys. The original reference is then replaced, so the encoding works on copies
            // rather than on the entries of the dictionary that was returned.
            System.Collections.Generic.Dictionary<int, TicketType> TypeCollection = TicketTypeController.GetClonedCachedTicketTypes();

            Dictionary<int, TicketType> TypeCollection_tmp = new Dictionary<int, TicketType>();
            foreach (KeyValuePair<int, TicketType> type in TypeCollection)
            {
                TicketType tmp = type.Value.Clone();
                TypeCollection_tmp[type.Key] = TicketTypeController.EncodeTicketType(tmp);
            }
            TypeCollection = TypeCollection_tmp;
            // The encoded types are serialized with Json.NET. JavaScriptStringEncode then escapes
            // quotes, backslashes and control characters, so the JSON text fits inside the
            // double-quoted string literal that client script passes to JSON.parse.
            string customFieldCollection_tmp = Newtonsoft.Json.JsonConvert.SerializeObject(TypeCollection);
            string customFieldCollection = System.Web.HttpUtility.JavaScriptStringEncode(customFieldCollection_tmp);
            @__w.Write("\r\n            var customFieldCollection = JSON.parse(\"");
            @__w.Write(customFieldCollection);
            @__w.Write("\");    // inladen van alle customfields (ook geneste)\r\n            var sendstatus = \'");
            // sendstatus is written unencoded into a quoted script string. The content render also
            // uses it to pick the status image file name, so the two places must agree on its
            // values.
            @__w.Write(sendstatus);
            @__w.Write("\';\r\n            ");
            // noteCount is the number of note pages. For example, 23 notes with maxnotesperpage 10
            // gives ceil(2.3) = 3. Users who sort ascending start on the last page (3) and others
            // on page 1, matching the page link marked selectedPage in the two pager lists of the
            // content render.
            double noteCount = Math.Ceiling(((double)notes.Rows.Count / maxnotesperpage));
            @__w.Write("\r\n            window.notespage = ");
            @__w.Write(LS.User.Current().SortAscending ? (int)noteCount : 1);
            @__w.Write(";\r\n            var tickettype = ");
            // tickettypeid is written as a bare script literal with no quotes, as is ticketid a
            // few lines below. Both columns must therefore hold numeric values for the script to
            // parse.
            @__w.Write(ticketdetails.Rows[0]["tickettypeid"].ToString());
            @__w.Write(";\r\n            window.lastnoteid=");
            // lastnoteid, lastfile and lastschedule come from the base class. They are
            // HTML-encoded into unquoted script assignments, so they also need to be numeric to
            // produce valid script.
            @__w.Write(System.Web.HttpUtility.HtmlEncode(lastnoteid));
            @__w.Write(";\r\n            window.lastfileid=");
            @__w.Write(System.Web.HttpUtility.HtmlEncode(lastfile));
            @__w.Write(";\r\n            window.lastscheduleid = ");
            @__w.Write(System.Web.HttpUtility.HtmlEncode(lastschedule));
            @__w.Write(";\r\n            window.ticketid = ");
            @__w.Write(ticketdetails.Rows[0]["ticketid"]);
            @__w.Write(";\r\n            window.subtype = \'");
            @__w.Write(subtype);
            @__w.Write("\';\r\n            var Isetpersonal = \'");
            // ispersonal is checked for DBNull before Convert.ToBoolean. A null column therefore
            // publishes '0', and the script comparison makes Isetpersonal false instead of failing
            // on the server.
            @__w.Write((ticketdetails.Rows[0]["ispersonal"] != DBNull.Value && Convert.ToBoolean(ticketdetails.Rows[0]["ispersonal"])) ? "1" : "0");
            @__w.Write("\' === \'1\';\r\n            var fromemail = encodeURIComponent(\"");
            // JavaScriptStringEncode makes the requester's email and user name valid inside the
            // double-quoted literals handed to encodeURIComponent in the browser. fromusername
            // below gets the same treatment.
            @__w.Write(System.Web.HttpUtility.JavaScriptStringEncode(ticketdetails.Rows[0]["fromemail"].ToString()));
            @__w.Write("\");\r\n            var fromusername = encodeURIComponent(\"");
            @__w.Write(System.Web.HttpUtility.JavaScriptStringEncode(ticketdetails.Rows[0]["fromusername"].ToString()));
            @__w.Write("\");\r\n            window.custompage = \'");
            // custompage is '1' whenever the session holds any value under the custompage.aspx
            // key, regardless of what that value is, and '0' when the key is absent.
            @__w.Write(Session["custompage.aspx"] == null ? "0" : "1");
            @__w.Write("\';\r\n            window.isagent = \'");
            // Write(bool) prints True or False, and the script compares the text against 'True',
            // so window.isagent ends up a real boolean. Most of the flags below follow this same
            // write-and-compare pattern.
            @__w.Write(LS.User.Current().IsAgent());
            @__w.Write("\' === \'True\';\r\n            window.prevtab = \'");
            // GetPrevTabs must return at least two entries, because index 1 is published as
            // window.prevtab. A shorter array would throw while the head renders.
            @__w.Write(LS.WS.HelpdeskActions2.GetPrevTabs()[1]);
            @__w.Write("\';\r\n            window.ticketstateid = \'");
            @__w.Write(ticketdetails.Rows[0]["ticketstateid"].ToString());
            @__w.Write("\';\r\n            window.requiredfields = \'");
            @__w.Write(requiredFields);
            @__w.Write("\' === \'True\';\r\n            ");
            { bool clientclose; bool.TryParse(((helpdesk_helpdesk)Master).hdSettings["clientclose"].ToString(), out clientclose);
            @__w.Write("\r\n            window.canclose = \'");
            @__w.Write(clientclose);
            @__w.Write("\' === \'True\';\r\n            window.otheragentstates = \'");
            // otheragentstates mirrors AlterTicketsOfOtherUsers. In the reply form, the same
            // permission, or being the assigned agent, is one of the conditions for showing the
            // new-state selector.
            @__w.Write(LS.User.Current().IsInRole(Permission.AlterTicketsOfOtherUsers));
            @__w.Write("\' === \'True\';\r\n            window.agentofticket = \'");
            // agentofticket compares the current agent id and the ticket's agent id as strings. A
            // null agentid becomes an empty string through DBNull.ToString, so an unassigned
            // ticket never matches, and non-agents are ruled out before the comparison.
            @__w.Write(LS.User.Current().IsAgent() && LS.User.Current().AgentId.ToString() == ticketdetails.Rows[0]["agentid"].ToString());
            @__w.Write("\' === \'True\';\r\n            window.alterclient = \'");
            @__w.Write(LS.User.Current().IsInRole(Permission.AlterTicketClient));
            @__w.Write("\' === \'True\';\r\n            ");
            // The ticket type is looked up in the cache by the row's tickettypeid. If it is
            // missing the lookup yields null, and addccusers falls back to false instead of
            // throwing.
            TicketType tmpType = LS.Controllers.Helpdesk.TicketTypeController.GetCachedTicketType((int)ticketdetails.Rows[0]["tickettypeid"]);
            @__w.Write("\r\n            window.addccusers = \'");
            @__w.Write((tmpType != null) ? tmpType.Addccusers : false);
            @__w.Write("\' === \'True\';\r\n            window.firstdayofweek = \'");
            @__w.Write(LS.User.Current().Firstdayofweek);
            @__w.Write("\';\r\n            window.interfacelinks = \'");
            // Because && short-circuits, Session["kbcategories"] is cast and counted only when
            // interfacelinks is true. In that case it must hold a Dictionary<int, bool>, and an
            // empty dictionary publishes false.
            @__w.Write(interfacelinks && ((System.Collections.Generic.Dictionary<int, bool>)Session["kbcategories"]).Count > 0);
            @__w.Write("\' === \'True\';\r\n            window.isleader = \'");
            @__w.Write(isleader);
            @__w.Write("\' === \'True\';\r\n            window.altersla = \'");
            @__w.Write(LS.User.Current().IsInRole(Permission.AlterTicketSla));
            @__w.Write("\' === \'True\';\r\n            window.altersubscribers = \'");
            @__w.Write(LS.User.Current().IsInRole(Permission.AddSubscriber));
            @__w.Write("\' === \'True\';\r\n            window.notes = \'");
            @__w.Write(notes.Rows.Count);
            @__w.Write("\';\r\n            window.hasagent = \'");
            // hasagent is true whenever agentid converts to non-empty text. DBNull converts to an
            // empty string, so an unassigned ticket gives false.
            @__w.Write(ticketdetails.Rows[0]["agentid"].ToString() != "");
            @__w.Write("\' === \'True\';\r\n            window.shortcutsenabled = \'");
            // shortcutsenabled requires subtype other than 3 and the master's shortcuts setting to
            // be true. For agents, the first row of the agentconfig session table must also have
            // shortcuts true; non-agents skip that check. bool.Parse throws if either setting is
            // not True/False text, so both must be stored in that form.
            @__w.Write(subtype != 3 && (bool.Parse(((helpdesk_helpdesk)Master).hdSettings["shortcuts"].ToString()) && (!LS.User.Current().IsAgent() || (LS.User.Current().IsAgent() && bool.Parse(((System.Data.DataTable)Session["agentconfig"]).Rows[0]["shortcuts"].ToString())))));
            @__w.Write("\' === \'True\';\r\n            window.userid = \'");
            @__w.Write(LS.User.Current().UserId);
            @__w.Write("\';\r\n            window.alterfollowup = \'");
            @__w.Write(LS.User.Current().IsInRole(Permission.AddFollowup));
            @__w.Write("\' === \'True\';\r\n            window.edit = \'");
            // window.edit is true only when the request carries edit=1. Any other value, or no
            // edit parameter, gives false.
            @__w.Write(Request["edit"] != null && Request["edit"] == "1");
            @__w.Write("\' === \'True\';\r\n            window.sortascending = \'");
            @__w.Write(LS.User.Current().SortAscending);
            @__w.Write("\' === \'True\';\r\n            window.assignself = \'");
            @__w.Write(LS.User.Current().IsInRole(Permission.PickUpTicket));
            @__w.Write("\' === \'True\';\r\n            window.editrights = \'");
            @__w.Write(HasEditRights);
            @__w.Write("\' === \'True\';\r\n            window.deleteattachments = \'");
            @__w.Write(LS.User.Current().IsInRole(Permission.CanDeleteAttachmentsFromNotes));
            @__w.Write("\' === \'True\';\r\n            window.currency = \'");
            // The currency symbol comes from the current culture of the request thread, so it
            // follows whatever culture is in effect when the head renders.
            @__w.Write(System.Globalization.CultureInfo.CurrentCulture.NumberFormat.CurrencySymbol);
            @__w.Write("\';\r\n            window.fromuserid = \'");
            @__w.Write(ticketdetails.Rows[0]["fromuserid"]);
            @__w.Write("\';\r\n            window.displayname = \'");
            // Backslashes in the display name are doubled first so they survive the single-quoted
            // script literal; the result is then HTML-encoded. A display name DOMAIN\jan is
            // written as DOMAIN\\jan and reads back as DOMAIN\jan in script.
            @__w.Write(System.Web.HttpUtility.HtmlEncode(LS.User.Current().Displayname.Replace("\\", "\\\\")));
            @__w.Write("\';\r\n            window.assetid = \'");
            // All three asset values fall back to empty strings when the asset table has no row.
            // The id is written raw, the name HTML-encoded and the icon file name URL-encoded.
            @__w.Write((asset.Rows.Count > 0) ? asset.Rows[0]["AssetID"] : "");
            @__w.Write("\';\r\n            window.assetname = \'");
            @__w.Write(System.Web.HttpUtility.HtmlEncode((asset.Rows.Count > 0) ? asset.Rows[0]["AssetName"] : ""));
            @__w.Write("\';\r\n            window.asseticon = \'");
            @__w.Write((asset.Rows.Count > 0) ? System.Web.HttpUtility.UrlEncode(asset.Rows[0]["AssetTypeIcon16"].ToString()) : "");
            @__w.Write("\';\r\n            window.assetmanagement = \'");
            @__w.Write(LS.User.Current().IsInRole(Permission.CanBrowseAD));
            @__w.Write("\' === \'True\';\r\n            window.mayChangeState = \'");
            // mayChangeState is written as 1 or 0 rather than True/False, so client script sees it
            // as the string '1' or '0'.
            @__w.Write(mayChangeState ? 1 : 0);
            @__w.Write("\';\r\n            window.editrestriction = ");
            // editRestriction is HTML-encoded into an unquoted assignment. editingUsers goes into
            // a single-quoted string after JavaScriptStringEncode, which escapes its quotes and
            // backslashes.
            @__w.Write(System.Web.HttpUtility.HtmlEncode(editRestriction));
            @__w.Write(";\r\n            window.editingUsers = \'");
            @__w.Write(System.Web.HttpUtility.JavaScriptStringEncode(editingUsers));
            @__w.Write("\';\r\n\r\n            $(document).ready(function() {\r\n                ");
            // When the ticket has no SLA name, the SLA increase and remove buttons are hidden once
            // the document is ready. The buttons themselves are not part of this file's markup.
            if (ticketdetails.Rows[0]["slaname"].ToString() == "") {
            @__w.Write("\r\n                    $(\'#increaseslatime\').hide();\r\n                    $(\'#removesla\').hide();\r\n                ");
            }
            @__w.Write("\r\n            });\r\n        </script>\r\n        <script src=\"");
            @__w.Write(LS.General.PathPrefix());
            // ticket.js.aspx receives access=1 plus the ticket id from the request, the user's
            // date-time format, the language and the application's LanguageUpdate value.
            // Application["LanguageUpdate"] must be set, or ToString throws while rendering.
            @__w.Write("js/ticket.js.aspx?access=1&tid=");
            @__w.Write(System.Web.HttpUtility.HtmlEncode(Request["tid"]));
            @__w.Write("&dt=");
            @__w.Write(System.Web.HttpUtility.UrlEncode(LS.User.Current().DateTimeFormat));
            @__w.Write("&lang=");
            @__w.Write(System.Web.HttpUtility.HtmlEncode(LS.User.Current().Lang));
            @__w.Write("&langupdate=");
            @__w.Write(System.Web.HttpUtility.HtmlEncode(Application["LanguageUpdate"].ToString()));
            @__w.Write("&webversion");
            @__w.Write(System.Web.HttpUtility.HtmlEncode(LS.General.GetWebversion()));
            @__w.Write("\" type=\"text/javascript\"></script>\r\n    ");
            }
            }else{
            // With no ticket row, ticket.js.aspx is requested with access=0 and without the
            // date-time format parameter. The fallback title and icon were already written at the
            // top of this method.
            @__w.Write("\r\n        /* ticket doesn\'t exist or gives error */\r\n        <script src=\"");
            @__w.Write(LS.General.PathPrefix());
            @__w.Write("js/ticket.js.aspx?access=0&tid=");
            @__w.Write(System.Web.HttpUtility.HtmlEncode(Request["tid"]));
            @__w.Write("&lang=");
            @__w.Write(LS.User.Current().Lang);
            @__w.Write("&langupdate=");
            @__w.Write(System.Web.HttpUtility.HtmlEncode(Application["LanguageUpdate"].ToString()));
            @__w.Write("&webversion");
            @__w.Write(System.Web.HttpUtility.HtmlEncode(LS.General.GetWebversion()));
            @__w.Write("\" type=\"text/javascript\"></script> \r\n    ");
            }
        }
        
        /// <summary>
        /// Template builder for the helpdeskcontent placeholder. Like the head builder, it only
        /// attaches __RenderContent2 as the container's render method and adds no child controls.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControlContent2(global::System.Web.UI.Control @__ctrl) {
            @__ctrl.SetRenderMethodDelegate(new global::System.Web.UI.RenderMethod(this.@__RenderContent2));
        }
        
        /// <summary>
        /// Writes the page body. With a ticket row it emits, in this order: the loading overlays,
        /// the header with state, subject, requester and a summary table, the agent tab strip, the
        /// detail panels, the notes list between two pagers, the reply form, the requester sidebar,
        /// and hidden popups for attachments, new-note notices and follow-up dates. Without a row
        /// it writes a deleted or not-found message and a visible search sidebar. Many optional
        /// parts are still written but marked display: none, which keeps those elements in the
        /// page.
        /// </summary>
        private void @__RenderContent2(global::System.Web.UI.HtmlTextWriter @__w, global::System.Web.UI.Control parameterContainer) {
            @__w.Write("\r\n    ");
            // agent holds IsAgent() for the current user and serves most of the permission checks
            // below. Some branches call LS.User.Current().IsAgent() directly instead.
            bool agent = LS.User.Current().IsAgent();
            // The overlay and the "Processing ..." box are both written hidden with fixed
            // positioning and high z-index values, so they cover the page only when something
            // shows them.
            @__w.Write("\r\n\r\n<div id=\'loadingDialog\' class=\'ui-widget-overlay\' style=\'position:fixed;text-align: center; width: 100%; height: 100%; z-index: 1001; display: none;\'></div>\r\n<div id=\'loadingDialog2\' style=\'padding: 5px;border: 1px solid black; background-color: white;color: black; font-size: 20px;position:fixed;top:50%;left:40%; z-index: 1009; display: none;\'><img style=\'float:left;margin-right:5px;\' src=\'");
            @__w.Write(LS.General.PathPrefix());
            @__w.Write("images/loading.gif\' width=\"24\" height=\"24\"/><div style=\'float:left;\'>Processing ...</div></div>\r\n");
            if (ticketdetails.Rows.Count > 0) {
            // The extraUserData container is written only for agents, at a fixed position beside
            // the ticket.
            if (LS.User.Current().IsAgent()) {
            @__w.Write("<div id=\"extraUserData\" style=\"position: fixed;top:150px;left:1210px;\"></div>");
            }
            @__w.Write("\r\n<div id=\"ticketcont\">\r\n   \r\n    <div>\r\n        <table style=\"padding-left: 10px;\">\r\n            <tr>\r\n                <td style=\"position: relative;\" valign=\"top\" width=\"45\">\r\n                    ");
            // Avatar URL choice: when both the AD user name and domain are set, thumbnail.aspx is
            // asked by user and domain; otherwise it is asked by display name and user id. In both
            // forms the text returned by GetUserImageVersion is appended right after the encoded
            // name, with no separator added here. The same pattern repeats for notes, the sidebar
            // and cc users.
            if (ticketdetails.Rows[0]["fromusername"].ToString() != "" && ticketdetails.Rows[0]["fromuserdomain"].ToString() != "") { 
            @__w.Write("\r\n                        <img id=\"clientImage\" src=\"");
            @__w.Write(LS.General.PathPrefix());
            @__w.Write("thumbnail.aspx?user=");
            @__w.Write(System.Web.HttpUtility.UrlEncode(ticketdetails.Rows[0]["fromusername"].ToString()));
            @__w.Write("&domain=");
            @__w.Write(System.Web.HttpUtility.UrlEncode(ticketdetails.Rows[0]["fromuserdomain"].ToString()));
            @__w.Write("&size=32&name=");
            @__w.Write(System.Web.HttpUtility.UrlEncode(ticketdetails.Rows[0]["fromname"].ToString()));
            @__w.Write(LS.WS.HelpdeskActions.GetUserImageVersion(ticketdetails.Rows[0]["fromuserid"].ToString(), ticketdetails.Rows[0]["fromuserdomain"].ToString(), ticketdetails.Rows[0]["fromusername"].ToString()));
            @__w.Write("\" alt=\"\" width=\"32\" height=\"32\" style=\"float: left;\" class=\"avatar\"/>\r\n                    ");
            } else { 
            @__w.Write("\r\n                        <img id=\"clientImage\" src=\"");
            @__w.Write(LS.General.PathPrefix());
            @__w.Write("thumbnail.aspx?user=");
            @__w.Write(System.Web.HttpUtility.UrlEncode(ticketdetails.Rows[0]["fromname"].ToString()));
            @__w.Write("&size=32&uid=");
            @__w.Write(System.Web.HttpUtility.UrlEncode(ticketdetails.Rows[0]["fromuserid"].ToString()));
            @__w.Write("&name=");
            @__w.Write(System.Web.HttpUtility.UrlEncode(ticketdetails.Rows[0]["fromname"].ToString()));
            @__w.Write(LS.WS.HelpdeskActions.GetUserImageVersion(ticketdetails.Rows[0]["fromuserid"].ToString(), ticketdetails.Rows[0]["fromuserdomain"].ToString(), ticketdetails.Rows[0]["fromusername"].ToString()));
            @__w.Write("\" alt=\"\" width=\"32\" height=\"32\" style=\"float: left;\" class=\"avatar\"/>\r\n                    ");
            } 
            @__w.Write("\r\n                    <div class=\"notearrow notearrowdescription\"></div>\r\n                    <div class=\"notearrow2 notearrow2description\"></div>\r\n                    <img class=\"ticketispersonal\" alt=\"\" src=\"");
            @__w.Write(LS.General.PathPrefix());
            @__w.Write("images/imessage-32.png\" width=\"32\" height=\"32\" ");
            // The direct (bool) cast requires ispersonal to hold a boolean here. In this branch
            // the personal-ticket icon is written for every ticket and hidden by style for tickets
            // that are not personal.
            if(!(bool)ticketdetails.Rows[0]["ispersonal"]){
            @__w.Write("style=\"display: none;\"");
            }
            @__w.Write(" title=\"");
            @__w.Write(LS.Tr.Do("Ticket is personal"));
            @__w.Write("\"/>\r\n                </td>\r\n                <td>\r\n                    <div style=\"border: 1px solid #cccccc; border-radius: 3px; overflow: hidden; width: 945px;\">\r\n                        <div style=\"height: ");
            // Agents get a 115-pixel header and everyone else 100 pixels. The agent tab strip
            // written further down sits inside this same box.
            @__w.Write(LS.User.Current().IsAgent() ? 115 : 100);
            @__w.Write("px;background-color: #f0f5fa;border-bottom: 1px solid #cccccc;\">\r\n                            <div style=\"width: 935px;display: inline-block;height: 100%;");
            // This border is drawn when the tab strip is absent. The tab strip is written only for
            // agents with edit rights, so this condition is its exact negation.
            if(!agent || !HasEditRights){
            @__w.Write("border-bottom: 1px solid #cccccc;");
            }
            @__w.Write("\">\r\n                            <div id=\"ticketdetailsbar\">\r\n                               <div style=\"max-width: 750px;display: inline-block;margin-top: 7px; vertical-align: top;\">\r\n                                 <table width=\"100%\" border=\"0\" cellpadding=\"1\" cellspacing=\"0\" style=\"margin-left:6px;max-width: 775px;\">\r\n                                      <tr>\r\n                                        <td valign=\"top\" style=\"height:24px;white-space: nowrap;overflow: hidden;max-width: 775px;\">\r\n                                            ");
            // When spam is set, the header shows a red "Ignored" badge and an undo button with id
            // despamify before the state label.
            if (spam) { 
            @__w.Write("\r\n                                                <span style=\"border-radius: 6px; padding: 2px 5px; padding-top:-4px;background-color:#F00; font-weight: bold; color: white; box-shadow: 2px 2px 6px #bbb; margin: 0px 6px 6px 0px; float: left;\">");
            @__w.Write(LS.Tr.Do("Ignored"));
            @__w.Write("</span><a class=\"btn\" href=\"#\" id=\"despamify\"><img alt=\"\" src=\"");
            @__w.Write(LS.General.PathPrefix());
            @__w.Write("images/layout_enabled.png\" align=\"absbottom\" width=\"16\" height=\"16\"/>&nbsp;Undo ignore</a>\r\n                                            ");
            } 
            @__w.Write("\r\n                                            <span class=\"Cstate ticketstate\" style=\"");
            // The state label's inline style comes from GetStateStyle, and its text is the cached
            // translated state name with the first letter upper-cased and then HTML-encoded.
            @__w.Write(LS.WS.HelpdeskActions.GetStateStyle(ticketdetails.Rows[0]["ticketstateid"].ToString()));
            @__w.Write("\">");
            @__w.Write(System.Web.HttpUtility.HtmlEncode(LS.Strings.UCaseFirst(LS.Controllers.CacheController.GetItemFromCache(LS.Enums.CacheItem.State, LS.Enums.TranslationAttribute.Name, ticketdetails.Rows[0]["ticketstateid"].ToString()))));
            @__w.Write("</span>\r\n                                            <span style=\" margin-right: 3px; margin-top: 5px; display: inline-block;vertical-align: top;\">#");
            @__w.Write(System.Web.HttpUtility.HtmlEncode(ticketdetails.Rows[0]["ticketid"]));
            @__w.Write(" </span>\r\n                                            <span id=\"ticketsubject\" title=\"");
            // The subject is HTML-encoded twice over, once in the title attribute and once in the
            // visible text, so long subjects cut off by the cell width remain readable on hover.
            @__w.Write(System.Web.HttpUtility.HtmlEncode(ticketdetails.Rows[0]["subject"]));
            @__w.Write("\">");
            @__w.Write(System.Web.HttpUtility.HtmlEncode(ticketdetails.Rows[0]["subject"]));
            @__w.Write("</span>\r\n                                        </td>\r\n                                      </tr>\r\n                                      <tr>\r\n                                        <td style=\"white-space: nowrap;text-overflow: ellipsis;overflow: hidden;max-width: 775px;\">");
            // Non-agents see only "added on" before the date. Agents see the source icon, the
            // initiator wording and the requester's name before "on".
            if (!LS.User.Current().IsAgent()) { 
            @__w.Write(LS.Tr.Do("added on"));
            @__w.Write("\r\n                                                    ");
            } else { 
            @__w.Write("\r\n                                                        <img src=\"");
            @__w.Write(LS.General.PathPrefix());
            @__w.Write("helpdesk/icons/");
            @__w.Write(System.Web.HttpUtility.HtmlEncode(ticketdetails.Rows[0]["sourceicon"]));
            @__w.Write("\" align=\"absbottom\" width=\"16\" height=\"16\"/>&nbsp;\r\n                                                        ");
            // agentinitiated is parsed with bool.Parse on its text form. True gives a bold "agent
            // initiated" followed by "for"; false gives "from". Text other than True/False throws.
            @__w.Write(bool.Parse(ticketdetails.Rows[0]["agentinitiated"].ToString()) ? "<b>" + LS.Tr.Do("agent initiated") + "</b> " + LS.Tr.Do("for") : LS.Tr.Do("from"));
            @__w.Write("\r\n                                                        <span class=\"usernamemail\">\r\n                                                            ");
            // The AD user popup link appears for CanBrowseAD users when both the domain and the
            // user name are set and the pair is not user Unauthenticated in domain "..". Because
            // the last test uses ||, the link is suppressed only when both values match. For
            // example, Unauthenticated in domain .. falls through to the helpdesk-user link by uid
            // below.
            if (LS.User.Current().IsInRole(Permission.CanBrowseAD) && ticketdetails.Rows[0]["fromuserdomain"].ToString() != "" && ticketdetails.Rows[0]["fromusername"].ToString() != ""
                && (ticketdetails.Rows[0]["fromusername"].ToString() != "Unauthenticated" || ticketdetails.Rows[0]["fromuserdomain"].ToString() != "..")) {
            @__w.Write("\r\n                                                                <a class=\"popup\" rel=\"u||");
            @__w.Write(System.Web.HttpUtility.HtmlEncode(ticketdetails.Rows[0]["fromuserdomain"].ToString()));
            @__w.Write("||");
            @__w.Write(System.Web.HttpUtility.HtmlEncode(ticketdetails.Rows[0]["fromusername"].ToString()));
            @__w.Write("\" href=\"");
            @__w.Write(LS.General.PathPrefix());
            @__w.Write("user.aspx?username=");
            @__w.Write(System.Web.HttpUtility.HtmlEncode(ticketdetails.Rows[0]["fromusername"].ToString()));
            @__w.Write("&userdomain=");
            @__w.Write(System.Web.HttpUtility.HtmlEncode(ticketdetails.Rows[0]["fromuserdomain"].ToString()));
            @__w.Write("\">");
            @__w.Write(System.Web.HttpUtility.HtmlEncode(ticketdetails.Rows[0]["fromname"]));
            @__w.Write("</a>\r\n                                                            ");
            } else {
                // A CanBrowseAD viewer who did not get the AD link gets a popup link to
                // hduser.aspx by user id. Other viewers get the name as bold text, followed by the
                // email in angle brackets when one is set.
                if(LS.User.Current().IsInRole(Permission.CanBrowseAD)) {
            @__w.Write("\r\n                                                                <a href=\"");
            @__w.Write(LS.General.PathPrefix());
            @__w.Write("hduser.aspx?uid=");
            @__w.Write(System.Web.HttpUtility.HtmlEncode(ticketdetails.Rows[0]["fromuserid"]));
            @__w.Write("\" class=\"popup clientname\" rel=\"hdu||");
            @__w.Write(System.Web.HttpUtility.HtmlEncode(ticketdetails.Rows[0]["fromuserid"]));
            @__w.Write("\">");
            @__w.Write(System.Web.HttpUtility.HtmlEncode(ticketdetails.Rows[0]["fromname"]));
            @__w.Write("</a>\r\n                                                            ");
                } else {
            @__w.Write("\r\n                                                                <b>");
            @__w.Write(System.Web.HttpUtility.HtmlEncode(ticketdetails.Rows[0]["fromname"]));
            @__w.Write(" ");
            if (ticketdetails.Rows[0]["fromemail"].ToString() != "") {
            @__w.Write("&lt;");
            @__w.Write(System.Web.HttpUtility.HtmlEncode(ticketdetails.Rows[0]["fromemail"]));
            @__w.Write("&gt;");
            }
            @__w.Write("</b>\r\n                                                            ");
                }
            }
            @__w.Write("\r\n                                                            </span> ");
            @__w.Write(LS.Tr.Do("on"));
            @__w.Write("\r\n                                                    ");
            } 
            @__w.Write("\r\n                                                    <span>");
            // Dates use the user's DateFormat with a fixed " HH:mm" suffix in 24-hour form. The
            // (DateTime) cast requires a non-null date column.
            @__w.Write(System.Web.HttpUtility.HtmlEncode(((DateTime)ticketdetails.Rows[0]["date"]).ToString((LS.User.Current().DateFormat + " HH:mm"))));
            @__w.Write("</span>\r\n                                                    <br/>\r\n                                                    <span id=\"lastupdatedtime\">\r\n                                                        <img alt=\"\" title=\"");
            // A sendstatus of 1 gives the "resolved" tooltip and any other value gives "not
            // resolved". The same number picks the image, so 1 loads images/s1.png and 0 loads
            // images/s0.png.
            @__w.Write((sendstatus!=1) ? LS.Strings.UCaseFirst(LS.Tr.Do("not resolved")) : LS.Strings.UCaseFirst(LS.Tr.Do("resolved")));
            @__w.Write("\" src=\"");
            @__w.Write(LS.General.PathPrefix());
            @__w.Write("images/s");
            @__w.Write(sendstatus);
            @__w.Write(".png\" width=\"10\" height=\"10\"/>\r\n                                                        ");
            @__w.Write(LS.Tr.Do("last updated on"));
            @__w.Write(" ");
            @__w.Write(System.Web.HttpUtility.HtmlEncode(((DateTime)ticketdetails.Rows[0]["updated"]).ToString((LS.User.Current().DateFormat + " HH:mm"))));
            @__w.Write(" ");
            @__w.Write(LS.Tr.Do("by"));
            @__w.Write(" \r\n                                                        ");
            // The last editor is resolved from the user cache by userid_hist. A CanBrowseAD viewer
            // gets an AD popup link when the cached name and domain are both non-empty and the
            // pair is not Unauthenticated/..; for that pair the name is bold text. Everyone else
            // also gets bold text. Each attribute is fetched from the cache again at each use.
            if(LS.User.Current().IsInRole(Permission.CanBrowseAD) && LS.Controllers.CacheController.GetItemFromCache(LS.Enums.CacheItem.User, LS.Enums.TranslationAttribute.UserName, ticketdetails.Rows[0]["userid_hist"].ToString()) != "" && LS.Controllers.CacheController.GetItemFromCache(LS.Enums.CacheItem.User, LS.Enums.TranslationAttribute.UserDomain, ticketdetails.Rows[0]["userid_hist"].ToString()) != "") {
                if (LS.Controllers.CacheController.GetItemFromCache(LS.Enums.CacheItem.User, LS.Enums.TranslationAttribute.UserDomain, ticketdetails.Rows[0]["userid_hist"].ToString()) != ".." || LS.Controllers.CacheController.GetItemFromCache(LS.Enums.CacheItem.User, LS.Enums.TranslationAttribute.UserName, ticketdetails.Rows[0]["userid_hist"].ToString()) != "Unauthenticated") {
            @__w.Write("\r\n                                                            <a class=\"popup\" rel=\"u||");
            @__w.Write(System.Web.HttpUtility.HtmlEncode(LS.Controllers.CacheController.GetItemFromCache(LS.Enums.CacheItem.User, LS.Enums.TranslationAttribute.UserDomain, ticketdetails.Rows[0]["userid_hist"].ToString())));
            @__w.Write("||");
            @__w.Write(System.Web.HttpUtility.HtmlEncode(LS.Controllers.CacheController.GetItemFromCache(LS.Enums.CacheItem.User, LS.Enums.TranslationAttribute.UserName, ticketdetails.Rows[0]["userid_hist"].ToString())));
            @__w.Write("\" href=\"");
            @__w.Write(LS.General.PathPrefix());
            @__w.Write("user.aspx?username=");
            @__w.Write(System.Web.HttpUtility.HtmlEncode(LS.Controllers.CacheController.GetItemFromCache(LS.Enums.CacheItem.User, LS.Enums.TranslationAttribute.UserName, ticketdetails.Rows[0]["userid_hist"].ToString())));
            @__w.Write("&userdomain=");
            @__w.Write(System.Web.HttpUtility.HtmlEncode(LS.Controllers.CacheController.GetItemFromCache(LS.Enums.CacheItem.User, LS.Enums.TranslationAttribute.UserDomain, ticketdetails.Rows[0]["userid_hist"].ToString())));
            @__w.Write("\">");
            @__w.Write(System.Web.HttpUtility.HtmlEncode(LS.Controllers.CacheController.GetItemFromCache(LS.Enums.CacheItem.User, LS.Enums.TranslationAttribute.Name, ticketdetails.Rows[0]["userid_hist"].ToString())));
            @__w.Write("</a>\r\n                                                        ");
                } else {
            @__w.Write("\r\n                                                            <b>");
            @__w.Write(System.Web.HttpUtility.HtmlEncode(LS.Controllers.CacheController.GetItemFromCache(LS.Enums.CacheItem.User, LS.Enums.TranslationAttribute.Name, ticketdetails.Rows[0]["userid_hist"].ToString())));
            @__w.Write("</b>\r\n                                                        ");
                }
            } else {
            @__w.Write("\r\n                                                            <b>");
            @__w.Write(System.Web.HttpUtility.HtmlEncode(LS.Controllers.CacheController.GetItemFromCache(LS.Enums.CacheItem.User, LS.Enums.TranslationAttribute.Name, ticketdetails.Rows[0]["userid_hist"].ToString())));
            @__w.Write("</b>\r\n                                                        ");
            }
            @__w.Write("\r\n                                                    </span>\r\n                                            </td>\r\n                                      </tr>\r\n                                </table>\r\n                              </div>\r\n                                    <div style=\"display: inline-block; float: right; margin-right: 5px;\" id=\"titledataleft\">\r\n                                        <table cellpadding=\"2\" cellspacing=\"0\" style=\"margin-top:2px\">\r\n                                            <tr>\r\n                                                <td align=\"left\" style=\"white-space: nowrap;\">\r\n                                                    <span class=\"Cagent\" title=\"");
            // The agent cell's tooltip is "Agent" alone, or "Agent: name" when the ticket has an
            // agent name. The name is appended unencoded inside the attribute.
            @__w.Write(LS.Tr.Do("Agent") + (ticketdetails.Rows[0]["agentname"].ToString() != "" ? ": " + ticketdetails.Rows[0]["agentname"]  : ""));
            @__w.Write("\">\r\n                                                        ");
            if (ticketdetails.Rows[0]["agentname"].ToString() != "") { 
            @__w.Write("\r\n                                                            <img alt=\"\" src=\"");
            @__w.Write(LS.General.PathPrefix());
            @__w.Write("images/");
            @__w.Write(agentimg);
            @__w.Write("\" align=\"absbottom\" width=\"16\" height=\"16\"/> ");
            @__w.Write(System.Web.HttpUtility.HtmlEncode(ticketdetails.Rows[0]["agentname"]));
            @__w.Write("\r\n                                                        ");
            } else if (agent && LS.User.Current().IsInRole(Permission.PickUpTicket) && HasEditRights && subtype != 3) { 
            // With no agent name, an agent who holds PickUpTicket and has edit rights on a ticket
            // whose subtype is not 3 gets a "Pick up" button. Any other viewer sees "Unassigned".
            @__w.Write("\r\n                                                            <a href=\"#\" id=\"pickthisup\" class=\"btn\"><img alt=\"\" src=\"");
            @__w.Write(LS.General.PathPrefix());
            @__w.Write("images/user--arrow.png\" align=\"absbottom\" width=\"16\" height=\"16\"/>&nbsp;");
            @__w.Write(LS.Tr.Do("Pick up"));
            @__w.Write("</a>\r\n                                                        ");
            } else { 
            @__w.Write(LS.Tr.Do("Unassigned"));
            @__w.Write("\r\n                                                        ");
            } 
            @__w.Write("\r\n                                                    </span>\r\n                                                </td>\r\n                                            </tr>\r\n                                            <tr>\r\n                                                <td  align=\"left\" style=\"white-space: nowrap;\" title=\"");
            @__w.Write(LS.Tr.Do("Ticket type"));
            @__w.Write("\"><img alt=\"\" src=\"");
            @__w.Write(LS.General.PathPrefix());
            @__w.Write("helpdesk/icons/");
            // The ticket-type icon and name come from the cache by tickettypeid. The icon file
            // name is URL-encoded into the path, and the name is upper-cased at the first letter
            // and then HTML-encoded.
            @__w.Write(System.Web.HttpUtility.UrlEncode(LS.Controllers.CacheController.GetItemFromCache(LS.Enums.CacheItem.TicketType, LS.Enums.TranslationAttribute.Icon64, ticketdetails.Rows[0]["tickettypeid"].ToString())));
            @__w.Write("\" align=\"absbottom\" width=\"16\" height=\"16\"/><span style=\"font-weight: bold; margin-left: 3px;\" class=\"Ctype\">");
            @__w.Write(System.Web.HttpUtility.HtmlEncode(LS.Strings.UCaseFirst(LS.Controllers.CacheController.GetItemFromCache(LS.Enums.CacheItem.TicketType, LS.Enums.TranslationAttribute.Name, ticketdetails.Rows[0]["tickettypeid"].ToString()))));
            @__w.Write("</span></td>\r\n                                            </tr>\r\n                                            ");
            // The team row appears only for agents and only when teamid is set. The team's colour
            // from the row becomes the text colour of the team name.
            if (agent && ticketdetails.Rows[0]["teamid"].ToString() != "") { 
            @__w.Write("\r\n                                                <tr>\r\n                                                    <td align=\"left\" style=\"white-space: nowrap;\" title=\"");
            @__w.Write(LS.Tr.Do("Agent team"));
            @__w.Write("\">\r\n                                                        <img align=\"absbottom\" src=\"");
            @__w.Write(LS.General.PathPrefix());
            @__w.Write("images/group.png\" width=\"16\" height=\"16\" />\r\n                                                        <span class=\"Cteam\" style=\"color: ");
            @__w.Write(System.Web.HttpUtility.HtmlEncode(ticketdetails.Rows[0]["teamcolor"]));
            @__w.Write(";\">");
            @__w.Write(System.Web.HttpUtility.HtmlEncode(LS.Strings.UCaseFirst(LS.Controllers.CacheController.GetItemFromCache(LS.Enums.CacheItem.Team, LS.Enums.TranslationAttribute.Name, ticketdetails.Rows[0]["teamid"].ToString()))));
            @__w.Write("</span>\r\n                                                    </td>\r\n                                                </tr>\r\n                                            ");
            } 
            // The priority row and the colour bar further down both depend on showpriority.
            // int.Parse requires the priority column to hold integer text, and the name is the
            // cached priority's translation with null passed as the argument.
            if (showpriority) { 
            @__w.Write("\r\n                                                <tr>\r\n                                                    <td class=\"Cpriority2\">\r\n                                                        <b>");
            @__w.Write(LS.Tr.Do("Priority"));
            @__w.Write(":</b> ");
            @__w.Write(System.Web.HttpUtility.HtmlEncode(LS.Strings.UCaseFirst(LS.Controllers.Helpdesk.PriorityController.GetCachedPriority(int.Parse(ticketdetails.Rows[0]["priority"].ToString())).GetNameTranslation(null))));
            @__w.Write("\r\n                                                    </td>\r\n                                                </tr>\r\n                                            ");
            } 
            @__w.Write("\r\n                                            <tr>\r\n                                                <td align=\"left\">\r\n                                                     ");
            // age is the ticket date minus now, so it is negative for a past date. Custom TimeSpan
            // format strings print no sign, so a ticket created 2 days, 3 hours and 15 minutes ago
            // shows "2d 3h 15m". Any exception in this block, such as a date that is not a
            // DateTime, silently drops the Age line.
            try {
                TimeSpan age = ((DateTime)ticketdetails.Rows[0]["date"] - DateTime.Now); 
            @__w.Write("\r\n                                                        <b>");
            @__w.Write(LS.Tr.Do("Age"));
            @__w.Write(":</b> <span id=\"ticketage\">");
            @__w.Write(age.ToString("d'd 'h'h 'm'm'"));
            @__w.Write("</span>\r\n                                                    ");
            } catch {} 
            @__w.Write("\r\n                                                </td>\r\n                                            </tr>\r\n                                        </table>\r\n                                  </div>\r\n                            </div>\r\n\r\n                            ");
            // The tab strip is written only for agents with edit rights. The data-pos values 1 to
            // 6 identify the tabs. The asset, event and subscriber tabs carry their counts in
            // data-items and are hidden when the count is zero; the subscriber tab is also hidden
            // when subtype is above 1. The last cell fills the remaining width.
            if (agent && HasEditRights) { 
            @__w.Write("\r\n                                <div id=\"innerticket\">\r\n                                    <table cellpadding=\"0\" cellspacing=\"0\">\r\n                                        <tr>\r\n                                            <td class=\"selected\" data-pos=\"1\" valign=\"top\"><img alt=\"\" width=\"16\" height=\"16\" align=\"absbottom\" src=\"");
            @__w.Write(LS.General.PathPrefix());
            @__w.Write("images/layout.png\"/>&nbsp;");
            @__w.Write(LS.Tr.Do("Ticket details"));
            @__w.Write("</td>\r\n                                            <td valign=\"top\" ");
            if(assets.Count == 0){
            @__w.Write("style=\"display: none;\"");
            }
            @__w.Write(" data-pos=\"2\" data-items=\"");
            @__w.Write(System.Web.HttpUtility.HtmlEncode(assets.Count));
            @__w.Write("\"><img alt=\"\" width=\"16\" height=\"16\" align=\"absbottom\" src=\"");
            @__w.Write(LS.General.PathPrefix());
            @__w.Write("images/block.png\"/>&nbsp;");
            @__w.Write(LS.Tr.Do("Assets"));
            @__w.Write(" (<span id=\"assetscount\">");
            @__w.Write(System.Web.HttpUtility.HtmlEncode(assets.Count));
            @__w.Write("</span>)</td>\r\n                                            <td valign=\"top\" ");
            if(events.Count == 0){
            @__w.Write("style=\"display: none;\"");
            }
            @__w.Write(" data-pos=\"3\" data-items=\"");
            @__w.Write(System.Web.HttpUtility.HtmlEncode(events.Count));
            @__w.Write("\"><img alt=\"\" width=\"16\" height=\"16\" align=\"absbottom\" src=\"");
            @__w.Write(LS.General.PathPrefix());
            @__w.Write("images/date.png\"/>&nbsp;");
            @__w.Write(LS.Tr.Do("Events"));
            @__w.Write(" (<span id=\"taskscount\">");
            @__w.Write(System.Web.HttpUtility.HtmlEncode(events.Count));
            @__w.Write("</span>)</td>\r\n                                            <td valign=\"top\" data-pos=\"4\"><img alt=\"\" width=\"16\" height=\"16\" align=\"absbottom\" src=\"");
            @__w.Write(LS.General.PathPrefix());
            @__w.Write("images/user.png\"/>&nbsp;");
            @__w.Write(LS.Tr.Do("User info"));
            @__w.Write("</td>\r\n                                            <td valign=\"top\" data-pos=\"5\"><img alt=\"\" width=\"16\" height=\"16\" align=\"absbottom\" src=\"");
            @__w.Write(LS.General.PathPrefix());
            @__w.Write("images/lightning_blue.png\"/>&nbsp;");
            @__w.Write(LS.Tr.Do("History"));
            @__w.Write(" (<span id=\"historycount\">");
            // historycnt from the base class fills the history tab counter. The history table
            // itself is written empty further down.
            @__w.Write(System.Web.HttpUtility.HtmlEncode(historycnt));
            @__w.Write("</span>)</td>\r\n                                            <td valign=\"top\" ");
            if((subscribed.Rows.Count == 0 || subtype > 1)){
            @__w.Write("style=\"display: none;\"");
            }
            @__w.Write(" data-pos=\"6\" data-items=\"");
            @__w.Write(System.Web.HttpUtility.HtmlEncode(subscribed.Rows.Count));
            @__w.Write("\"><img alt=\"\" width=\"16\" height=\"16\" align=\"absbottom\" src=\"");
            @__w.Write(LS.General.PathPrefix());
            @__w.Write("images/layer--arrow.png\"/>&nbsp;");
            @__w.Write(LS.Tr.Do("Subscribed"));
            @__w.Write(" (<span id=\"subscribedcnt\">");
            @__w.Write(System.Web.HttpUtility.HtmlEncode(subscribed.Rows.Count));
            @__w.Write("</span>)</td>\r\n                                            <td valign=\"top\" width=\"100%\" class=\"last-child\">.</td>\r\n                                        </tr>  \r\n                                    </table>\r\n                                </div>\r\n                            ");
            } 
            @__w.Write("\r\n                            </div>\r\n                        ");
            // The priority colour bar is a 10-pixel strip on the right of the header. Its tooltip
            // repeats the translated priority name, and its background is the prioritycolor
            // column.
            if (showpriority) {
            @__w.Write("\r\n                            <div title=\"");
            @__w.Write(LS.Tr.Do("Priority") + ": " + System.Web.HttpUtility.HtmlEncode(LS.Strings.UCaseFirst(LS.Controllers.Helpdesk.PriorityController.GetCachedPriority(int.Parse(ticketdetails.Rows[0]["priority"].ToString())).GetNameTranslation(null))));
            @__w.Write("\" class=\"Cpriority\" style=\"height: 100%;width: 10px;float: right;border-bottom: 1px solid #cccccc;background-color: ");
            @__w.Write(System.Web.HttpUtility.HtmlEncode(ticketdetails.Rows[0]["prioritycolor"]));
            @__w.Write(";\">&nbsp;</div>\r\n                        ");
            } 
            @__w.Write("\r\n                        </div>\r\n                    <div id=\"tabbeddetails\" ");
            if (agent && HasEditRights) {
            @__w.Write("style=\"font-size:13px;padding-top: 10px;\"");
            }
            @__w.Write(">\r\n\r\n                        <div style=\"padding-left: 10px; position: relative;\" id=\"ticketdetails\">\r\n                            <div style=\"position: absolute; right: 10px;\">\r\n                                ");
            // The description change-history and edit icons are offered only to agents with edit
            // rights. The history icon is written even when the description is unchanged and is
            // hidden by style when descriptionaltered is false.
            if (LS.User.Current().IsAgent() && HasEditRights) { 
            @__w.Write("\r\n                                    <span  style=\"float: right; margin-right: 5px; margin-left: 5px; margin-top: 5px;");
            if(!descriptionaltered) {
            @__w.Write("display: none;");
            }
            @__w.Write("\"><a href=\"#\" id=\"showdescriptionchanges\" title=\"");
            @__w.Write(LS.Tr.Do("Description changes"));
            @__w.Write("\"><img alt=\"\" src=\"");
            @__w.Write(LS.General.PathPrefix());
            @__w.Write("images/user_edit_info.gif\" width=\"16\" height=\"16\"/></a></span>\r\n                                    ");
            // Editing the description additionally needs AlterTicketDescription and a subtype
            // below 2.
            if (LS.User.Current().IsInRole(Permission.AlterTicketDescription) && subtype < 2) { 
            @__w.Write("\r\n                                        <span  style=\"float: right; margin-right: 5px;  margin-top: 5px; margin-left: 5px;\"><a href=\"#\" id=\"editdescription\" title=\"");
            @__w.Write(LS.Tr.Do("Edit description"));
            @__w.Write("\"><img alt=\"\" src=\"");
            @__w.Write(LS.General.PathPrefix());
            @__w.Write("images/user_edit.gif\" width=\"16\" height=\"16\"/></a></span>\r\n                                    ");
            } 
            } 
            @__w.Write("\r\n                            </div>\r\n                            <div style=\"width: 100%; float: left;max-width: 1200px; ");
            // The ticket files block is hidden only when the files table has no rows at all. Rows
            // flagged deleted still count, although the loop below skips them.
            @__w.Write(files.Rows.Count == 0 ? "display: none;" : "");
            @__w.Write("\">\r\n                                <div id=\"contfiles\">\r\n                                    <div id=\"ticketfiles\">\r\n                                        ");
            // Each file row with deleted false becomes an attachment entry. Convert.ToBoolean on
            // the deleted column requires a value convertible to bool.
            foreach (DataRow file in files.Rows) { 
                if (!Convert.ToBoolean(file["deleted"])) {
            @__w.Write("\r\n                                                <div class=\"attach\" data-hash=\"");
            // The file's bithash is written raw into data-hash, and the file id raw into data-fid.
            @__w.Write(file["bithash"]);
            @__w.Write("\">\r\n                                                    <a data-fid=\"");
            @__w.Write(file["fileid"]);
            @__w.Write("\" href=\"");
            @__w.Write(LS.General.PathPrefix());
            // The download link calls HelpdeskActions.aspx with action getattachement, the
            // HTML-encoded file uid and the note id the file belongs to.
            @__w.Write("helpdesk/HelpdeskActions.aspx?action=getattachement&fileuid=");
            @__w.Write(System.Web.HttpUtility.HtmlEncode(file["uid"]));
            @__w.Write("&nid=");
            @__w.Write(file["noteid"]);
            @__w.Write("\" ");
            // Files whose icon resolves to picture.png get rel="lightbox", so images open in the
            // lightbox loaded in the head; other files open as plain links.
            if (LS.General.GetIcon(file["filename"].ToString()) == "picture.png") {
            @__w.Write("rel=\"lightbox\"");
            }
            @__w.Write(">\r\n                                                    <img align=\"absbottom\" src=\"");
            @__w.Write(LS.General.PathPrefix());
            @__w.Write("images/");
            @__w.Write(System.Web.HttpUtility.HtmlEncode(LS.General.GetIcon(file["filename"].ToString())));
            @__w.Write("\" alt=\"\" width=\"16\" height=\"16\" /> ");
            // The visible file name is shortened by LS.Strings.Shorten with the arguments 50 and 4
            // and then HTML-encoded. The full name is not written elsewhere in the entry.
            @__w.Write(System.Web.HttpUtility.HtmlEncode(LS.Strings.Shorten(file["filename"].ToString(), 50, 4)));
            @__w.Write("</a>\r\n                                                    ");
            // The delete button is written only with CanDeleteAttachmentsFromNotes. It carries the
            // attachment id and the file id as data attributes for client script.
            if (LS.User.Current().IsInRole(Permission.CanDeleteAttachmentsFromNotes)) { 
            @__w.Write("\r\n                                                    <a class=\"delAttachment\" href=\"#\" data-id=\"");
            @__w.Write(System.Web.HttpUtility.HtmlEncode(file["attachmentid"]));
            @__w.Write("\"  data-fileid=\"");
            @__w.Write(System.Web.HttpUtility.HtmlEncode(file["fileid"]));
            @__w.Write("\">\r\n                                                        <img align=\"absbottom\" src=\"");
            @__w.Write(LS.General.PathPrefix());
            @__w.Write("images/delete16.png\" alt=\"\" width=\"14\" height=\"14\" />\r\n                                                    </a>\r\n                                                    ");
            } 
            @__w.Write("\r\n                                                </div>\r\n                                            ");
                }
            } 
            @__w.Write("\r\n                                    </div>\r\n                                    </div>\r\n                                </div>\r\n                                <br class=\"clearfix\"/> \r\n                                ");
            // The splitter after the files block is written only when the files table has rows,
            // matching the hidden state of the block above.
            if (files.Rows.Count != 0) { 
            @__w.Write(" \r\n                                <hr class=\"ticketdatasplitter\"/>\r\n                                ");
            } 
            if (LS.User.Current().IsAgent()) { 
            @__w.Write("\r\n                        <div ");
            // The total time-worked line and its splitter are written for agents only. Both are
            // hidden when the ticket's timeworked flag is false or timeworkedon is empty; the two
            // conditions must stay identical so the splitter never shows without the line.
            if (!(bool)ticketdetails.Rows[0]["timeworked"] || timeworkedon == "") {
            @__w.Write("style=\"display: none;\"");
            }
            @__w.Write(" id=\"notestimeworked\">\r\n                            <b>");
            @__w.Write(LS.Tr.Do("Time worked on"));
            @__w.Write("&nbsp;(");
            @__w.Write(LS.Tr.Do("notes"));
            @__w.Write("):</b>&nbsp;<span>");
            @__w.Write(timeworkedon);
            @__w.Write("</span>\r\n                        </div>  \r\n                        <hr class=\"ticketdatasplitter\" style=\"");
            if (!(bool)ticketdetails.Rows[0]["timeworked"] || timeworkedon == "") {
            @__w.Write("display: none;");
            }
            @__w.Write("\"/>\r\n                    ");
            }
            // "Created by" appears when the ticket's requester and its creator are different
            // users, as when an agent files a ticket on someone's behalf. The comparison is on the
            // two id columns as text.
            if (ticketdetails.Rows[0]["fromuserid"].ToString() != ticketdetails.Rows[0]["creatoruserid"].ToString()) { 
            @__w.Write("\r\n                        <div style=\"width: 98%; float: left; max-width: 1200px; padding-bottom: 5px; padding-left: 12px; padding-top: 0px;\"><b>");
            @__w.Write(LS.Tr.Do("Created by") + ": ");
            @__w.Write("</b>");
            @__w.Write(System.Web.HttpUtility.HtmlEncode(ticketdetails.Rows[0]["creatorname"].ToString()));
            @__w.Write("</div>  \r\n                        <hr class=\"ticketdatasplitter\"/>\r\n                    ");
            } 
            @__w.Write("\r\n                    \r\n                    <table id=\"customfieldstbl\" style=\"border-spacing: 4px;\">\r\n                        ");
            // RenderTicketCustomFields builds the custom-field rows for the ticket id in the
            // request and the row's ticket type, and Response.Write emits them. int.Parse throws
            // if tid is missing or not a number.
            Response.Write(LS.WS.HelpdeskActions.RenderTicketCustomFields(int.Parse(Request["tid"]), int.Parse(ticketdetails.Rows[0]["tickettypeid"].ToString())));
            @__w.Write("\r\n                    </table>       \r\n                    <hr style=\"");
            // The custom-field splitter is hidden only when both the customfields table and
            // independantCFCount are empty or zero.
            if (customfields.Rows.Count == 0 && independantCFCount == 0) {
            @__w.Write("display: none;");
            }
            @__w.Write("\" class=\"ticketdatasplitter\" id=\"customfieldshr\"/>\r\n                            <div style=\"width: 100%; max-width: 1200px; float: left;\">\r\n                                <div style=\"width: 97%; margin-left: 2px;margin-bottom:6px; padding: 5px 10px; overflow-x: auto;\" id=\"sanitizeddescription\">\r\n                                    ");
            // The calendar value and the description are written as stored, without encoding, into
            // the sanitizeddescription container.
            @__w.Write(ticketdetails.Rows[0]["calendar"]);
            @__w.Write(ticketdetails.Rows[0]["description"].ToString());
            @__w.Write("\r\n                                </div>\r\n                                <div id=\"descriptionedit\" ");
            // The description edit area is hidden when descriptionedit is empty. Otherwise its
            // contents are written as stored inside the inner div.
            if (descriptionedit == "") { 
            @__w.Write("style=\"display: none;\"");
            }
            @__w.Write(">\r\n                                    <div>");
            @__w.Write(descriptionedit);
            @__w.Write("</div>\r\n                                </div>\r\n                            </div>\r\n                        </div>\r\n\r\n                        ");
            // The events panel is written for agents only and starts hidden; the noevents message
            // is hidden whenever at least one event exists.
            if (agent) { 
            @__w.Write("    \r\n                            <div style=\"float: left; display: none;\" id=\"ticketschedulewrapper\">\r\n                                <div id=\"noevents\" ");
            if(events.Count != 0){
            @__w.Write("style=\"display: none;\"");
            }
            @__w.Write(">");
            @__w.Write(LS.Strings.UCaseFirst(LS.Tr.Do("no events added")));
            @__w.Write(".</div>\r\n                                <table class=\"configtable dataTable\" id=\"ticketschedule\" cellpadding=\"2\" cellspacing=\"2\">\r\n                                    <thead>\r\n                                        <tr>\r\n                                            <th width=\"16\">&nbsp;</th>\r\n                                            <th>");
            @__w.Write(LS.Tr.Do("Title"));
            @__w.Write("</th>\r\n                                            <th>");
            @__w.Write(LS.Tr.Do("Start"));
            @__w.Write("</th>\r\n                                            <th>");
            @__w.Write(LS.Tr.Do("End"));
            @__w.Write("</th>\r\n                                            <th>");
            @__w.Write(LS.Tr.Do("Repeat"));
            @__w.Write("</th>\r\n                                            <th width=\"16\">&nbsp;</th>\r\n                                        </tr>\r\n                                    </thead>\r\n                                    <tbody>\r\n                                        ");
            // Each event row links to its calendar entry by EventID and shows the title, start,
            // end and repeat summary.
            foreach (LS.Models.Helpdesk.Event item in events) { 
            @__w.Write("\r\n                                            <tr>\r\n                                                <td><img align=\"absbottom\" alt=\"\" src=\"");
            @__w.Write(LS.General.PathPrefix());
            @__w.Write("images/date");
            // The row icon is images/date.png for single events and images/date_repeat.png for
            // repeating ones.
            @__w.Write(!item.IsRepeating ? "" : "_repeat");
            @__w.Write(".png\"/></td>\r\n                                                <td>\r\n                                                    <a class=\"popup\" rel=\"cal||");
            @__w.Write(System.Web.HttpUtility.HtmlEncode(item.EventID));
            @__w.Write("\" href=\"");
            @__w.Write(LS.General.PathPrefix());
            @__w.Write("Calendar/Default.aspx?eid=");
            @__w.Write(System.Web.HttpUtility.HtmlEncode(item.EventID));
            @__w.Write("\"><span style=\"font-weight: bold;\">");
            @__w.Write(System.Web.HttpUtility.HtmlEncode(item.Title));
            @__w.Write("</span></a>\r\n                                                </td>\r\n                                                <td>\r\n                                                    ");
            // Start and end use the user's ShortDateTimeFormat and are written without HTML
            // encoding.
            @__w.Write(item.Start.ToString(LS.User.Current().ShortDateTimeFormat));
            @__w.Write("\r\n                                                </td>\r\n                                                <td>\r\n                                                    ");
            @__w.Write(item.End.ToString(LS.User.Current().ShortDateTimeFormat));
            @__w.Write("\r\n                                                </td>\r\n                                                <td>\r\n                                                    ");
            if (item.IsRepeating) { 
            // The repeat summary is written only for repeating events, so the Repeat column is
            // blank for single ones.
            @__w.Write(System.Web.HttpUtility.HtmlEncode(item.Summary));
            @__w.Write("\r\n                                                    ");
            } 
            @__w.Write("\r\n                                                </td>\r\n                                                <td>\r\n                                                    ");
            // The remove link appears only when EventController.IsEventEditable accepts the event.
            // It calls HelpdeskActions.aspx with action removetask and the event id as schedid.
            if (LS.Controllers.Helpdesk.EventController.IsEventEditable(item)) { 
            @__w.Write("<a style=\"white-space: inherit;\" class=\"removetask\" href=\"");
            @__w.Write(LS.General.PathPrefix());
            @__w.Write("helpdesk/HelpdeskActions.aspx?action=removetask&schedid=");
            @__w.Write(System.Web.HttpUtility.HtmlEncode(item.EventID));
            @__w.Write("\" title=\"remove event\"><img src=\"");
            @__w.Write(LS.General.PathPrefix());
            @__w.Write("images/delete16.png\" alt=\"\" align=\"absbottom\" width=\"16\" height=\"16\" style=\"display: inline;\"/></a>");
            }
            @__w.Write("\r\n                                                </td>\r\n                                            </tr>\r\n                                        ");
            }
            @__w.Write("\r\n                                </tbody>\r\n                                </table>\r\n                            </div>\r\n                        ");
            } 
            // The user-info panel and the remaining detail panels are written for agents only. The
            // panels start hidden, and the fromuserdet table adds its own hidden style for
            // non-agents.
            if (agent) { 
            @__w.Write("\r\n                            <div id=\"userinfo\" style=\"display: none;\">\r\n                                <table id=\"fromuserdet\"  cellpadding=\"1\" cellspacing=\"1\"  border=\"0\" ");
            if (!LS.User.Current().IsAgent()) {
            @__w.Write("style=\"display: none;\"");
            }
            @__w.Write(">\r\n                                    ");
            // Requester details come from row 0 of the users table and are written only when that
            // table has a row. Each contact field below adds a row only when its value is
            // non-empty.
            if (users.Rows.Count > 0) { 
            @__w.Write("\r\n                                        <tr>\r\n                                            <td>\r\n                                                <strong>");
            @__w.Write(LS.Tr.Do("User"));
            @__w.Write(":</strong>       \r\n                                            </td>\r\n                                            <td>\r\n                                                ");
            // A 16-pixel version of the requester avatar, chosen the same way as the header
            // avatar, using user and domain when both are set and name and uid otherwise.
            if (ticketdetails.Rows[0]["fromusername"].ToString() != "" && ticketdetails.Rows[0]["fromuserdomain"].ToString() != "") { 
            @__w.Write("\r\n                                                    <img src=\"");
            @__w.Write(LS.General.PathPrefix());
            @__w.Write("thumbnail.aspx?user=");
            @__w.Write(System.Web.HttpUtility.UrlEncode(ticketdetails.Rows[0]["fromusername"].ToString()));
            @__w.Write("&domain=");
            @__w.Write(System.Web.HttpUtility.UrlEncode(ticketdetails.Rows[0]["fromuserdomain"].ToString()));
            @__w.Write("&size=16&name=");
            @__w.Write(System.Web.HttpUtility.UrlEncode(ticketdetails.Rows[0]["fromname"].ToString()));
            @__w.Write(LS.WS.HelpdeskActions.GetUserImageVersion(ticketdetails.Rows[0]["fromuserid"].ToString(), ticketdetails.Rows[0]["fromuserdomain"].ToString(), ticketdetails.Rows[0]["fromusername"].ToString()));
            @__w.Write("\" alt=\"\" width=\"16\" height=\"16\" class=\"avatar\"/>\r\n                                                ");
            } else { 
            @__w.Write("\r\n                                                    <img src=\"");
            @__w.Write(LS.General.PathPrefix());
            @__w.Write("thumbnail.aspx?user=");
            @__w.Write(System.Web.HttpUtility.UrlEncode(ticketdetails.Rows[0]["fromname"].ToString()));
            @__w.Write("&size=16&uid=");
            @__w.Write(System.Web.HttpUtility.UrlEncode(ticketdetails.Rows[0]["fromuserid"].ToString()));
            @__w.Write("&name=");
            @__w.Write(System.Web.HttpUtility.HtmlEncode(System.Web.HttpUtility.UrlEncode(ticketdetails.Rows[0]["fromname"].ToString())));
            @__w.Write(LS.WS.HelpdeskActions.GetUserImageVersion(ticketdetails.Rows[0]["fromuserid"].ToString(), ticketdetails.Rows[0]["fromuserdomain"].ToString(), ticketdetails.Rows[0]["fromusername"].ToString()));
            @__w.Write("\" alt=\"\" width=\"16\" height=\"16\" class=\"avatar\"/>\r\n                                                ");
            } 
            @__w.Write("\r\n                                                &nbsp;\r\n                                                ");
            // An AD link is shown for CanBrowseAD viewers when adusername is set and the account
            // is not Unauthenticated in domain "..". Otherwise the user's name is plain encoded
            // text.
            if (LS.User.Current().IsInRole(Permission.CanBrowseAD) && users.Rows[0]["adusername"].ToString() != "") {
                if (users.Rows[0]["adusername"].ToString() != "Unauthenticated" || users.Rows[0]["aduserdomain"].ToString() != "..") {
            @__w.Write("\r\n                                                    <a href=\"");
            @__w.Write(LS.General.PathPrefix());
            @__w.Write("User.aspx?username=");
            @__w.Write(System.Web.HttpUtility.UrlEncode(users.Rows[0]["adusername"].ToString()));
            @__w.Write("&amp;userdomain=");
            @__w.Write(System.Web.HttpUtility.UrlEncode(users.Rows[0]["aduserdomain"].ToString()));
            @__w.Write("\" class=\"popup\" rel=\"u||");
            @__w.Write(System.Web.HttpUtility.HtmlEncode(System.Web.HttpUtility.UrlEncode(users.Rows[0]["aduserdomain"].ToString())));
            @__w.Write("||");
            @__w.Write(System.Web.HttpUtility.HtmlEncode(System.Web.HttpUtility.UrlEncode(users.Rows[0]["adusername"].ToString())));
            @__w.Write("\" style=\"color: #0084B4;\">");
            @__w.Write(System.Web.HttpUtility.HtmlEncode(users.Rows[0]["name"]));
            @__w.Write("</a>\r\n                                                ");
                } else {
            @__w.Write(System.Web.HttpUtility.HtmlEncode(users.Rows[0]["name"]));
            @__w.Write("\r\n                                                ");
                }
            } else {
            @__w.Write(System.Web.HttpUtility.HtmlEncode(users.Rows[0]["name"]));
            @__w.Write("\r\n                                                ");
            } 
            @__w.Write("\r\n                                            </td>\r\n                                        </tr>\r\n                                        ");
            if (users.Rows[0]["email"].ToString() != "") { 
            @__w.Write("\r\n                                        <tr>\r\n                                            <td><strong>");
            @__w.Write(LS.Tr.Do("E-mail"));
            @__w.Write(":</strong></td>\r\n                                            <td>");
            @__w.Write(System.Web.HttpUtility.HtmlEncode(users.Rows[0]["email"]));
            @__w.Write("</td>\r\n                                        </tr>\r\n                                        ");
            } 
            if (users.Rows[0]["description"].ToString() != "") { 
            @__w.Write("\r\n                                        <tr>\r\n                                            <td><strong>");
            @__w.Write(LS.Tr.Do("Description"));
            @__w.Write(":</strong></td>\r\n                                            <td>");
            @__w.Write(System.Web.HttpUtility.HtmlEncode(users.Rows[0]["description"]));
            @__w.Write("</td>\r\n                                        </tr>\r\n                                        ");
            } 
            if (users.Rows[0]["address"].ToString() != "") { 
            @__w.Write("\r\n                                        <tr>\r\n                                            <td><strong>");
            @__w.Write(LS.Tr.Do("Address"));
            @__w.Write(":</strong></td>\r\n                                            <td>");
            @__w.Write(System.Web.HttpUtility.HtmlEncode(users.Rows[0]["address"]));
            @__w.Write("</td>\r\n                                        </tr>\r\n                                        ");
            } 
            if (users.Rows[0]["telephone"].ToString() != "") { 
            @__w.Write("\r\n                                        <tr>\r\n                                            <td><strong>");
            @__w.Write(LS.Tr.Do("Telephone"));
            @__w.Write(":</strong></td>\r\n                                            <td>");
            @__w.Write(System.Web.HttpUtility.HtmlEncode(users.Rows[0]["telephone"]));
            @__w.Write("</td>\r\n                                        </tr>\r\n                                        ");
            } 
            if (users.Rows[0]["mobile"].ToString() != "") { 
            @__w.Write("\r\n                                        <tr>\r\n                                            <td><strong>");
            @__w.Write(LS.Tr.Do("Mobile"));
            @__w.Write(":</strong></td>\r\n                                            <td>");
            @__w.Write(System.Web.HttpUtility.HtmlEncode(users.Rows[0]["mobile"]));
            @__w.Write("</td>\r\n                                        </tr>\r\n                                        ");
            } 
            if (users.Rows[0]["fax"].ToString() != "") { 
            @__w.Write("\r\n                                        <tr>\r\n                                            <td><strong>");
            @__w.Write(LS.Tr.Do("Fax"));
            @__w.Write(":</strong></td>\r\n                                            <td>");
            @__w.Write(System.Web.HttpUtility.HtmlEncode(users.Rows[0]["fax"]));
            @__w.Write("</td>\r\n                                        </tr>\r\n                                        ");
            } 
            if (users.Rows[0]["company"].ToString() != "") { 
            @__w.Write("\r\n                                        <tr>\r\n                                            <td><strong>");
            @__w.Write(LS.Tr.Do("Company"));
            @__w.Write(":</strong></td>\r\n                                            <td>");
            @__w.Write(System.Web.HttpUtility.HtmlEncode(users.Rows[0]["company"]));
            @__w.Write("</td>\r\n                                        </tr>\r\n                                        ");
            } 
            if (users.Rows[0]["department"].ToString() != "") { 
            @__w.Write("\r\n                                        <tr>\r\n                                            <td><strong>");
            @__w.Write(LS.Tr.Do("Department"));
            @__w.Write(":</strong></td>\r\n                                            <td>");
            @__w.Write(System.Web.HttpUtility.HtmlEncode(users.Rows[0]["department"]));
            @__w.Write("</td>\r\n                                        </tr>\r\n                                        ");
            } 
            } 
            // "Created from" shows the asset the ticket came from. With websiteaccess on the
            // master, it becomes a popup link to asset.aspx; otherwise it is shown as icon, domain
            // and name text, in the form Domain\AssetName.
            if (asset.Rows.Count > 0) { 
            @__w.Write("\r\n                                        <tr>\r\n                                            <td><strong>");
            @__w.Write(LS.Tr.Do("Created from"));
            @__w.Write(": </strong></td>\r\n                                            <td>\r\n                                            ");
            if (((helpdesk_helpdesk)Master).websiteaccess) { 
            @__w.Write("\r\n                                                <a style=\"white-space: normal;\" class=\"popup\" rel=\"");
            @__w.Write(System.Web.HttpUtility.HtmlEncode(asset.Rows[0]["AssetID"]));
            @__w.Write("\" href=\"");
            @__w.Write(LS.General.PathPrefix());
            @__w.Write("asset.aspx?assetid=");
            @__w.Write(System.Web.HttpUtility.HtmlEncode(asset.Rows[0]["AssetID"]));
            @__w.Write("\"><img alt=\"\" src=\"");
            @__w.Write(LS.General.PathPrefix());
            @__w.Write("images/");
            @__w.Write(System.Web.HttpUtility.HtmlEncode(asset.Rows[0]["AssetTypeIcon16"]));
            @__w.Write("\" align=\"absbottom\" width=\"16\" height=\"16\"/>&nbsp;");
            @__w.Write(System.Web.HttpUtility.HtmlEncode(asset.Rows[0]["Domain"]));
            @__w.Write("\\");
            @__w.Write(System.Web.HttpUtility.HtmlEncode(asset.Rows[0]["AssetName"]));
            @__w.Write("</a>\r\n                                            ");
            } else { 
            @__w.Write("\r\n                                                <img alt=\"\" src=\"");
            @__w.Write(LS.General.PathPrefix());
            @__w.Write("images/");
            @__w.Write(System.Web.HttpUtility.HtmlEncode(asset.Rows[0]["AssetTypeIcon16"]));
            @__w.Write("\" align=\"absbottom\" width=\"16\" height=\"16\"/>&nbsp;");
            @__w.Write(System.Web.HttpUtility.HtmlEncode(asset.Rows[0]["Domain"]));
            @__w.Write("\\");
            @__w.Write(System.Web.HttpUtility.HtmlEncode(asset.Rows[0]["AssetName"]));
            @__w.Write("\r\n                                            ");
            } 
            @__w.Write("\r\n                                            </td>\r\n                                            ");
            // The assets list is searched linearly for the source asset's id, comparing against
            // index 0 of each entry. The "Add to assets list" button appears only when no entry
            // matches, so an asset already on the list is not offered twice.
            bool inarray = false;
            foreach (string[] assetdet in assets) {
                if (asset.Rows[0]["AssetID"].ToString() == assetdet[0]) {
                    inarray = true;
                    break;
                }
            }
            if (!inarray) {
            @__w.Write("<td><a href=\"#\" id=\"addtoassets\" class=\"btn\" rel=\"");
            @__w.Write(asset.Rows[0]["AssetID"]);
            @__w.Write("\">");
            @__w.Write(LS.Tr.Do("Add to assets list"));
            @__w.Write("</a></td>");
            }
            @__w.Write("\r\n                                        </tr>\r\n                                    ");
            } 
            // Extra data and the email account rows are written for any ticket that has those
            // values, separately from the users table check above.
            if (ticketdetails.Rows[0]["extradata"].ToString() != "") { 
            @__w.Write("\r\n                                    <tr>\r\n                                        <td><strong>");
            @__w.Write(LS.Tr.Do("Extra data"));
            @__w.Write(":</strong></td>\r\n                                        <td>");
            @__w.Write(System.Web.HttpUtility.HtmlEncode(ticketdetails.Rows[0]["extradata"]));
            @__w.Write("</td>\r\n                                    </tr>\r\n                                    ");
            } 
            // For the email account, an alias address is preferred; the account's own address is
            // used only when no alias is set, and neither is shown when both are empty.
            if (ticketdetails.Rows[0]["emailaccount"].ToString() != "") { 
            @__w.Write("\r\n                                    <tr>\r\n                                        <td><strong>");
            @__w.Write(LS.Tr.Do("Email account"));
            @__w.Write(":</strong></td>\r\n                                        <td>\r\n                                            ");
            @__w.Write(System.Web.HttpUtility.HtmlEncode(ticketdetails.Rows[0]["emailaccount"]));
            @__w.Write("\r\n                                            ");
            if (ticketdetails.Rows[0]["aliasemail"].ToString() != "") { 
            @__w.Write("\r\n                                                &lt;");
            @__w.Write(System.Web.HttpUtility.HtmlEncode(ticketdetails.Rows[0]["aliasemail"]));
            @__w.Write("&gt;\r\n                                            ");
            } else if (ticketdetails.Rows[0]["emailaddress"].ToString() != "") { 
            @__w.Write("\r\n                                                &lt;");
            @__w.Write(System.Web.HttpUtility.HtmlEncode(ticketdetails.Rows[0]["emailaddress"]));
            @__w.Write("&gt;  \r\n                                            ");
            } 
            @__w.Write("\r\n                                        </td>\r\n                                    </tr> \r\n                                    ");
            } 
            // The assets panel starts hidden. When the list is empty it shows the noassets
            // message, and the table is hidden, so exactly one of the two is visible.
            @__w.Write("\r\n                                </table>\r\n                            </div>\r\n\r\n                            <div id=\"assetdetails\" style=\"float: left; display:none;\">\r\n                                <div id=\"noassets\" ");
            if(assets.Count != 0){
            @__w.Write("style=\"display: none;\"");
            }
            @__w.Write(">");
            @__w.Write(LS.Tr.Do("No assets added"));
            @__w.Write(".</div>\r\n                                <table  cellpadding=\"1\" cellspacing=\"1\"  border=\"0\" style=\"float: left;margin-left: 25px;");
            if(assets.Count == 0){
            @__w.Write("display: none;");
            }
            @__w.Write("\">\r\n                                    <tbody>\r\n                                        <tr>\r\n                                            <td>&nbsp;</td>\r\n                                            <td align=\"left\" valign=\"top\" ></td>\r\n                                            <td align=\"left\" valign=\"top\" ></td>\r\n                                            <td></td>\r\n                                        </tr>   \r\n                                        ");
            // Each assets entry is a string array: index 0 is the asset id, index 1 the displayed
            // name and index 3 the icon file name. Entries must therefore hold at least four
            // elements.
            foreach (string[] assetdetails in assets) { 
            @__w.Write("\r\n                                            <tr>\r\n                                                <td></td>\r\n                                                <td align=\"left\" valign=\"top\" class=\"stippel\"><img src=\"");
            @__w.Write(LS.General.PathPrefix());
            @__w.Write("images/");
            @__w.Write(System.Web.HttpUtility.HtmlEncode(assetdetails[3]));
            @__w.Write("\" width=\"10\" height=\"10\" hspace=\"3\" vspace=\"2\" /></td>\r\n                                                <td align=\"left\" valign=\"top\" class=\"stippel\">\r\n                                                    ");
            // CanBrowseAD viewers get the asset name as a popup link to Asset.aspx; others get
            // plain text.
            if (LS.User.Current().IsInRole(Permission.CanBrowseAD)) { 
            @__w.Write(" \r\n                                                        <a class=\"popup\" rel=\"");
            @__w.Write(System.Web.HttpUtility.HtmlEncode(assetdetails[0]));
            @__w.Write("\" href=\"");
            @__w.Write(LS.General.PathPrefix());
            @__w.Write("Asset.aspx?AssetID=");
            @__w.Write(System.Web.HttpUtility.HtmlEncode(assetdetails[0]));
            @__w.Write("\">");
            @__w.Write(System.Web.HttpUtility.HtmlEncode(assetdetails[1]));
            @__w.Write("</a>\r\n                                                    ");
            } else { 
            @__w.Write(System.Web.HttpUtility.HtmlEncode(assetdetails[1]));
            @__w.Write("\r\n                                                    ");
            } 
            @__w.Write("\r\n                                                    <br />\r\n                                                </td>\r\n                                                <td><a href=\"");
            @__w.Write(LS.General.PathPrefix());
            // The delete link passes the master's tabid as tid together with the asset id to
            // HelpdeskActions.aspx with action delasset.
            @__w.Write("helpdesk/HelpdeskActions.aspx?Action=delasset&tid=");
            @__w.Write(System.Web.HttpUtility.HtmlEncode(((helpdesk_helpdesk)Master).tabid));
            @__w.Write("&assetid=");
            @__w.Write(System.Web.HttpUtility.HtmlEncode(assetdetails[0]));
            @__w.Write("\" class=\"delete\"><img alt=\"\" src=\"");
            @__w.Write(LS.General.PathPrefix());
            @__w.Write("images/delete.png\" width=\"10\" height=\"10\"></a></td>\r\n                                            </tr>   \r\n                                        ");
            } 
            // The history panel is written as an empty table body; its rows are not produced in
            // this file.
            @__w.Write("\r\n                                    </tbody>\r\n                                </table>\r\n                            </div> \r\n\r\n                            <div id=\"tickethistory\" style=\"display: none;\">\r\n                                <table>\r\n                                    <tbody></tbody>\r\n                                </table>\r\n                            </div>\r\n\r\n                            <div id=\"subscribedinfo\" style=\"display: none;\">\r\n                                <table style=\"margin-left: 15px;\" cellspacing=\"0\">\r\n                                    <thead>\r\n                                        <tr>\r\n                                            <th>");
            @__w.Write(LS.Tr.Do("Agent"));
            @__w.Write("</th>\r\n                                            <th>");
            @__w.Write(LS.Tr.Do("Secondary agent"));
            @__w.Write("</th>\r\n                                            <th>");
            @__w.Write(LS.Tr.Do("Internal notes only"));
            @__w.Write("</th>\r\n                                            <th>");
            @__w.Write(LS.Tr.Do("Watch only"));
            @__w.Write("</th>\r\n                                            <th>");
            @__w.Write(LS.Tr.Do("Remove"));
            @__w.Write("</th>\r\n                                            <th>&nbsp;</th>\r\n                                        </tr>\r\n                                        <tr><th>&nbsp;</th><th>&nbsp;</th><th>&nbsp;</th><th>&nbsp;</th><th>&nbsp;</th><th>&nbsp;</th></tr>\r\n                                    </thead>\r\n                                    <tbody>\r\n                                        ");
            // Each subscriber row carries its subscriber id and user id as data attributes. Its
            // name is a popup link for CanBrowseAD viewers unless the account is Unauthenticated
            // in domain "..", and plain bold text otherwise.
            foreach (DataRow row in subscribed.Rows) { 
            @__w.Write("\r\n                                            <tr data-sid=\"");
            @__w.Write(row["subscriberid"]);
            @__w.Write("\" data-uid=\"");
            @__w.Write(System.Web.HttpUtility.HtmlEncode(row["userid"]));
            @__w.Write("\">\r\n                                                <td>\r\n                                                    ");
            if (LS.User.Current().IsInRole(Permission.CanBrowseAD)) {
                if (row["username"].ToString() != "Unauthenticated" || row["userdomain"].ToString() != "..") { 
            @__w.Write("\r\n                                                        <a class=\"popup clientname\" rel=\"u||");
            @__w.Write(System.Web.HttpUtility.HtmlEncode(row["userdomain"]));
            @__w.Write("||");
            @__w.Write(System.Web.HttpUtility.HtmlEncode(row["username"]));
            @__w.Write("\" style=\"color: #0084B4;\" href=\"");
            @__w.Write(LS.General.PathPrefix());
            @__w.Write("user.aspx?username=");
            @__w.Write(System.Web.HttpUtility.UrlEncode(row["username"].ToString()));
            @__w.Write("&amp;userdomain=");
            @__w.Write(System.Web.HttpUtility.HtmlEncode(row["userdomain"]));
            @__w.Write("\">");
            @__w.Write(System.Web.HttpUtility.HtmlEncode(row["name"]));
            @__w.Write("</a>\r\n                                                    ");
                } else {
            @__w.Write("\r\n                                                        <span style=\"float: left; font-weight: bold;\">");
            @__w.Write(System.Web.HttpUtility.HtmlEncode(row["name"]));
            @__w.Write("</span>\r\n                                                    ");
                }
            } else {
            @__w.Write("\r\n                                                        <span style=\"float: left; font-weight: bold;\">");
            @__w.Write(System.Web.HttpUtility.HtmlEncode(row["name"]));
            @__w.Write("</span>\r\n                                                    ");
            } 
            @__w.Write("\r\n                                                </td>\r\n                                                <td style=\"text-align: center; ");
            // Of the three type cells, the one matching the row's type (1, 2 or 3) is shown at
            // full opacity and the other two at 25 percent. For example, a subscriber of type 2
            // has only the note icon highlighted.
            @__w.Write((row["type"].ToString() != "1") ? "opacity: 0.25; filter: alpha(opacity=25);" : "");
            @__w.Write("\" data-type=\"1\" class=\"subscriptionitem\"><img alt=\"\" src=\"");
            @__w.Write(LS.General.PathPrefix());
            @__w.Write("images/agent.png\" width=\"16\" height=\"16\"/></td>\r\n                                                <td style=\"text-align: center; ");
            @__w.Write((row["type"].ToString() != "2") ? "opacity: 0.25; filter: alpha(opacity=25);" : "");
            @__w.Write("\" data-type=\"2\" class=\"subscriptionitem\"><img alt=\"\" src=\"");
            @__w.Write(LS.General.PathPrefix());
            @__w.Write("images/note.gif\" width=\"16\" height=\"16\"/></td>\r\n                                                <td style=\"text-align: center; ");
            @__w.Write((row["type"].ToString() != "3") ? "opacity: 0.25; filter: alpha(opacity=25);" : "");
            @__w.Write("\" data-type=\"3\" class=\"subscriptionitem\"><img alt=\"\" src=\"");
            @__w.Write(LS.General.PathPrefix());
            @__w.Write("images/eye.png\" width=\"16\" height=\"16\"/></td>\r\n                                                ");
            // The remove column, with data-type 0, is written only for users holding AddSubscriber
            // and AlterTicket, the same pair that the head CSS uses for the pointer cursor.
            if (LS.User.Current().IsInRole(Permission.AddSubscriber) && LS.User.Current().IsInRole(Permission.AlterTicket)) { 
            @__w.Write("<td style=\"text-align: center;\" data-type=\"0\" class=\"subscriptionitem\"><img alt=\"\" src=\"");
            @__w.Write(LS.General.PathPrefix());
            @__w.Write("images/delete.png\" width=\"10\" height=\"10\"/></td>");
            }
            @__w.Write("\r\n                                            </tr>\r\n                                        ");
            } 
            @__w.Write("\r\n                                    </tbody>\r\n                                </table>\r\n                            </div>\r\n                        ");
            } 
            @__w.Write("\r\n                    </div>\r\n                </div>\r\n                </td>\r\n            </tr>\r\n        </table>\r\n</div>\r\n\r\n<div id=\"noteswrap\">\r\n    <div id=\"notes\">\r\n        <div id=\"notesbanner\">\r\n            <span>");
            @__w.Write(LS.Strings.UCaseFirst(LS.Tr.Do("Notes")));
            @__w.Write("</span>\r\n            ");
            // The "Hide system notes" checkbox is written for agents and hidden when systemnotes
            // is false.
            if (LS.User.Current().IsAgent()) {
            @__w.Write("   \r\n                <table ");
            if(!systemnotes){
            @__w.Write("style=\"display: none;\"");
            }
            @__w.Write(">\r\n                    <tr>\r\n                        <td><input id=\"hidesystemnotes\" type=\"checkbox\"/></td>\r\n                        <td><label for=\"hidesystemnotes\">");
            @__w.Write(LS.Tr.Do("Hide system notes"));
            @__w.Write("</label></td>\r\n                    </tr>\r\n                </table>\r\n            ");
            }
            @__w.Write("\r\n            \r\n        </div>\r\n        <div id=\"notestopdiv\">\r\n            <ul style=\"display: none;\">\r\n                ");
            // Top pager: one link per page while (a - 1) * maxnotesperpage is below the note
            // count. With 23 notes and 10 per page, a runs 1, 2, 3 and stops at 4 because 30 is
            // not below 23. Descending users see page 1 marked selected, ascending users the last
            // page, matching window.notespage in the head script.
            for (int a = 1; ((a - 1) * maxnotesperpage) < notes.Rows.Count; a++) { 
            @__w.Write("\r\n                    <li style=\"float: left; margin-left: 5px; margin-right: 5px;\">\r\n                        ");
            double noteCount = Math.Ceiling(((double)notes.Rows.Count / maxnotesperpage));
            @__w.Write("\r\n                        <a href=\"#\" class=\"");
            @__w.Write((!LS.User.Current().SortAscending && a == 1) || (LS.User.Current().SortAscending && a == noteCount) ? "selectedPage" : "unSelectedPage");
            @__w.Write("\" >");
            @__w.Write(a);
            @__w.Write("</a>\r\n                    </li>\r\n                ");
            }
            @__w.Write("\r\n            </ul>\r\n        </div>\r\n        <div id=\"notesloadingdiv\" style=\"width: 100%;\">\r\n            ");
            // Notes are written on the server only when they all fit on one page. Larger sets get
            // just the loading image from the else branch below.
            if(notes.Rows.Count <= maxnotesperpage){
                int ctr = 0;
                // Because && binds tighter than ||, mayview is true either for an agent when
                // subtype is 2 or 3, or whenever TicketController.HasEditRights allows this ticket
                // id. A non-agent can therefore still qualify through HasEditRights.
                bool mayview = (subtype == 2 || subtype == 3) && LS.User.Current().IsAgent() || LS.Controllers.Helpdesk.TicketController.HasEditRights((int)ticketdetails.Rows[0]["ticketid"]);
                foreach (DataRow note in notes.Rows) {
                ctr++;
                // Type-2 notes use the internalnote and systemnote classes. They are skipped
                // unless mayview holds or the current user wrote the note.
                if ((int)note["notetype"] == 2) {
                    if (!mayview && note["userid"].ToString() != LS.User.Current().UserId.ToString()){
                        continue;
                    }
            @__w.Write("\r\n                            <div id=\"notenr");
            @__w.Write(note["noteid"]);
            @__w.Write("\" data-nid=\"");
            @__w.Write(note["noteid"]);
            @__w.Write("\" class=\'noteblock\' ");
            // For agents, a note whose status is "2" also gets the unsentnote class written into
            // the tag. The same status later triggers the resend button.
            if (LS.User.Current().IsAgent() && note["status"].ToString() == "2") {
            @__w.Write("class=\"unsentnote\"");
            }
            @__w.Write(">\r\n                                <table>\r\n                                    <tbody>\r\n                                        <tr>\r\n                                            <td width=\"45\" valign=\"top\" style=\"position: relative;\">\r\n                                                ");
            if (note["username"].ToString() != "" && note["userdomain"].ToString() != "") { 
            @__w.Write("\r\n                                                    <img src=\"");
            @__w.Write(LS.General.PathPrefix());
            @__w.Write("thumbnail.aspx?user=");
            @__w.Write(System.Web.HttpUtility.UrlEncode(note["username"].ToString()));
            @__w.Write("&domain=");
            @__w.Write(System.Web.HttpUtility.HtmlEncode(note["userdomain"]));
            @__w.Write("&size=32&name=");
            @__w.Write(System.Web.HttpUtility.UrlEncode(note["name"].ToString()));
            @__w.Write(LS.WS.HelpdeskActions.GetUserImageVersion(note["userid"].ToString(), note["userdomain"].ToString(), note["username"].ToString()));
            @__w.Write("\" alt=\"\" width=\"32\" height=\"32\" style=\"float: left\" class=\"avatar\"/>\r\n                                                ");
            } else { 
            @__w.Write("\r\n                                                    <img src=\"");
            @__w.Write(LS.General.PathPrefix());
            @__w.Write("thumbnail.aspx?user=");
            @__w.Write(System.Web.HttpUtility.UrlEncode(note["name"].ToString()));
            @__w.Write("&size=32&uid=");
            @__w.Write(System.Web.HttpUtility.HtmlEncode(note["userid"]));
            @__w.Write("&name=");
            @__w.Write(System.Web.HttpUtility.UrlEncode(note["name"].ToString()));
            @__w.Write(LS.WS.HelpdeskActions.GetUserImageVersion(note["userid"].ToString(), note["userdomain"].ToString(), note["username"].ToString()));
            @__w.Write("\" alt=\"\" width=\"32\" height=\"32\" style=\"float: left\" class=\"avatar\"/>\r\n                                                ");
            } 
            @__w.Write("\r\n                                                <div class=\"notearrow ");
            // A note with userid -1 gets the system arrow and note classes; every other author
            // gets the internal ones.
            @__w.Write((note["userid"].ToString() == "-1") ? " notearrowsystem" : " notearrowinternal");
            @__w.Write("\"></div>\r\n                                                <div class=\"notearrow2 ");
            @__w.Write((note["userid"].ToString() == "-1") ? " notearrow2system" : " notearrow2internal");
            @__w.Write("\"></div>\r\n                                                ");
            // note["files"] holds a whole DataTable per note. The paperclip icon is written when
            // that table has any rows.
            if (((System.Data.DataTable)note["files"]).Rows.Count > 0) { 
            @__w.Write("<img class=\"paperclip\" alt=\"\" src=\"");
            @__w.Write(LS.General.PathPrefix());
            @__w.Write("images/paper_clip_attachment.png\" width=\"25\" height=\"25\"/>");
            }
            @__w.Write("\r\n                                                <img class=\"ticketispersonal\" alt=\"\" src=\"");
            @__w.Write(LS.General.PathPrefix());
            @__w.Write("images/imessage-32.png\" width=\"32\" height=\"32\" ");
            if(!(bool)ticketdetails.Rows[0]["ispersonal"]){
            @__w.Write("style=\"display: none;\"");
            }
            @__w.Write(" title=\"");
            @__w.Write(LS.Tr.Do("Ticket is personal"));
            @__w.Write("\"/>\r\n                                            </td>\r\n                                            <td valign=\"top\" class=\"note");
            // The note cell's class follows the same userid -1 test as the arrows: systemnote or
            // internalnote.
            @__w.Write(note["userid"].ToString() == "-1" ? " systemnote" : " internalnote");
            @__w.Write("\">\r\n                                                <div class=\"noteheader\">\r\n                                                    <span style=\"float: left; padding-left: 5px; word-break: break-all; word-wrap: normal; overflow: hidden; white-space: nowrap;\">\r\n                                                        ");
            // CanBrowseAD viewers get an AD link when the author's user name and domain are set
            // and not the Unauthenticated/.. pair, and otherwise a helpdesk-user link by uid.
            // Other viewers get a bold span with the popup class.
            if (LS.User.Current().IsInRole(Permission.CanBrowseAD)) { 
                if (note["username"].ToString() != "" && note["userdomain"].ToString() != "" && (note["username"].ToString() != "Unauthenticated" || note["userdomain"].ToString() != "..")) { 
            @__w.Write("\r\n                                                                <a style=\"font-weight: bold;\" href=\"");
            @__w.Write(LS.General.PathPrefix());
            @__w.Write("user.aspx?username=");
            @__w.Write(System.Web.HttpUtility.HtmlEncode(note["username"].ToString()));
            @__w.Write("&userdomain=");
            @__w.Write(System.Web.HttpUtility.HtmlEncode(note["userdomain"].ToString()));
            @__w.Write("\" class=\"popup\" rel=\"u||");
            @__w.Write(System.Web.HttpUtility.HtmlEncode(note["userdomain"].ToString()));
            @__w.Write("||");
            @__w.Write(System.Web.HttpUtility.HtmlEncode(note["username"].ToString()));
            @__w.Write("\">");
            @__w.Write(System.Web.HttpUtility.HtmlEncode(note["name"]));
            @__w.Write("</a>\r\n                                                            ");
                } else { 
            @__w.Write("\r\n                                                                <a href=\"");
            @__w.Write(LS.General.PathPrefix());
            @__w.Write("hduser.aspx?uid=");
            @__w.Write(System.Web.HttpUtility.HtmlEncode(note["userid"]));
            @__w.Write("\" class=\"popup clientname\" href=\"#\" rel=\"hdu||");
            @__w.Write(System.Web.HttpUtility.HtmlEncode(note["userid"]));
            @__w.Write("\"  style=\"font-weight: bold;\">");
            @__w.Write(System.Web.HttpUtility.HtmlEncode(note["name"]));
            @__w.Write("</a>\r\n                                                            ");
                } 
            } else { 
            @__w.Write("\r\n                                                            <span class=\"popup\" href=\"#\" rel=\"hdu||");
            @__w.Write(System.Web.HttpUtility.HtmlEncode(note["userid"]));
            @__w.Write("\" style=\"font-weight: bold; cursor: pointer; white-space: nowrap;\">");
            @__w.Write(System.Web.HttpUtility.HtmlEncode(note["name"]));
            @__w.Write("</span>\r\n                                                        ");
            }
            @__w.Write("\r\n                                                    </span>\r\n                                                    ");
            // The set-time-worked link appears for agents when subtype is below 3. It is hidden,
            // not omitted, when the ticket's timeworked flag is false.
            if (LS.User.Current().IsAgent() && subtype < 3) { 
            @__w.Write("\r\n                                                        <a href=\"#\" class=\"settimeworked\" data-nid=\"");
            @__w.Write(note["noteid"]);
            @__w.Write("\" style=\"");
            if (!(bool)ticketdetails.Rows[0]["timeworked"]) {
            @__w.Write("display: none;");
            }
            @__w.Write("\" title=\"");
            @__w.Write(LS.Tr.Do("Set time worked on"));
            @__w.Write("\"><img alt=\"\" src=\"");
            @__w.Write(LS.General.PathPrefix());
            @__w.Write("images/hammer.png\"/></a>\r\n                                                    ");
            }
            if (agent || note["userid"].ToString() == LS.User.Current().UserId.ToString()) {
                // For type-2 notes, the edit-history link needs the note's edited flag true, a
                // subtype below 3, and the viewer being an agent or the author. bool.Parse
                // requires edited to be True/False text.
                if(bool.Parse(note["edited"].ToString()) && subtype < 3) { 
            @__w.Write("<span  style=\"float: right; margin-right: 5px; margin-left: 5px; margin-top: 5px;\"><a href=\"#\" class=\"editnotehistory\" data-id=\"");
            @__w.Write(note["noteid"]);
            @__w.Write("\" title=\"");
            @__w.Write(LS.Tr.Do("Note editing history"));
            @__w.Write("\"><img alt=\"\" src=\"");
            @__w.Write(LS.General.PathPrefix());
            @__w.Write("images/user_edit_info.gif\" width=\"16\" height=\"16\"/></a></span>");
                }
            }
            // The edit link appears for an agent editing a note with no agent id under
            // EditNotesFromNullUser, for an agent editing another agent's note under
            // EditNotesFromOtherAgents, or for an agent's own note or the author's own note. The
            // subtype below 3 test is applied inside.
            if (agent && note["agentid"].ToString() == "" && LS.User.Current().IsInRole(Permission.EditNotesFromNullUser) ||
                (agent && note["agentid"].ToString() != "" && LS.User.Current().IsInRole(Permission.EditNotesFromOtherAgents)) ||
                (agent && note["agentid"].ToString() == LS.User.Current().AgentId.ToString() ||
                note["userid"].ToString() == LS.User.Current().UserId.ToString())) {
                if (subtype < 3) { 
            @__w.Write("\r\n                                                        <span  style=\"float: right; margin-right: 5px;  margin-top: 5px; margin-left: 5px;\"><a href=\"#\" class=\"editnote\" title=\"");
            @__w.Write(LS.Tr.Do("Edit note"));
            @__w.Write("\" data-id=\"");
            @__w.Write(note["noteid"]);
            @__w.Write("\"><img alt=\"\" src=\"");
            @__w.Write(LS.General.PathPrefix());
            @__w.Write("images/user_edit.gif\" width=\"16\" height=\"16\"/></a></span>\r\n                                                    ");
                } 
            }
            @__w.Write("\r\n                                                    <span  style=\"float: right; margin-right: 5px; margin-left: 5px;\">");
            // If the note date cannot be cast or formatted, the exception is swallowed and the
            // date span stays empty instead of breaking the page.
            try {
            @__w.Write(System.Web.HttpUtility.HtmlEncode(((DateTime)note["date"]).ToString(LS.User.Current().DateFormat + " HH:mm")));
            } catch{} 
            @__w.Write("</span>\r\n                                                </div>\r\n                                                ");
            // The per-note time-worked box is written for agents only. It is hidden when the
            // ticket's timeworked flag is false or the note has no timeworked value.
            if (LS.User.Current().IsAgent()) { 
            @__w.Write("\r\n                                                    <div class=\"notetimeworked\" data-nid=\"");
            @__w.Write(note["noteid"]);
            @__w.Write("\" style=\"float: right; margin-right: 10px; margin-top: 10px; ");
            if (!(bool)ticketdetails.Rows[0]["timeworked"] || note["timeworked"].ToString() == "") {
            @__w.Write("display: none;");
            }
            @__w.Write("\">\r\n                                                        ");
            if (note["timeworked"].ToString() != "") {
                // timeworked holds minutes and is split into days, hours and minutes. For example,
                // 1565 minutes gives days = floor(1565 / 1440) = 1, hrs = floor(1565 / 60) - 24 =
                // 2 and mins = 1565 - 120 - 1440 = 5, shown as 1 days 2 hours 5 minutes; zero
                // parts are left out.
                int mins = int.Parse(note["timeworked"].ToString());
                int days = (int)Math.Floor((double)mins / 24 / 60);
                int hrs = (int)(Math.Floor((double)mins / 60) - (days * 24));
                mins = (int)(mins - (hrs * 60) - (days * 60 * 24)); 
            @__w.Write("\r\n                                                            <b>&nbsp;");
            @__w.Write(LS.Tr.Do("Worked on"));
            @__w.Write(":&nbsp;</b>\r\n                                                            <span>\r\n                                                                ");
            if (days != 0) { 
            @__w.Write(days);
            @__w.Write("&nbsp;");
            @__w.Write(LS.Tr.Do("days"));
            @__w.Write("&nbsp;");
            } 
            if (hrs != 0) { 
            @__w.Write(hrs);
            @__w.Write("&nbsp;");
            @__w.Write(LS.Tr.Do("hours"));
            @__w.Write("&nbsp;");
            } if (mins != 0) { 
            @__w.Write(mins);
            @__w.Write("&nbsp;");
            @__w.Write(LS.Tr.Do("minutes"));
            @__w.Write("&nbsp;");
            } 
            @__w.Write("\r\n                                                            </span>\r\n                                                            <span style=\"color: #888;\">(");
            @__w.Write(System.Web.HttpUtility.HtmlEncode(note["timeworkedname"]));
            @__w.Write("&nbsp;-&nbsp;");
            // The time-worked line ends with who recorded it and when, using the user's full
            // DateTimeFormat. The (DateTime) cast requires timeworkeddate to be set whenever
            // timeworked is.
            @__w.Write(((DateTime)note["timeworkeddate"]).ToString(LS.User.Current().DateTimeFormat));
            @__w.Write(")</span>\r\n                                                        ");
            } 
            @__w.Write("\r\n                                                    </div>\r\n                                                ");
            } 
            // Agents see a "Try resending note" button on notes with status "2". The button
            // carries the note id for client script.
            if (LS.User.Current().IsAgent() && note["status"].ToString() == "2") { 
            @__w.Write("\r\n                                                    <a style=\"float: right; margin-right: 15px;\" href=\"#\" class=\"tryresendingnote btn\" data-nid=\"");
            @__w.Write(note["noteid"]);
            @__w.Write("\">");
            @__w.Write(LS.Tr.Do("Try resending note"));
            @__w.Write("</a>   \r\n                                                ");
            } 
            @__w.Write("\r\n                                                <div class=\"notetext\" data-noteid=\"");
            @__w.Write(note["noteid"]);
            @__w.Write("\">");
            // The note body is the calendar value, the note text and the appendage, concatenated
            // and written as stored.
            @__w.Write(note["calendar"]);
            @__w.Write(note["note"].ToString());
            @__w.Write(note["appendage"].ToString());
            @__w.Write("</div>\r\n                                                ");
            if (((System.Data.DataTable)note["files"]).Rows.Count > 0) { 
            @__w.Write("<hr class=\"notedatasplitter\"/>");
            }
            @__w.Write("\r\n                                                <div class=\"notefiles\">\r\n                                                    ");
            // Each row of the note's files table becomes an attachment link. It uses the same
            // download URL, lightbox rule, shortened name and delete permission as the ticket
            // files.
            foreach (DataRow file in ((System.Data.DataTable)note["files"]).Rows) { 
            @__w.Write("\r\n                                                        <div class=\"attach\">\r\n                                                            <a data-fid=\"");
            @__w.Write(file["fileid"]);
            @__w.Write("\" href=\"");
            @__w.Write(LS.General.PathPrefix());
            @__w.Write("helpdesk/HelpdeskActions.aspx?action=getattachement&fileuid=");
            @__w.Write(System.Web.HttpUtility.HtmlEncode(file["uid"]));
            @__w.Write("&nid=");
            @__w.Write(note["noteid"]);
            @__w.Write("\" ");
            if (LS.General.GetIcon(file["filename"].ToString()) == "picture.png") {
            @__w.Write("rel=\"lightbox\"");
            }
            @__w.Write(">\r\n                                                            <img align=\"absbottom\" src=\"");
            @__w.Write(LS.General.PathPrefix());
            @__w.Write("images/");
            @__w.Write(System.Web.HttpUtility.HtmlEncode(LS.General.GetIcon(file["filename"].ToString())));
            @__w.Write("\" alt=\"\" width=\"16\" height=\"16\" />\r\n                                                           ");
            @__w.Write(System.Web.HttpUtility.HtmlEncode(LS.Strings.Shorten(file["filename"].ToString(), 50, 4)));
            @__w.Write("</a>\r\n                                                           ");
            if (LS.User.Current().IsInRole(Permission.CanDeleteAttachmentsFromNotes)) { 
            @__w.Write("\r\n                                                                <a class=\"delAttachment\" href=\"#\" data-id=\"");
            @__w.Write(System.Web.HttpUtility.HtmlEncode(file["attachmentid"]));
            @__w.Write("\"  data-fileid=\"");
            @__w.Write(System.Web.HttpUtility.HtmlEncode(file["fileid"]));
            @__w.Write("\">\r\n                                                                    <img align=\"absbottom\" src=\"");
            @__w.Write(LS.General.PathPrefix());
            @__w.Write("images/delete16.png\" alt=\"\" width=\"14\" height=\"14\" />\r\n                                                                </a>\r\n                                                            ");
            } 
            @__w.Write("\r\n                                                        </div>\r\n                                                    ");
            } 
            @__w.Write("\r\n                                                </div>\r\n                                          </td>\r\n                                      </tr>\r\n                                    </tbody>\r\n                                </table>\r\n                            </div>\r\n                        ");
                }else if ((int)note["notetype"] == 1) {
            // Type-1 notes use the publicnote class, or outsidenote when dtype is "-2". Notes
            // whose notetype is neither 1 nor 2 produce no output at all.
            @__w.Write("\r\n            \r\n                        <div id=\"notenr");
            @__w.Write(note["noteid"]);
            @__w.Write("\" data-nid=\"");
            @__w.Write(note["noteid"]);
            @__w.Write("\" class=\'noteblock\' ");
            if (LS.User.Current().IsAgent() && note["status"].ToString() == "2") {
            @__w.Write("class=\"unsentnote\"");
            }
            @__w.Write(">\r\n                            <table>\r\n                                <tbody>\r\n                                    <tr>\r\n                                        <td width=\"45\" valign=\"top\" style=\"position: relative;\">\r\n                                            ");
            if (note["username"].ToString() != "" && note["userdomain"].ToString() != "") {
            @__w.Write("\r\n                                                <img src=\"");
            @__w.Write(LS.General.PathPrefix());
            @__w.Write("thumbnail.aspx?user=");
            @__w.Write(System.Web.HttpUtility.UrlEncode(note["username"].ToString()));
            @__w.Write("&domain=");
            @__w.Write(System.Web.HttpUtility.UrlEncode(note["userdomain"].ToString()));
            @__w.Write("&size=32&name=");
            @__w.Write(System.Web.HttpUtility.UrlEncode(note["name"].ToString()));
            @__w.Write(LS.WS.HelpdeskActions.GetUserImageVersion(note["userid"].ToString(), note["userdomain"].ToString(), note["username"].ToString()));
            @__w.Write("\" alt=\"\" width=\"32\" height=\"32\" style=\"float: left;\" class=\"avatar\"/>\r\n                                            ");
            } else { 
            @__w.Write("\r\n                                                <img src=\"");
            @__w.Write(LS.General.PathPrefix());
            @__w.Write("thumbnail.aspx?user=");
            @__w.Write(System.Web.HttpUtility.UrlEncode(note["name"].ToString()));
            @__w.Write("&size=32&uid=");
            @__w.Write(System.Web.HttpUtility.HtmlEncode(note["userid"]));
            @__w.Write("&name=");
            @__w.Write(System.Web.HttpUtility.UrlEncode(note["name"].ToString()));
            @__w.Write(LS.WS.HelpdeskActions.GetUserImageVersion(note["userid"].ToString(), note["userdomain"].ToString(), note["username"].ToString()));
            @__w.Write("\" alt=\"\" width=\"32\" height=\"32\" style=\"float: left;\" class=\"avatar\"/>\r\n                                            ");
            } 
            @__w.Write("\r\n                                            <div class=\"notearrow");
            // A dtype of "-2" adds the outside variants to both arrow elements, matching the
            // outsidenote class of the note cell below.
            if(note["dtype"].ToString() == "-2"){
            @__w.Write(" notearrowoutside");
            }
            @__w.Write("\"></div>\r\n                                            <div class=\"notearrow2");
            if(note["dtype"].ToString() == "-2"){
            @__w.Write(" notearrow2outside");
            }
            @__w.Write("\"></div>\r\n                                            ");
            if (((DataTable)note["files"]).Rows.Count > 0) { 
            @__w.Write("<img class=\"paperclip\" alt=\"\" src=\"");
            @__w.Write(LS.General.PathPrefix());
            @__w.Write("images/paper_clip_attachment.png\" width=\"25\" height=\"25\"/>");
            }
            @__w.Write("\r\n                                            <img class=\"ticketispersonal\" alt=\"\" src=\"");
            @__w.Write(LS.General.PathPrefix());
            @__w.Write("images/imessage-32.png\" width=\"32\" height=\"32\" ");
            if(!(bool)ticketdetails.Rows[0]["ispersonal"]){
            @__w.Write("style=\"display: none;\"");
            }
            @__w.Write(" title=\"");
            @__w.Write(LS.Tr.Do("Ticket is personal"));
            @__w.Write("\"/>\r\n                                        </td>\r\n                                        <td valign=\"top\" class=\"");
            @__w.Write(note["dtype"].ToString() == "-2" ? "outsidenote" : "publicnote");
            @__w.Write("\">\r\n                                            <div class=\"noteheader\">\r\n                                                ");
            // Public-note author links follow the same rules as internal ones. Here the AD user
            // name and domain are URL-encoded in the href and HTML-encoded in rel.
            if (LS.User.Current().IsInRole(Permission.CanBrowseAD)) { 
                if (note["username"].ToString() != "" && note["userdomain"].ToString() != "" && (note["username"].ToString() != "Unauthenticated" || note["userdomain"].ToString() != "..")) { 
            @__w.Write("\r\n                                                            <a style=\"font-weight: bold; color: #000000;\" href=\"");
            @__w.Write(LS.General.PathPrefix());
            @__w.Write("user.aspx?username=");
            @__w.Write(System.Web.HttpUtility.UrlEncode(note["username"].ToString()));
            @__w.Write("&userdomain=");
            @__w.Write(System.Web.HttpUtility.UrlEncode(note["userdomain"].ToString()));
            @__w.Write("\" class=\"popup\" rel=\"u||");
            @__w.Write(System.Web.HttpUtility.HtmlEncode(note["userdomain"].ToString()));
            @__w.Write("||");
            @__w.Write(System.Web.HttpUtility.HtmlEncode(note["username"].ToString()));
            @__w.Write("\">");
            @__w.Write(System.Web.HttpUtility.HtmlEncode(note["name"]));
            @__w.Write("</a>\r\n                                                        ");
                } else { 
            @__w.Write("\r\n                                                            <a href=\"");
            @__w.Write(LS.General.PathPrefix());
            @__w.Write("hduser.aspx?uid=");
            @__w.Write(System.Web.HttpUtility.HtmlEncode(note["userid"]));
            @__w.Write("\" class=\"popup clientname\" href=\"#\" rel=\"hdu||");
            @__w.Write(System.Web.HttpUtility.HtmlEncode(note["userid"]));
            @__w.Write("\"  style=\"font-weight: bold;\">");
            @__w.Write(System.Web.HttpUtility.HtmlEncode(note["name"]));
            @__w.Write("</a>\r\n                                                        ");
                } 
            } else { 
            @__w.Write("\r\n                                                        <span class=\"popup\" href=\"#\" rel=\"hdu||");
            @__w.Write(System.Web.HttpUtility.HtmlEncode(note["userid"]));
            @__w.Write("\" style=\"font-weight: bold; cursor: pointer; white-space: nowrap;\">");
            @__w.Write(System.Web.HttpUtility.HtmlEncode(note["name"]));
            @__w.Write("</span>\r\n                                                    ");
            }
            // The set-time-worked link for public notes uses the same agent and subtype below 3
            // rule, with the same hiding on the ticket's timeworked flag.
            if (LS.User.Current().IsAgent() && subtype < 3) { 
            @__w.Write("\r\n                                                    <a href=\"#\" class=\"settimeworked\" data-nid=\"");
            @__w.Write(note["noteid"]);
            @__w.Write("\" style=\"");
            if (!(bool)ticketdetails.Rows[0]["timeworked"]) {
            @__w.Write("display: none;");
            }
            @__w.Write("\" title=\"");
            @__w.Write(LS.Tr.Do("Set time worked on"));
            @__w.Write("\"><img alt=\"\" src=\"");
            @__w.Write(LS.General.PathPrefix());
            @__w.Write("images/hammer.png\"/></a>   \r\n                                                ");
            }
            if (agent || note["userid"].ToString() == LS.User.Current().UserId.ToString()) {
                // For public notes, the edit-history link needs a subtype below 2, stricter than
                // the below 3 used for internal notes, besides the edited flag and the
                // agent-or-author test.
                if(bool.Parse(note["edited"].ToString()) && subtype < 2) { 
            @__w.Write("<span  style=\"float: right; margin-right: 5px; margin-top: 5px; margin-left: 5px;\"><a href=\"#\" class=\"editnotehistory\" title=\"");
            @__w.Write(LS.Tr.Do("Note editing history"));
            @__w.Write("\" data-id=\"");
            @__w.Write(note["noteid"]);
            @__w.Write("\"><img alt=\"\" src=\"");
            @__w.Write(LS.General.PathPrefix());
            @__w.Write("images/user_edit_info.gif\" width=\"16\" height=\"16\"/></a></span>");
                }
            }
            // Because && binds tighter than ||, the trailing subtype below 2 test limits only the
            // last group (the agent's own note or the author's own note). The null-user and
            // other-agents permission groups show the edit link whatever the subtype.
            if (agent && note["agentid"].ToString() == "" && LS.User.Current().IsInRole(Permission.EditNotesFromNullUser) ||
                (agent && note["agentid"].ToString() != "" && LS.User.Current().IsInRole(Permission.EditNotesFromOtherAgents)) ||
                (agent && note["agentid"].ToString() == LS.User.Current().AgentId.ToString() ||
                note["userid"].ToString() == LS.User.Current().UserId.ToString()) && subtype < 2) { 
            @__w.Write("\r\n                                                    <span  style=\"float: right; margin-right: 5px; margin-top: 5px; margin-left: 5px;\"><a href=\"#\" class=\"editnote\" title=\"");
            @__w.Write(LS.Tr.Do("Edit note"));
            @__w.Write("\" data-id=\"");
            @__w.Write(note["noteid"]);
            @__w.Write("\"><img alt=\"\" src=\"");
            @__w.Write(LS.General.PathPrefix());
            @__w.Write("images/user_edit.gif\" width=\"16\" height=\"16\"/></a></span>\r\n                                                ");
            } 
            @__w.Write("\r\n                                                <span style=\"float: right; margin-right: 5px;\">");
            // As for internal notes, any failure while formatting the date leaves the span empty.
            try {
            @__w.Write(System.Web.HttpUtility.HtmlEncode(((DateTime)note["date"]).ToString(LS.User.Current().DateFormat + " HH:mm")));
            } catch{} 
            @__w.Write("</span>\r\n                                            </div>\r\n                                            ");
            if (LS.User.Current().IsAgent()) { 
            @__w.Write("\r\n                                                <div class=\"notetimeworked\" data-nid=\"");
            @__w.Write(note["noteid"]);
            @__w.Write("\" style=\"float: right; margin-right: 10px; margin-top: 10px; ");
            if (!(bool)ticketdetails.Rows[0]["timeworked"] || note["timeworked"].ToString() == "") {
            @__w.Write("display: none;");
            }
            @__w.Write("\">\r\n                                                    ");
            if (note["timeworked"].ToString() != "") {
                // The same minute split as for internal notes. For example, 90 minutes gives 0
                // days, 1 hour and 30 minutes, and only "1 hours 30 minutes" is written.
                int mins = int.Parse(note["timeworked"].ToString());
                int days = (int)Math.Floor((double)mins / 24 / 60);
                int hrs = (int)(Math.Floor((double)mins / 60) - (days * 24));
                mins = (int)(mins - (hrs * 60) - (days * 60 * 24)); 
            @__w.Write("\r\n                                                        <b>&nbsp;");
            @__w.Write(LS.Tr.Do("Worked on"));
            @__w.Write(":&nbsp;</b>\r\n                                                        <span>\r\n                                                            ");
            if (days != 0) { 
            @__w.Write(days);
            @__w.Write("&nbsp;");
            @__w.Write(LS.Tr.Do("days"));
            @__w.Write("&nbsp;");
            } 
            if (hrs != 0) { 
            @__w.Write(hrs);
            @__w.Write("&nbsp;");
            @__w.Write(LS.Tr.Do("hours"));
            @__w.Write("&nbsp;");
            } if (mins != 0) { 
            @__w.Write(mins);
            @__w.Write("&nbsp;");
            @__w.Write(LS.Tr.Do("minutes"));
            @__w.Write("&nbsp;");
            } 
            @__w.Write("\r\n                                                        </span>\r\n                                                        <span style=\"color: #888;\">(");
            @__w.Write(System.Web.HttpUtility.HtmlEncode(note["timeworkedname"]));
            @__w.Write("&nbsp;-&nbsp;");
            @__w.Write(((DateTime)note["timeworkeddate"]).ToString(LS.User.Current().DateTimeFormat));
            @__w.Write(")</span>\r\n                                                    ");
            } 
            @__w.Write("\r\n                                            </div>\r\n                                            ");
            } 
            // The resend button for public notes follows the same agent and status "2" rule.
            if (LS.User.Current().IsAgent() && note["status"].ToString() == "2") { 
            @__w.Write("\r\n                                                \r\n                                                <a style=\"float: right; margin-right: 15px;\" href=\"#\" class=\"tryresendingnote btn\" data-nid=\"");
            @__w.Write(note["noteid"]);
            @__w.Write("\">");
            @__w.Write(LS.Tr.Do("Try resending note"));
            @__w.Write("</a>   \r\n                                            ");
            } 
            @__w.Write("\r\n                                            <div class=\"notetext\" data-noteid=\"");
            @__w.Write(note["noteid"]);
            @__w.Write("\">");
            // The public-note body is built from the same three columns as the internal one:
            // calendar, note and appendage.
            @__w.Write(note["calendar"]);
            @__w.Write(note["note"].ToString());
            @__w.Write(note["appendage"].ToString());
            @__w.Write("</div>\r\n                                            ");
            if (((DataTable)note["files"]).Rows.Count > 0) { 
            @__w.Write("<hr class=\"notedatasplitter\"/>");
            }
            @__w.Write("\r\n                                            <div class=\"notefiles\">\r\n                                                ");
            foreach (DataRow file in ((DataTable)note["files"]).Rows) {
                // Attachments flagged deleted are skipped here, so they are not listed under the
                // note.
                if (!Convert.ToBoolean(file["deleted"])) {
            @__w.Write("\r\n                                                    <div class=\"attach\">\r\n                                                        <a data-fid=\"");
            @__w.Write(file["fileid"]);
            @__w.Write("\" href=\"");
            @__w.Write(LS.General.PathPrefix());
            @__w.Write("helpdesk/HelpdeskActions.aspx?action=getattachement&fileuid=");
            @__w.Write(System.Web.HttpUtility.HtmlEncode(file["uid"]));
            @__w.Write("&nid=");
            @__w.Write(note["noteid"]);
            @__w.Write("\" ");
            if (LS.General.GetIcon(file["filename"].ToString()) == "picture.png") {
            @__w.Write("rel=\"lightbox\"");
            }
            @__w.Write(">\r\n                                                        <img align=\"absbottom\" src=\"");
            @__w.Write(LS.General.PathPrefix());
            @__w.Write("images/");
            @__w.Write(System.Web.HttpUtility.HtmlEncode(LS.General.GetIcon(file["filename"].ToString())));
            @__w.Write("\" alt=\"\" width=\"16\" height=\"16\"/>\r\n                                                        ");
            @__w.Write(System.Web.HttpUtility.HtmlEncode(LS.Strings.Shorten(file["filename"].ToString(), 50, 4)));
            @__w.Write("</a>\r\n                                                    ");
            if (LS.User.Current().IsInRole(Permission.CanDeleteAttachmentsFromNotes)) { 
            @__w.Write("\r\n                                                        <a class=\"delAttachment\" href=\"#\" data-id=\"");
            @__w.Write(System.Web.HttpUtility.HtmlEncode(file["attachmentid"]));
            @__w.Write("\"  data-fileid=\"");
            @__w.Write(System.Web.HttpUtility.HtmlEncode(file["fileid"]));
            @__w.Write("\">\r\n                                                            <img align=\"absbottom\" src=\"");
            @__w.Write(LS.General.PathPrefix());
            @__w.Write("images/delete16.png\" alt=\"\" width=\"14\" height=\"14\" />\r\n                                                        </a>\r\n                                                    ");
            } 
            @__w.Write("\r\n                                                    </div>\r\n                                                    ");
                }
            }
            @__w.Write("\r\n                                            </div>\r\n                                      </td>\r\n                                  </tr>\r\n                                </tbody>\r\n                            </table>\r\n                        </div>\r\n                    ");
                } 
                } 
            } else { 
            // When the notes exceed one page, no note is written on the server; only a loading
            // image fills the notes area.
            @__w.Write("\r\n                <img alt=\"\" src=\"");
            @__w.Write(LS.General.PathPrefix());
            @__w.Write("images/loading.gif\" width=\"24\" height=\"24\"/>\r\n            ");
            }
            @__w.Write("\r\n        </div>\r\n        <div id=\"notesbottomdiv\">\r\n            <ul style=\"display: none;\">\r\n                ");
            // The bottom pager repeats the top one exactly, with the same page count and the same
            // selected-page rule. A change to one should be made to both.
            for (int a = 1; ((a - 1) * maxnotesperpage) < notes.Rows.Count; a++) { 
            @__w.Write("\r\n                    <li style=\"float: left; margin-left: 5px; margin-right: 5px;\">\r\n                        ");
            double noteCount = Math.Ceiling(((double)notes.Rows.Count / maxnotesperpage));
            @__w.Write("\r\n                        <a href=\"#\" class=\"");
            @__w.Write((!LS.User.Current().SortAscending && a == 1) || (LS.User.Current().SortAscending && a == noteCount) ? "selectedPage" : "unSelectedPage");
            @__w.Write("\" >");
            @__w.Write(a);
            @__w.Write("</a>\r\n                    </li>\r\n                ");
            }
            @__w.Write("\r\n            </ul>\r\n        </div>\r\n    </div>  \r\n    <div id=\"mailreply\" data-addable=\"");
            // data-addable carries abletoadd as 1 or 0. The whole reply box is hidden, not
            // omitted, when mayaddnote is false.
            @__w.Write(abletoadd ? "1" : "0");
            @__w.Write("\" ");
            if (!mayaddnote) {
            @__w.Write("style=\"display: none;\"");
            }
            @__w.Write(">\r\n        <table>\r\n            <tr>\r\n                <td valign=\"top\" style=\"position: relative;\" width=\"45\">\r\n                    <img src=\"");
            @__w.Write(LS.General.PathPrefix());
            @__w.Write("thumbnail.aspx?user=");
            // The reply avatar is the current user's, built from their user name, domain, id and
            // display name plus GetUserImageVersion.
            @__w.Write(System.Web.HttpUtility.UrlEncode(LS.User.Current().UserName));
            @__w.Write("&domain=");
            @__w.Write(System.Web.HttpUtility.UrlEncode(LS.User.Current().UserDomain));
            @__w.Write("&size=32&uid=");
            @__w.Write(System.Web.HttpUtility.HtmlEncode(LS.User.Current().UserId));
            @__w.Write("&name=");
            @__w.Write(System.Web.HttpUtility.UrlEncode(LS.User.Current().Displayname));
            @__w.Write(LS.WS.HelpdeskActions.GetUserImageVersion(LS.User.Current().UserId.ToString(), LS.User.Current().UserDomain, LS.User.Current().UserName));
            @__w.Write("\" style=\"float: left; margin-right: 5px; margin-top: 20px;\" alt=\"\" width=\"32\" height=\"32\" class=\"avatar\"/>\r\n                    <div class=\"notearrow\"></div>\r\n                    <div class=\"notearrow2\"></div>\r\n                    <img class=\"ticketispersonal\" alt=\"\" src=\"");
            @__w.Write(LS.General.PathPrefix());
            @__w.Write("images/imessage-32.png\" width=\"32\" height=\"32\" ");
            if(!(bool)ticketdetails.Rows[0]["ispersonal"]){
            @__w.Write("style=\"display: none;\"");
            }
            @__w.Write(" title=\"");
            @__w.Write(LS.Tr.Do("Ticket is personal"));
            // The reply form posts multipart data to HelpdeskActions2.aspx with action sendmessage
            // and the URL-encoded ticket id, so attachments can travel with the message.
            @__w.Write("\"/>\r\n                </td>\r\n                <td>\r\n                    <div id=\"addingnotes\" style=\"visibility: hidden;\"></div>\r\n                    <form id=\"frmmail\" action=\"HelpdeskActions2.aspx?action=sendmessage&tid=");
            @__w.Write(System.Web.HttpUtility.UrlEncode(ticketdetails.Rows[0]["ticketid"].ToString()));
            @__w.Write("\" method=\"post\" enctype=\"multipart/form-data\">\n                        <div class=\"progress\" style=\"display: none;\">\r\n                            <div class=\"waitmessage\">");
            @__w.Write(LS.Tr.Do("Please wait"));
            @__w.Write(" ...</div>\r\n                            <div class=\"barbg\"></div>         \r\n                            <div class=\"bar\"></div>\r\n                            <div class=\"percent\">0%</div >\r\n                        </div>\r\n    \r\n                        <div id=\"status\"></div>\r\n                        <textarea rows=\"30\" cols=\"20\" id=\"txtmail\" name=\"txtmail\"></textarea>\r\n                        <div style=\"padding: 5px;min-height:67px;background-color: #F2F2F2; border: 1px solid #999999; border-top: none; position: relative;border-bottom-left-radius: 3px; border-bottom-right-radius: 3px;\">\r\n                            ");
            // The attachment button and file input appear only when the master's allowattachments
            // setting parses as true. bool.Parse throws on text other than True/False.
            if (bool.Parse(((helpdesk_helpdesk)Master).hdSettings["allowattachments"].ToString())) { 
            @__w.Write("\r\n                                <div style=\"display: inline-block\">\r\n                                    <a id=\"ButtonBrowseOverlap\" title=\"");
            @__w.Write(LS.Tr.Do("Drag & drop documents on the text area above to add multiple attachments at once"));
            @__w.Write(".\" class=\"btn\"><img alt=\"\" src=\"");
            @__w.Write(LS.General.PathPrefix());
            @__w.Write("images/icon-paperclip.png\" align=\"absbottom\" width=\"16\" height=\"16\"/>&nbsp;");
            @__w.Write(LS.Tr.Do("Add attachment"));
            @__w.Write("</a>\r\n                                    <input type=\"file\" class=\"multi\" name=\"file\" style=\"z-index: 3; margin-left: 5px;\"/>\r\n                                </div>\r\n                            ");
            } 
            @__w.Write("\r\n                            <div id=\"pasteBtn\" style=\"display: inline-block; vertical-align: top;\"></div>\r\n                            ");
            if (LS.User.Current().IsAgent()) { 
                // The note-type and state table is written for agents holding at least one of
                // AddPublicReply and AddInternalNote.
                if (LS.User.Current().IsInRole(Permission.AddPublicReply) ||
                LS.User.Current().IsInRole(Permission.AddInternalNote)) { 
            @__w.Write("\r\n                                \r\n                                <table id=\"notetypeandstate\">\r\n                                    <tr>\r\n                                        <td><label>");
            @__w.Write(LS.Tr.Do("Note type"));
            @__w.Write(": </label></td>\r\n                                        <td>\r\n                                            <select id=\"notetype\" name=\"notetype\">\r\n                                                ");
            // A "Public reply" option needs AddPublicReply and a subtype other than 2. It is
            // preselected when the ticket's defnotetype is "1".
            if (LS.User.Current().IsInRole(Permission.AddPublicReply) && subtype != 2) {
            @__w.Write("\r\n                                                    <option value=\"1\" ");
            @__w.Write((ticketdetails.Rows[0]["defnotetype"].ToString() == "1") ? "selected=\"selected\"" : "");
            @__w.Write(" style=\"background-image: url(");
            @__w.Write(LS.General.PathPrefix());
            @__w.Write("images/note3.png); background-repeat: no-repeat; background-position-y: center; padding-left: 20px; margin-left: 5px;\">");
            @__w.Write(LS.Tr.Do("Public reply"));
            @__w.Write("</option>\r\n                                                ");
            }
            if (LS.User.Current().IsInRole(Permission.AddInternalNote)) {
                // An "Internal note" option needs AddInternalNote, and either an agent with
                // subtype 2 or edit rights on the ticket. It is preselected when defnotetype is
                // "2".
                if ((LS.User.Current().IsAgent() && subtype == 2) || HasEditRights) {
            @__w.Write("\r\n                                                    <option value=\"2\" ");
            @__w.Write((ticketdetails.Rows[0]["defnotetype"].ToString() == "2") ? "selected=\"selected\"" : "");
            @__w.Write(" style=\"background-image: url(");
            @__w.Write(LS.General.PathPrefix());
            @__w.Write("images/note.gif); background-repeat: no-repeat; background-position-y: center; padding-left: 20px; margin-left: 5px;\">");
            @__w.Write(LS.Tr.Do("Internal note"));
            @__w.Write("</option>\r\n                                                ");
                }
            }
            @__w.Write("\r\n                                            </select>\r\n                                        </td>\r\n                                    </tr>\r\n                                    ");
            // The new-state selector needs AlterTicket and AlterTicketstateOnReply, then either
            // AlterTicketsOfOtherUsers or being the ticket's assigned agent, and finally edit
            // rights. Failing any of these omits the row.
            if (LS.User.Current().IsInRole(Permission.AlterTicket) &&
            LS.User.Current().IsInRole(Permission.AlterTicketstateOnReply)) {
                if (LS.User.Current().IsInRole(Permission.AlterTicketsOfOtherUsers) || LS.User.Current().AgentId.ToString() == ticketdetails.Rows[0]["agentid"].ToString()) { 
                    if (HasEditRights) { 
            @__w.Write("\r\n                                    <tr id=\"newstatediv\">\r\n                                        <td><label>");
            @__w.Write(LS.Tr.Do("New state"));
            // The first option, value -1, means the state stays as it is.
            @__w.Write(": </label></td>\r\n                                        <td>\r\n                                            <select id=\"notestatechange\" name=\"notestatechange\" data-size=\"9\" class=\"dropup\">\r\n                                                <option style=\"color: #333333;\" value=\"-1\">");
            @__w.Write(LS.Tr.Do("Don\'t change"));
            @__w.Write("...</option>\r\n                                                ");
            // One option per cached state, coloured with the state's colour and valued by its
            // StateID.
            foreach (State state in LS.Controllers.Helpdesk.StateController.GetClonedCachedStates().Values) { 
            @__w.Write("\r\n                                                    <option style=\"color: ");
            @__w.Write(System.Web.HttpUtility.HtmlEncode(state.Color));
            @__w.Write("\" value=\"");
            @__w.Write(System.Web.HttpUtility.HtmlEncode(state.StateID));
            @__w.Write("\" ");
            // The default state is preselected unless the ticket's ignoredefaultstate flag is set,
            // in which case the browser selects the first option, "-1".
            @__w.Write((state.IsDefault && !(bool)ticketdetails.Rows[0]["ignoredefaultstate"]) ? "selected=\"selected\"" : "");
            @__w.Write(">");
            @__w.Write(System.Web.HttpUtility.HtmlEncode(state.GetNameTranslation(null)));
            @__w.Write("</option>\r\n                                                ");
            } 
            @__w.Write("\r\n                                            </select>\r\n                                        </td>\r\n                                    </tr>\r\n                                    ");
                    }
                }
            }
            @__w.Write("\r\n                                </table>\r\n                            ");
                } 
            } 
            // Both send buttons carry the sendmessage class and differ only in data-ret: 0 for
            // plain sending and 1 for "Send and go to all tickets".
            @__w.Write("\r\n                            <div style=\"margin-right: 5px; width: 200px;position: absolute;top: 5px;right: 5px;\">\r\n                                <a href=\"#\" data-ret=\"0\" class=\"sendmessage knop ui-widget ui-state-default ui-corner-all ui-button-text-only \" style=\"display: block;padding: 4px 5px\"><span class=\"ui-button-text\"><img align=\"absbottom\" src=\"");
            @__w.Write(LS.General.PathPrefix());
            @__w.Write("images/mail.png\" style=\"margin-right: 2px;\" width=\"16\" height=\"16\"/>");
            @__w.Write(LS.Tr.Do("Send message"));
            @__w.Write("</span></a>\r\n                                <a href=\"#\" data-ret=\"1\" class=\"sendmessage knop ui-widget ui-state-default ui-corner-all ui-button-text-only\" style=\"display: block;margin-top: 3px;padding: 4px 5px\">\r\n                                    <div class=\"ui-button-text\" style=\"padding: 0px 10px\">\r\n                                        <img align=\"absbottom\" src=\"");
            @__w.Write(LS.General.PathPrefix());
            @__w.Write("images/mail--minus.png\" style=\"margin-right: 2px; vertical-align: top\" width=\"16\" height=\"16\"/><div style=\"display: inline-block; width: 150px\">");
            @__w.Write(LS.Tr.Do("Send and go to all tickets"));
            // The sidebar starts hidden and holds the ticket search box, the requester's details,
            // cc users and the requester's other tickets.
            @__w.Write("</div>\r\n                                    </div>\r\n                                </a>\r\n                            </div>\r\n                            <br class=\"clear\"/>\r\n                        </div>\r\n                        <input type=\"hidden\" id=\"inlineattachments\" name=\"inlineattachments\" value=\"0\"/>\r\n                        <input type=\"hidden\" id=\"templateattachments\" name=\"templateattachments\" value=\"0\"/>\r\n                    </form>\r\n                </td>\r\n            </tr>\r\n        </table>\r\n    </div>\r\n\r\n</div>\r\n</div>\r\n \r\n<div id=\"userdataleft\" style=\"display: none;\">\r\n    <table width=\"100%\" border=\"0\" cellspacing=\"0\" cellpadding=\"0\" id=\"configtable\" style=\"width: 200px; z-index: 105;\">\r\n        <tr>\r\n            <td class=\"configcategory expanded\" id=\"ticketsearchmenu\" style=\"border-bottom:1px solid #b6b6b6;\">\r\n                <div style=\"float: left; width: 81px;\">");
            @__w.Write(LS.Tr.Do("Search"));
            @__w.Write("&nbsp;</div>\r\n\r\n                    <img align=\"absbottom\" class=\"infoImageBalloon\" style=\"cursor: help; margin-right-left: 5px; margin-top: 3px;\" src=\"");
            @__w.Write(LS.General.PathPrefix());
            @__w.Write("images/unknown16.png\" width=\"12\" height=\"12\" rel=\"1");
            @__w.Write(LS.Tr.Do("search_help"));
            @__w.Write("\"/>\r\n            </td>\r\n        </tr>\r\n    </table>\r\n    <div style=\"overflow-y: auto; overflow-x: hidden; height: 65px; width: 200px; float: left; border-bottom:1px solid #b6b6b6;\" id=\"ticketsearchdiv\">\r\n        <table width=\"100%\" border=\"0\" cellpadding=\"2\" cellspacing=\"0\" style=\"margin-top: 2px;\">\r\n            <tr>\r\n                <td style=\"position: relative;\">\r\n                    <input type=\"text\" id=\"ticketsearchleft\" class=\"stylish\"/>\r\n                    <a id=\"ticketsearchbtnleft\"><img width=\"16\" height=\"16\" align=\"absbottom\" src=\"");
            @__w.Write(LS.General.PathPrefix());
            @__w.Write("images/searchicon.png\" alt=\"\"></a>\r\n                    <label id=\"ticketsearcherr\" style=\"display: none;\">");
            @__w.Write(LS.Tr.Do("Empty"));
            @__w.Write("!</label>\r\n                </td>\r\n            </tr>\r\n        </table>\r\n    </div>\r\n    <div style=\"float:left; width: 190px; margin-left: 5px; margin-top: 5px; padding-bottom: 5px;\">\r\n        <div id=\"ticketclientdata\">\r\n            <div style=\"width: 100%; float: left;\">\r\n                ");
            // The edit-client link needs an agent with AlterTicket and AlterTicketClient. Its URL
            // includes the request's tid after int.Parse, which throws on a missing or non-numeric
            // id.
            if (agent && LS.User.Current().IsInRole(Permission.AlterTicket) &&
                LS.User.Current().IsInRole(Permission.AlterTicketClient)) { 
            @__w.Write("<a id=\"edittickclient\" href=\"");
            @__w.Write(LS.General.PathPrefix());
            @__w.Write("helpdesk/HelpdeskActions.aspx?action=edittickclient&tid=");
            @__w.Write(System.Web.HttpUtility.HtmlEncode(int.Parse(Request["tid"])));
            @__w.Write("\" style=\"position: absolute; top: 122px; left: 28px;\"><img align=\"absbottom\" src=\"");
            @__w.Write(LS.General.PathPrefix());
            @__w.Write("images/user-edit.png\" alt=\"edit\" width=\"16\" height=\"16\"/></a>");
            }
            // The sidebar avatar follows the header's rules, by user and domain when both are set
            // and by name and uid otherwise.
            if (ticketdetails.Rows[0]["fromusername"].ToString() != "" && ticketdetails.Rows[0]["fromuserdomain"].ToString() != "") { 
            @__w.Write("\r\n                    <img src=\"");
            @__w.Write(LS.General.PathPrefix());
            @__w.Write("thumbnail.aspx?user=");
            @__w.Write(System.Web.HttpUtility.UrlEncode(ticketdetails.Rows[0]["fromusername"].ToString()));
            @__w.Write("&domain=");
            @__w.Write(System.Web.HttpUtility.UrlEncode(ticketdetails.Rows[0]["fromuserdomain"].ToString()));
            @__w.Write("&size=32&name=");
            @__w.Write(System.Web.HttpUtility.UrlEncode(ticketdetails.Rows[0]["fromname"].ToString()));
            @__w.Write(LS.WS.HelpdeskActions.GetUserImageVersion(ticketdetails.Rows[0]["fromuserid"].ToString(), ticketdetails.Rows[0]["fromuserdomain"].ToString(), ticketdetails.Rows[0]["fromusername"].ToString()));
            @__w.Write("\" alt=\"\" width=\"32\" height=\"32\" style=\"float: left\" class=\"avatar\"/>\r\n                ");
            } else { 
            @__w.Write("\r\n                    <img src=\"");
            @__w.Write(LS.General.PathPrefix());
            @__w.Write("thumbnail.aspx?user=");
            @__w.Write(System.Web.HttpUtility.UrlEncode(ticketdetails.Rows[0]["fromname"].ToString()));
            @__w.Write("&size=32&uid=");
            @__w.Write(System.Web.HttpUtility.UrlEncode(ticketdetails.Rows[0]["fromuserid"].ToString()));
            @__w.Write("&name=");
            @__w.Write(System.Web.HttpUtility.UrlEncode(ticketdetails.Rows[0]["fromname"].ToString()));
            @__w.Write(LS.WS.HelpdeskActions.GetUserImageVersion(ticketdetails.Rows[0]["fromuserid"].ToString(), ticketdetails.Rows[0]["fromuserdomain"].ToString(), ticketdetails.Rows[0]["fromusername"].ToString()));
            @__w.Write("\" alt=\"\" width=\"32\" height=\"32\" style=\"float: left\" class=\"avatar\"/>\r\n                ");
            } 
            @__w.Write("\r\n                <span style=\"float: left; padding-left: 5px; word-break: break-all; word-wrap: normal; overflow: hidden; width: 150px; white-space: nowrap;\">\r\n                    ");
            // The requester name in the sidebar follows the header's link rules. The email, when
            // set, is added on a new line in angle brackets.
            if (LS.User.Current().IsInRole(Permission.CanBrowseAD)) { 
                if (ticketdetails.Rows[0]["fromusername"].ToString() != "" && ticketdetails.Rows[0]["fromuserdomain"].ToString() != "" && (ticketdetails.Rows[0]["fromusername"].ToString() != "Unauthenticated" || ticketdetails.Rows[0]["fromuserdomain"].ToString() != "..")) { 
            @__w.Write("\r\n                            <a href=\"");
            @__w.Write(LS.General.PathPrefix());
            @__w.Write("user.aspx?username=");
            @__w.Write(System.Web.HttpUtility.UrlEncode(ticketdetails.Rows[0]["fromusername"].ToString()));
            @__w.Write("&userdomain=");
            @__w.Write(System.Web.HttpUtility.UrlEncode(ticketdetails.Rows[0]["fromuserdomain"].ToString()));
            @__w.Write("\" class=\"popup\" rel=\"u||");
            @__w.Write(System.Web.HttpUtility.HtmlEncode(ticketdetails.Rows[0]["fromuserdomain"].ToString()));
            @__w.Write("||");
            @__w.Write(System.Web.HttpUtility.HtmlEncode(ticketdetails.Rows[0]["fromusername"].ToString()));
            @__w.Write("\">");
            @__w.Write(System.Web.HttpUtility.HtmlEncode(ticketdetails.Rows[0]["fromname"]));
            @__w.Write("</a>\r\n                        ");
                } else {
            @__w.Write("\r\n                            <a href=\"");
            @__w.Write(LS.General.PathPrefix());
            @__w.Write("hduser.aspx?uid=");
            @__w.Write(System.Web.HttpUtility.HtmlEncode(ticketdetails.Rows[0]["fromuserid"]));
            @__w.Write("\" class=\"popup clientname\" href=\"#\" rel=\"hdu||");
            @__w.Write(System.Web.HttpUtility.HtmlEncode(ticketdetails.Rows[0]["fromuserid"]));
            @__w.Write("\">");
            @__w.Write(System.Web.HttpUtility.HtmlEncode(ticketdetails.Rows[0]["fromname"]));
            @__w.Write("</a>\r\n                        ");
                } 
            } else { 
            @__w.Write("\r\n                        <span class=\"popup\" href=\"#\" rel=\"hdu||");
            @__w.Write(System.Web.HttpUtility.HtmlEncode(ticketdetails.Rows[0]["fromuserid"]));
            @__w.Write("\" style=\"font-weight: bold; cursor: pointer; white-space: nowrap;\">");
            @__w.Write(System.Web.HttpUtility.HtmlEncode(ticketdetails.Rows[0]["fromname"]));
            @__w.Write("</span>\r\n                    ");
            }
            if (ticketdetails.Rows[0]["fromemail"].ToString() != "") { 
            @__w.Write("\r\n                        <br/>&lt;");
            @__w.Write(System.Web.HttpUtility.HtmlEncode(ticketdetails.Rows[0]["fromemail"]));
            @__w.Write("&gt;\r\n                ");
            }
            @__w.Write("\r\n                </span>\r\n            </div>\r\n            ");
            // The contact table is written only when the users table has a row. It shows company
            // with department, address, telephone and mobile, each only when non-empty.
            if (users.Rows.Count > 0) { 
            @__w.Write("\r\n            <table style=\"margin-top: 5px; float: left;\">\r\n                    ");
            if (users.Rows[0]["address"].ToString() != "" || users.Rows[0]["company"].ToString() != "") { 
            @__w.Write("\r\n                        <tr>\r\n                            <td colspan=\"2\" valign=\"top\"> ");
            if (users.Rows[0]["company"].ToString() != "") { 
            @__w.Write("<b>");
            @__w.Write(System.Web.HttpUtility.HtmlEncode(users.Rows[0]["company"]));
            if (users.Rows[0]["department"].ToString() != "") { 
            @__w.Write(" - ");
            @__w.Write(System.Web.HttpUtility.HtmlEncode(users.Rows[0]["department"]));
            }
            @__w.Write("</b><br />");
            }  
            @__w.Write(System.Web.HttpUtility.HtmlEncode(users.Rows[0]["address"]));
            @__w.Write("</td>\r\n                        </tr>\r\n                    ");
            } 
            if (users.Rows[0]["telephone"].ToString() != "") {
            @__w.Write("\r\n                        <tr>\r\n                            <td width=\"16\" align=\"right\" valign=\"top\"><img src=\"");
            @__w.Write(LS.General.PathPrefix());
            @__w.Write("images/tel2.gif\" width=\"18\" height=\"15\" hspace=\"4\" /></td>\r\n                            <td>");
            @__w.Write(System.Web.HttpUtility.HtmlEncode(users.Rows[0]["telephone"]));
            @__w.Write("</td>\r\n                        </tr>\r\n                    ");
            } 
            if (users.Rows[0]["mobile"].ToString() != "") { 
            @__w.Write("\r\n                        <tr>\r\n                            <td width=\"16\" align=\"right\" valign=\"top\"><img src=\"");
            @__w.Write(LS.General.PathPrefix());
            @__w.Write("images/mobile-phone.png\" width=\"16\" height=\"16\" hspace=\"4\" /></td>\r\n                            <td>");
            @__w.Write(System.Web.HttpUtility.HtmlEncode(users.Rows[0]["mobile"]));
            @__w.Write("</td>\r\n                        </tr>\r\n                    ");
            } 
            // The ticket statistics appear only when the requester has more than one ticket. The
            // rows are read newest first: the last row gives "First" and row 0 gives "Last". The
            // casts require the date column to be set.
            if (ticketsFromUser.Rows.Count > 1) { 
            @__w.Write("\r\n                        <tr>\r\n                            <td align=\"right\" valign=\"top\" style=\"white-space: nowrap;\"><b># ");
            @__w.Write(LS.Tr.Do("tickets"));
            @__w.Write(":</b>&nbsp;</td>\r\n                            <td>");
            @__w.Write(ticketsFromUser.Rows.Count);
            @__w.Write("</td>\r\n                        </tr>\r\n                        <tr>\r\n                            <td align=\"right\" valign=\"top\"><b>");
            @__w.Write(LS.Tr.Do("First"));
            @__w.Write(":</b>&nbsp;</td>\r\n                            <td>");
            @__w.Write(((DateTime)ticketsFromUser.Rows[ticketsFromUser.Rows.Count - 1]["date"]).ToString(LS.User.Current().DateFormat + " HH:mm"));
            @__w.Write("</td>\r\n                        </tr>\r\n                        <tr>\r\n                            <td align=\"right\" valign=\"top\"><b>");
            @__w.Write(LS.Tr.Do("Last"));
            @__w.Write(":</b>&nbsp;</td>\r\n                            <td>");
            @__w.Write(((DateTime)ticketsFromUser.Rows[0]["date"]).ToString(LS.User.Current().DateFormat + " HH:mm"));
            @__w.Write("</td>\r\n                        </tr>\r\n                    ");
            } 
            // The user's info text is shown in blue with word wrapping within a 100-pixel cell.
            if (users.Rows[0]["info"].ToString() != "") { 
            @__w.Write("\r\n                        <tr>\r\n                            <td width=\"16\" align=\"right\" valign=\"top\" style=\"color: #2222bb;\"><b>");
            @__w.Write(LS.Tr.Do("Info"));
            @__w.Write(":</b>&nbsp;</td>\r\n                            <td><div style=\"width: 100px; word-wrap: break-word; color: #2222bb;\">");
            @__w.Write(System.Web.HttpUtility.HtmlEncode(users.Rows[0]["info"]));
            @__w.Write("</div></td>\r\n                        </tr>\r\n                    ");
            } 
            @__w.Write("\r\n                </table>\r\n            ");
            } 
            @__w.Write("\r\n        </div>\r\n        <div id=\"ticketccusers\">\r\n            ");
            // Each cc user gets a block keyed by ClientID. Agents with AlterTicket and
            // AlterTicketClient also see a delete link that calls HelpdeskActions.aspx with action
            // deleteccuser, the ticket id and the user id.
            foreach (var ccuser in ccusers) { 
            @__w.Write("\r\n                <div style=\"width: 100%; float: left; margin-top: 10px; position: relative;\" data-uid=\"");
            @__w.Write(ccuser.ClientID);
            @__w.Write("\">\r\n                     ");
            if (agent && LS.User.Current().IsInRole(Permission.AlterTicket) &&
                LS.User.Current().IsInRole(Permission.AlterTicketClient)) { 
            @__w.Write("<a class=\"deleteccuser\" href=\"");
            @__w.Write(LS.General.PathPrefix());
            @__w.Write("helpdesk/HelpdeskActions.aspx?action=deleteccuser&tid=");
            @__w.Write(System.Web.HttpUtility.HtmlEncode(int.Parse(Request["tid"])));
            @__w.Write("&uid=");
            @__w.Write(System.Web.HttpUtility.HtmlEncode(ccuser.ClientID));
            @__w.Write("\"><img align=\"absbottom\" src=\"");
            @__w.Write(LS.General.PathPrefix());
            @__w.Write("images/user-delete.png\" alt=\"edit\" width=\"16\" height=\"16\"/></a>");
            }
            // The cc avatar uses user name and domain when both are non-empty. Otherwise it uses
            // the name and client id, with GetUserImageVersion called with empty domain and user
            // name.
            if (ccuser.Username != "" && ccuser.Userdomain != "") { 
            @__w.Write("\r\n                        <img src=\"");
            @__w.Write(LS.General.PathPrefix());
            @__w.Write("thumbnail.aspx?user=");
            @__w.Write(System.Web.HttpUtility.UrlEncode(ccuser.Username));
            @__w.Write("&domain=");
            @__w.Write(System.Web.HttpUtility.UrlEncode(ccuser.Userdomain));
            @__w.Write("&size=32&name=");
            @__w.Write(System.Web.HttpUtility.UrlEncode(ccuser.Name));
            @__w.Write(LS.WS.HelpdeskActions.GetUserImageVersion(ccuser.ClientID.ToString(), ccuser.Userdomain, ccuser.Username));
            @__w.Write("\" alt=\"\" width=\"32\" height=\"32\" style=\"float: left\" class=\"avatar\"/>\r\n                    ");
            } else { 
            @__w.Write("\r\n                        <img src=\"");
            @__w.Write(LS.General.PathPrefix());
            @__w.Write("thumbnail.aspx?user=");
            @__w.Write(System.Web.HttpUtility.UrlEncode(ccuser.Name));
            @__w.Write("&size=32&uid=");
            @__w.Write(System.Web.HttpUtility.HtmlEncode(ccuser.ClientID));
            @__w.Write("&name=");
            @__w.Write(System.Web.HttpUtility.UrlEncode(ccuser.Name));
            @__w.Write("&domain=");
            @__w.Write(LS.WS.HelpdeskActions.GetUserImageVersion(ccuser.ClientID.ToString(), "", ""));
            @__w.Write("\" alt=\"\" width=\"32\" height=\"32\" style=\"float: left\" class=\"avatar\"/>\r\n                    ");
            } 
            @__w.Write("\r\n                    <span style=\"float: left; padding-left: 5px; width: 135px; word-break: break-all; word-wrap: normal; overflow: hidden; width: 150px; white-space: nowrap;\">\r\n                        ");
            // MakeClientLink's result is written as it is, so the link markup for the cc user
            // comes entirely from that helper.
            @__w.Write(LS.WS.HelpdeskActions.MakeClientLink(ccuser.ClientID, false));
            @__w.Write("\r\n                        ");
            if (ccuser.Email != "") { 
            @__w.Write("\r\n                            <br/>&lt;");
            @__w.Write(System.Web.HttpUtility.HtmlEncode(ccuser.Email));
            @__w.Write("&gt;\r\n                        ");
            }
            @__w.Write("\r\n                    </span>\r\n                    <br class=\"clear\"/>\r\n                    <table style=\"margin-top: 5px; float: left;\">\r\n                        ");
            // The cc contact rows mirror the requester's, but use string.IsNullOrEmpty because
            // these are object properties rather than DataRow columns.
            if (!string.IsNullOrEmpty(ccuser.Address) || !string.IsNullOrEmpty(ccuser.Company)) { 
            @__w.Write("\r\n                            <tr>\r\n                                <td colspan=\"2\" valign=\"top\"> ");
            if (!string.IsNullOrEmpty(ccuser.Company)) { 
            @__w.Write("<b>");
            @__w.Write(System.Web.HttpUtility.HtmlEncode(ccuser.Company));
            if (!string.IsNullOrEmpty(ccuser.Department)) { 
            @__w.Write(" - ");
            @__w.Write(System.Web.HttpUtility.HtmlEncode(ccuser.Department));
            }
            @__w.Write("</b><br />");
            }  
            @__w.Write(System.Web.HttpUtility.HtmlEncode(ccuser.Address));
            @__w.Write("</td>\r\n                            </tr>\r\n                        ");
            } 
            if (!string.IsNullOrEmpty(ccuser.Telephone)) {
            @__w.Write("\r\n                            <tr>\r\n                                <td width=\"16\" valign=\"top\"><img src=\"");
            @__w.Write(LS.General.PathPrefix());
            @__w.Write("images/tel2.gif\" width=\"18\" height=\"15\" /></td>\r\n                                <td>");
            @__w.Write(System.Web.HttpUtility.HtmlEncode(ccuser.Telephone));
            @__w.Write("</td>\r\n                            </tr>\r\n                        ");
            } 
            if (!string.IsNullOrEmpty(ccuser.Mobile)) { 
            @__w.Write("\r\n                            <tr>\r\n                                <td width=\"16\" valign=\"top\"><img src=\"");
            @__w.Write(LS.General.PathPrefix());
            @__w.Write("images/mobile-phone.png\" width=\"16\" height=\"16\" /></td>\r\n                                <td>");
            @__w.Write(System.Web.HttpUtility.HtmlEncode(ccuser.Mobile));
            @__w.Write("</td>\r\n                            </tr>\r\n                        ");
            } 
            @__w.Write("\r\n                    </table>\r\n                </div>\r\n            ");
            } 
            @__w.Write("\r\n        </div>\r\n    </div>\r\n    <br class=\"clear\"/>\r\n    <div style=\"float: left; padding-top: 5px; border-top: 2px solid #cccccc;\">\r\n        ");
            // The requester's ticket list marks the current ticket with a dark background and
            // white text. Tickets whose state id is not "1" are bold.
            if (ticketsFromUser.Rows.Count > 0) { 
            @__w.Write("\r\n            <ul style=\"float: left; margin-left: 0px; overflow-y: auto; overflow-x: hidden; max-height: 240px; width: 184px;\">\r\n                ");
            foreach (DataRow row in ticketsFromUser.Rows) { 
            @__w.Write("\r\n                    <li style=\"width: 250px; ");
            @__w.Write((row["ticketid"].ToString() == ticketdetails.Rows[0]["ticketid"].ToString()) ? "background-color: #777777;" : "");
            @__w.Write("\" data-id=\"");
            @__w.Write(row["ticketid"]);
            @__w.Write("\"><a class=\"popup\" rel=\"hdi||");
            @__w.Write(row["ticketid"]);
            @__w.Write("\" style=\"color: #0084B4;\" href=\"");
            @__w.Write(LS.General.PathPrefix());
            @__w.Write("helpdesk/ticket.aspx?tid=");
            @__w.Write(row["ticketid"]);
            @__w.Write("\"><span style=\"");
            @__w.Write((row["ticketstateid"].ToString() != "1") ? "font-weight: bold;" : "");
            @__w.Write((row["ticketid"].ToString() == ticketdetails.Rows[0]["ticketid"].ToString()) ? "color: #ffffff;" : "color: #555555;");
            @__w.Write("\">");
            @__w.Write(System.Web.HttpUtility.HtmlEncode(row["subject"]));
            @__w.Write("</span></a></li>\r\n                ");
            } 
            @__w.Write("\r\n            </ul>\r\n        ");
            } 
            // The attachment display box starts with a spinner, and the new-note notice is hidden
            // with an empty span for the author's name.
            @__w.Write("\r\n    </div>\r\n</div>\r\n\r\n<div id=\"attachmentdisplay\">\r\n    <img alt=\"\" src=\"");
            @__w.Write(LS.General.PathPrefix());
            @__w.Write("img/spinner.gif\" width=\"32\" height=\"32\"/>\r\n</div>\r\n<div id=\"noteinfo\" class=\"ui-state-highlight ui-corner-all\" style=\"display: none;\">");
            @__w.Write(LS.Tr.Do("A new note has been added by "));
            // The follow-up menu's data-length values are 0 (today), 7, 15 and 30 days, -1 for no
            // date, -2 for a custom date and -3 for removal. Client code reads these codes, so
            // they must not change independently.
            @__w.Write("<span></span>.</div>\r\n\r\n<div style=\"position: fixed; display: none; z-index: 200;\" id=\"pagealterfollowup\">\r\n    <ul style=\"padding: 0px; margin: 0px; border-top: solid 1px #b6b6b6; display: block;\">\r\n        <li style=\"white-space: nowrap; width: 155px; text-align: left;\" class=\"followupedit\" data-length=\"0\"><img align=\"absbottom\" src=\"");
            @__w.Write(LS.General.PathPrefix());
            @__w.Write("images/flag_red.png\" alt=\"\" width=\"16\" height=\"16\"/><span>");
            @__w.Write(LS.Tr.Do("Today"));
            @__w.Write("</span></li>\r\n        <li style=\"white-space: nowrap; width: 155px; text-align: left;\" class=\"followupedit\" data-length=\"7\"><img align=\"absbottom\" src=\"");
            @__w.Write(LS.General.PathPrefix());
            @__w.Write("images/flag_orange.png\" alt=\"\" width=\"16\" height=\"16\"/><span>7 ");
            @__w.Write(LS.Tr.Do("days"));
            @__w.Write("</span></li>\r\n        <li style=\"white-space: nowrap; width: 155px; text-align: left;\" class=\"followupedit\" data-length=\"15\"><img align=\"absbottom\" src=\"");
            @__w.Write(LS.General.PathPrefix());
            @__w.Write("images/flag_yellow.png\" alt=\"\" width=\"16\" height=\"16\"/><span>15 ");
            @__w.Write(LS.Tr.Do("days"));
            @__w.Write("</span></li>\r\n        <li style=\"white-space: nowrap; width: 155px; text-align: left;\" class=\"followupedit\" data-length=\"30\"><img align=\"absbottom\" src=\"");
            @__w.Write(LS.General.PathPrefix());
            @__w.Write("images/flag_yellow.png\" alt=\"\" width=\"16\" height=\"16\"/><span>30 ");
            @__w.Write(LS.Tr.Do("days"));
            @__w.Write("</span></li>\r\n        <li style=\"white-space: nowrap; width: 155px; text-align: left;\" class=\"followupedit\" data-length=\"-1\"><img align=\"absbottom\" src=\"");
            @__w.Write(LS.General.PathPrefix());
            @__w.Write("images/flag_blue.png\" alt=\"\" width=\"16\" height=\"16\"/><span>");
            @__w.Write(LS.Tr.Do("No date"));
            @__w.Write("</span></li>\r\n        <li style=\"white-space: nowrap; width: 155px; text-align: left;\" class=\"followupedit\" data-length=\"-2\"><img align=\"absbottom\" src=\"");
            @__w.Write(LS.General.PathPrefix());
            @__w.Write("images/flag_purple.png\" alt=\"\" width=\"16\" height=\"16\"/><span>");
            @__w.Write(LS.Tr.Do("Custom..."));
            @__w.Write("</span></li>\r\n        <li style=\"white-space: nowrap; width: 155px; text-align: left;\" class=\"followupedit\" data-length=\"-3\"><img align=\"absbottom\" src=\"");
            @__w.Write(LS.General.PathPrefix());
            @__w.Write("images/flag_grey.png\" alt=\"\" width=\"16\" height=\"16\"/><span>");
            @__w.Write(LS.Tr.Do("Remove"));
            @__w.Write("</span></li>\r\n    </ul>\r\n</div>\r\n\r\n");
            }else{
                // Without a ticket row, ticketDeleted picks between the deleted message and the
                // red "does not exist" text.
                if (ticketDeleted) { 
            @__w.Write(LS.Tr.Do("This ticket has been deleted"));
            @__w.Write(".\r\n        ");
                } else { 
            @__w.Write("\r\n            <p style=\"margin-left: 20px; color: red;\">");
            @__w.Write(LS.Tr.Do("This ticket does not exist"));
            @__w.Write("!</p>\r\n        ");
                } 
            // In this branch the search sidebar is written visible, since there is no ticket
            // content for it to sit beside.
            @__w.Write("\r\n    </p>  \r\n    <div id=\"userdataleft\">\r\n        <table width=\"100%\" border=\"0\" cellspacing=\"0\" cellpadding=\"0\" id=\"configtable\" style=\"width: 200px; z-index: 105;\">\r\n            <tr>\r\n                <td class=\"configcategory expanded\" id=\"ticketsearchmenu\" style=\"border-bottom:1px solid #b6b6b6;\">\r\n                    <div style=\"float: left; width: 81px;\">");
            @__w.Write(LS.Tr.Do("Search"));
            @__w.Write("&nbsp;</div><b style=\"float: right; margin-right: 10px;\"><img align=\"absbottom\" class=\"infoImageBalloon\" style=\"cursor: help; margin-right-left: 5px; margin-top: 3px;\" src=\"");
            @__w.Write(LS.General.PathPrefix());
            @__w.Write("images/unknown16.png\" width=\"12\" height=\"12\" rel=\"1");
            @__w.Write(LS.Tr.Do("search_help"));
            @__w.Write("\"/></b>\r\n                </td>\r\n            </tr>\r\n        </table>\r\n        <div style=\"overflow-y: auto; overflow-x: hidden; height: 65px; width: 200px; float: left; border-bottom:1px solid #b6b6b6;\" id=\"ticketsearchdiv\">\r\n            <table width=\"100%\" border=\"0\" cellpadding=\"2\" cellspacing=\"0\" style=\"margin-top: 2px;\">\r\n                <tr>\r\n                    <td style=\"position: relative;\">\r\n                        <input type=\"text\" id=\"ticketsearchleft\" class=\"stylish\"/>\r\n                        <a id=\"ticketsearchbtnleft\"><img width=\"16\" height=\"16\" align=\"absbottom\" src=\"");
            @__w.Write(LS.General.PathPrefix());
            @__w.Write("images/searchicon.png\" alt=\"\"></a>\r\n                        <label id=\"ticketsearcherr\" style=\"display: none;\">");
            @__w.Write(LS.Tr.Do("Empty"));
            @__w.Write("!</label>\r\n                    </td>\r\n                </tr>\r\n            </table>\r\n        </div>\r\n        </div>\r\n");
            }
        }
        
        /// <summary>
        /// Sets the page properties: the helpdesk master page that supplies the placeholders, UTF-8
        /// responses, view state and event validation both off, and InitializeCulture called before
        /// the templates are added. It then maps helpdeskhead and helpdeskcontent to the two
        /// builders and adds two newline literals as direct children of the page.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControlTree(global::ASP.helpdesk_ticket_aspx @__ctrl) {
            this.Title = "Ticket - Ralvorix";
            this.MasterPageFile = "~/helpdesk/helpdesk.master";
            this.ResponseEncoding = "utf-8";
            this.EnableViewState = false;
            this.EnableEventValidation = false;
            this.InitializeCulture();
            this.AddContentTemplate("helpdeskhead", new global::System.Web.UI.CompiledTemplateBuilder(new global::System.Web.UI.BuildTemplateMethod(this.@__BuildControlContent1)));
            this.AddContentTemplate("helpdeskcontent", new global::System.Web.UI.CompiledTemplateBuilder(new global::System.Web.UI.BuildTemplateMethod(this.@__BuildControlContent2)));
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n"));
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\n"));
        }
        
        /// <summary>
        /// Runs base initialization first, then builds the control tree, then attaches the
        /// dependency list that the constructor stored in the static field. The constructor has
        /// completed before this instance method can run, so the field is set by then.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void FrameworkInitialize() {
            base.FrameworkInitialize();
            @__BuildControlTree(this);
            this.AddWrappedFileDependencies(@__fileDependencies);
        }
        
        /// <summary>
        /// Returns a fixed hash identifying this page type to the page framework. It must stay the
        /// same across calls and instances.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override int GetTypeHashCode() {
            return 1656650397;
        }
        
        /// <summary>
        /// Handles the request through the base page pipeline without adding any behaviour of its
        /// own.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override void ProcessRequest(global::System.Web.HttpContext context) {
            base.ProcessRequest(context);
        }
    }
}
