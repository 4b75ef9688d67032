/*
 * Renders a printable view of one helpdesk ticket as a complete HTML page. The page has a header
 * with the ticket number and logo. When the inherited hasaccess flag is true, it adds movable
 * fieldsets for the requesting user and copied users, extra user data, ticket details,
 * attachments, custom fields, assets, events and notes. The constructor records the page's file
 * dependencies once per type. FrameworkInitialize then builds a control tree holding a single form
 * and installs two render delegates. At render time the page delegate writes the head, scripts and
 * header and, only with access, renders the form, whose own delegate writes the fieldsets. All
 * data comes from inherited DataTables and fields that must be filled before rendering starts.
 */
namespace ASP {
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Data.Common;
    using System.Data.Linq;
    using System.Diagnostics;
    using System.Linq;
    using System.Linq.Expressions;
    using System.Security.Principal;
    using System.Web;
    using System.Web.Caching;
    using System.Web.Configuration;
    using System.Web.Compilation;
    using System.Web.Profile;
    using System.Web.Security;
    using System.Web.SessionState;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;
    using System.Web.UI.WebControls.WebParts;
    using System.Web.UI.MobileControls;
    using System.Web.UI;
    using System.Xml.XPath;
    using System.Xml.Serialization;
    using ASP;
    
    
    /// <summary>
    /// Page handler for ~/helpdesk/PrintPreview.aspx, built on helpdesk_PrintPreview. That base
    /// class supplies every data member read here, such as user, ccusers, ticketdetails, notes,
    /// hdheader and hasaccess, since none of them is declared in this class. IRequiresSessionState
    /// gives the request session access, which the head script needs when it checks
    /// Session["custompage.aspx"].
    /// </summary>
    public class helpdesk_printpreview_aspx : global::helpdesk_PrintPreview, System.Web.IHttpHandler, System.Web.SessionState.IRequiresSessionState {
        
        /// <summary>
        /// Static, so it covers the whole application domain. It becomes true after the first
        /// constructor has built the dependency list, and later instances then skip that work and
        /// reuse __fileDependencies.
        /// </summary>
        private static bool @__initialized;
        
        /// <summary>
        /// Dependency object built once from the .aspx and .cs paths and attached to every instance
        /// in FrameworkInitialize. It is typed as object because it is only handed back to
        /// AddWrappedFileDependencies and never inspected.
        /// </summary>
        private static object @__fileDependencies;
        
        /// <summary>
        /// Sets the page's virtual path on every new instance, but builds the shared dependency
        /// list only while __initialized is still false, so the array below is created at most once
        /// per type in normal use.
        /// </summary>
        public helpdesk_printpreview_aspx() {
            string[] dependencies;
            this.AppRelativeVirtualPath = "~/helpdesk/PrintPreview.aspx";
            if ((helpdesk_printpreview_aspx.@__initialized == false)) {
                dependencies = new string[2];
                dependencies[0] = "~/helpdesk/PrintPreview.aspx";
                dependencies[1] = "~/helpdesk/PrintPreview.aspx.cs";
                // GetWrappedFileDependencies turns the two app-relative paths, the markup file and
                // its code file, into the object later given to AddWrappedFileDependencies, which
                // ties this page type to changes in either file.
                helpdesk_printpreview_aspx.@__fileDependencies = this.GetWrappedFileDependencies(dependencies);
                helpdesk_printpreview_aspx.@__initialized = true;
            }
        }
        
        /// <summary>
        /// Creates the page's only form, stores it in the inherited form1 field and sets its ID. It
        /// installs __Renderform1 as the form's render delegate, so the form's content comes
        /// entirely from that method rather than from child controls. It is called once, from
        /// __BuildControlTree.
        /// </summary>
        private System.Web.UI.HtmlControls.HtmlForm @__BuildControlform1() {
            System.Web.UI.HtmlControls.HtmlForm @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlForm();
            this.form1 = @__ctrl;
            @__ctrl.ID = "form1";
            @__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.@__Renderform1));
            return @__ctrl;
        }
        
        /// <summary>
        /// Writes the inner markup of form1. It runs only when __Render__control1 renders
        /// Controls[0], which happens only if hasaccess is true. It reads user.Rows[0] and
        /// ticketdetails.Rows[0] without checks, so both tables need at least one row. The
        /// lastupdater, files, customfields, assets, schedule and notes tables must be non-null
        /// even when they are empty. Each fieldset legend carries hidden move and close icons that
        /// the head script shows on hover.
        /// </summary>
        private void @__Renderform1(System.Web.UI.HtmlTextWriter @__w, System.Web.UI.Control parameterContainer) {
            @__w.Write("\n            <fieldset>\n                <legend>\n                    <img class=\"sort\" " +
                    "style=\"visibility: hidden; margin-right: 2px;\" width=\"12\" height=\"12\" alt=\"\"" +
                    " src=\"");
            // Every image and page URL in this file starts with the value of
            // LS.General.PathPrefix(). A new or changed URL should keep that prefix in front of
            // its relative part, like all the others here.
            @__w.Write(LS.General.PathPrefix());
            @__w.Write("images/move.png\">\n                    <img class=\"removefieldset\" style=\"visibil" +
                    "ity: hidden; margin-right: 2px;\" width=\"12\" height=\"12\" alt=\"\" src=\"");
            @__w.Write(LS.General.PathPrefix());
            @__w.Write("images/closesmall.png\">\n                    <span><img width=\"24\" height=\"2" +
                    "4\" alt=\"\" src=\"");
            @__w.Write(LS.General.PathPrefix());
            @__w.Write("images/usersbig.png\" align=\"absbottom\">&nbsp;");
            @__w.Write(LS.Tr.Do("User info", LS.Tr.TranslationEncoding.Html));
            @__w.Write("</span>\n                </legend>\n                <div style=\"width: 100%; f" +
                    "loat: left;\">\n                    ");
            // Chooses the avatar source. When both username and userdomain are non-empty, the
            // thumbnail is requested by account (user plus domain). Otherwise it is requested by
            // display name plus uid. For example, a user with a username but an empty domain falls
            // to the second branch, because both values must be present.
            if (((user.Rows[0]["username"].ToString() != "") 
                        && (user.Rows[0]["userdomain"].ToString() != ""))) {
                @__w.Write("\n                        <img src=\"");
                @__w.Write(LS.General.PathPrefix());
                @__w.Write("thumbnail.aspx?user=");
                @__w.Write(System.Web.HttpUtility.UrlEncode(user.Rows[0]["username"].ToString()));
                @__w.Write("&domain=");
                @__w.Write(System.Web.HttpUtility.UrlEncode(user.Rows[0]["userdomain"].ToString()));
                @__w.Write("&size=32&name=");
                @__w.Write(System.Web.HttpUtility.HtmlEncode(user.Rows[0]["name"]));
                // GetUserImageVersion gets an empty first argument and then the domain and
                // username for account users. Its return value is written straight after the name
                // value, so it becomes part of the src query string.
                @__w.Write(LS.WS.HelpdeskActions.GetUserImageVersion("", user.Rows[0]["userdomain"].ToString(), user.Rows[0]["username"].ToString()));
                @__w.Write("\" alt=\"\" width=\"32\" height=\"32\" style=\"float: left;\" class=\"avatar\"/>\n  " +
                        "                  ");
            }
            else {
                @__w.Write("\n                        <img src=\"");
                @__w.Write(LS.General.PathPrefix());
                @__w.Write("thumbnail.aspx?user=");
                @__w.Write(System.Web.HttpUtility.UrlEncode(user.Rows[0]["name"].ToString()));
                @__w.Write("&size=32&uid=");
                @__w.Write(System.Web.HttpUtility.HtmlEncode(user.Rows[0]["userid"]));
                @__w.Write("&name=");
                @__w.Write(System.Web.HttpUtility.UrlEncode(user.Rows[0]["name"].ToString()));
                // Non-account users pass only their user id to GetUserImageVersion, with empty
                // domain and username arguments, which mirrors the account branch above.
                @__w.Write(LS.WS.HelpdeskActions.GetUserImageVersion(user.Rows[0]["userid"].ToString(), "", ""));
                @__w.Write("\" alt=\"\" width=\"32\" height=\"32\" style=\"float: left;\" class=\"avatar\"/>\n   " +
                        "                 ");
            }
            @__w.Write("\n                    <span style=\"float: left; padding-left: 5px; white-spac" +
                    "e: nowrap;\" title=\"");
            // The tooltip joins the name, a space and the email in angle brackets, then
            // HTML-encodes the whole string. For name N and email E the title is "N <E>", written
            // out as N &lt;E&gt;. With an empty email the title is the name followed by a single
            // trailing space.
            @__w.Write(System.Web.HttpUtility.HtmlEncode(string.Concat(user.Rows[0]["name"], " ", ((user.Rows[0]["email"].ToString() == "") 
                                    ? "" : string.Concat("<", user.Rows[0]["email"], ">")))));
            @__w.Write("\">\n                        <b>");
            @__w.Write(System.Web.HttpUtility.HtmlEncode(user.Rows[0]["name"]));
            @__w.Write("</b>\n                        ");
            // Under the bold name, the email appears on its own line between literal &lt; and &gt;
            // entities. This happens only when the email column is non-empty, so users without one
            // show only their name.
            if ((user.Rows[0]["email"].ToString() != "")) {
                @__w.Write("\n                            <br/>&lt;");
                @__w.Write(System.Web.HttpUtility.HtmlEncode(user.Rows[0]["email"]));
                @__w.Write("&gt;\n                    ");
            }
            @__w.Write("\n                    </span>\n                </div>\n                <table style" +
                    "=\"margin-top: 5px; float: left;\">\n                    ");
            // The company/address row appears when either value is present. Inside it, the bold
            // company line comes first, with " - department" added only when a department is set,
            // and then the address. With an empty company and a non-empty address, the row holds
            // only the address. The department is ignored whenever the company is empty.
            if (((user.Rows[0]["address"].ToString() != "") 
                        || (user.Rows[0]["company"].ToString() != ""))) {
                @__w.Write("\n                        <tr>\n                            <td colspan=\"");
                @__w.Write("2\" valign=\"top\"> ");
                if ((user.Rows[0]["company"].ToString() != "")) {
                    @__w.Write("<b>");
                    @__w.Write(System.Web.HttpUtility.HtmlEncode(user.Rows[0]["company"]));
                    if ((user.Rows[0]["department"].ToString() != "")) {
                        @__w.Write(" - ");
                        @__w.Write(System.Web.HttpUtility.HtmlEncode(user.Rows[0]["department"]));
                    }
                    @__w.Write("</b><br />");
                }
                @__w.Write(System.Web.HttpUtility.HtmlEncode(user.Rows[0]["address"]));
                @__w.Write("</td>\n                        </tr>\n                    ");
            }
            // The telephone and mobile rows are independent of each other. Each is shown only when
            // its column is non-empty, with its own icon and the HTML-encoded value.
            if ((user.Rows[0]["telephone"].ToString() != "")) {
                @__w.Write("\n                        <tr>\n                            <td width=\"16\" al" +
                        "ign=\"right\" valign=\"top\"><img src=\"");
                @__w.Write(LS.General.PathPrefix());
                @__w.Write("images/tel2.gif\" width=\"18\" height=\"15\" hspace=\"4\" /></td>\n            " +
                        "                <td>");
                @__w.Write(System.Web.HttpUtility.HtmlEncode(user.Rows[0]["telephone"]));
                @__w.Write("</td>\n                        </tr>\n                    ");
            }
            if ((user.Rows[0]["mobile"].ToString() != "")) {
                @__w.Write("\n                        <tr>\n                            <td width=\"16\" al" +
                        "ign=\"right\" valign=\"top\"><img src=\"");
                @__w.Write(LS.General.PathPrefix());
                @__w.Write("images/mobile-phone.png\" width=\"16\" height=\"16\" hspace=\"4\" /></td>\n         " +
                        "                   <td>");
                @__w.Write(System.Web.HttpUtility.HtmlEncode(user.Rows[0]["mobile"]));
                @__w.Write("</td>\n                        </tr>\n                    ");
            }
            // Ticket statistics appear only when nroftickets is greater than one. With a count of
            // 1 or 0, the count and the first and last dates are all left out. firstticket and
            // lastticket use the current user's DateFormat followed by " HH:mm", so the time is
            // always shown in 24-hour form.
            if ((nroftickets > 1)) {
                @__w.Write("\n                        <tr>\n                            <td align=\"right\"" +
                        " valign=\"top\" style=\"white-space: nowrap;\"><b># ");
                @__w.Write(LS.Tr.Do("tickets", LS.Tr.TranslationEncoding.Html));
                @__w.Write(":</b>&nbsp;</td>\n                            <td>");
                @__w.Write(nroftickets);
                @__w.Write("</td>\n                        </tr>\n                        <tr>\n       " +
                        "                     <td align=\"right\" valign=\"top\"><b>");
                @__w.Write(LS.Tr.Do("First", LS.Tr.TranslationEncoding.Html));
                @__w.Write(":</b>&nbsp;</td>\n                            <td>");
                @__w.Write(firstticket.ToString((LS.User.Current().DateFormat + " HH:mm")));
                @__w.Write("</td>\n                        </tr>\n                        <tr>\n           " +
                        "                 <td align=\"right\" valign=\"top\"><b>");
                @__w.Write(LS.Tr.Do("Last", LS.Tr.TranslationEncoding.Html));
                @__w.Write(":</b>&nbsp;</td>\n                            <td>");
                @__w.Write(lastticket.ToString((LS.User.Current().DateFormat + " HH:mm")));
                @__w.Write("</td>\n                        </tr>\n                    ");
            }
            // The info value sits in a 100px div with word-wrap, so long unbroken text wraps
            // inside the cell instead of widening the table.
            if ((user.Rows[0]["info"].ToString() != "")) {
                @__w.Write("\n                        <tr>\n                            <td width=\"16\" al" +
                        "ign=\"right\" valign=\"top\" style=\"color: #2222bb;\"><b>");
                @__w.Write(LS.Tr.Do("Info", LS.Tr.TranslationEncoding.Html));
                @__w.Write(":</b>&nbsp;</td>\n                            <td><div style=\"width: 100px; w" +
                        "ord-wrap: break-word; color: #2222bb;\">");
                @__w.Write(System.Web.HttpUtility.HtmlEncode(user.Rows[0]["info"]));
                @__w.Write("</div></td>\n                        </tr>\n                    ");
            }
            @__w.Write("\n                </table>\n                ");
            // Each copied user in ccusers gets a separator line and the same identity block as the
            // main user, with 30px avatars instead of 32px. The department, ticket statistics and
            // info rows are left out. An empty ccusers table writes nothing here.
            foreach (DataRow row in ccusers.Rows) {
                @__w.Write("\n                    <hr style=\"color: #fff; float: left; width: 100%; border-" +
                        "color: #fff; opacity: 0.35;\"/>\n                    <div style=\"width: 100%; floa" +
                        "t: left; margin-top: 10px; position: relative;\">\n                        ");
                if (((row["username"].ToString() != "") 
                            && (row["userdomain"].ToString() != ""))) {
                    @__w.Write("\n                            <img src=\"");
                    @__w.Write(LS.General.PathPrefix());
                    @__w.Write("thumbnail.aspx?user=");
                    @__w.Write(System.Web.HttpUtility.UrlEncode(row["username"].ToString()));
                    @__w.Write("&domain=");
                    @__w.Write(System.Web.HttpUtility.UrlEncode(row["userdomain"].ToString()));
                    @__w.Write("&size=30&name=");
                    @__w.Write(System.Web.HttpUtility.UrlEncode(row["name"].ToString()));
                    @__w.Write(LS.WS.HelpdeskActions.GetUserImageVersion("", row["userdomain"].ToString(), row["username"].ToString()));
                    @__w.Write("\" alt=\"\" width=\"30\" height=\"30\" style=\"float: left;\" class=\"avatar" +
                            "\"/>\n                        ");
                }
                else {
                    @__w.Write("\n                            <img src=\"");
                    @__w.Write(LS.General.PathPrefix());
                    @__w.Write("thumbnail.aspx?user=");
                    @__w.Write(System.Web.HttpUtility.UrlEncode(row["name"].ToString()));
                    @__w.Write("&size=30&uid=");
                    @__w.Write(System.Web.HttpUtility.HtmlEncode(row["userid"]));
                    @__w.Write("&name=");
                    @__w.Write(System.Web.HttpUtility.UrlEncode(row["name"].ToString()));
                    @__w.Write(LS.WS.HelpdeskActions.GetUserImageVersion(row["userid"].ToString(), "", ""));
                    @__w.Write("\" alt=\"\" width=\"30\" height=\"30\" style=\"float: left;\" class=\"avatar" +
                            "\"/>\n                        ");
                }
                @__w.Write("\n                        <span style=\"float: left; padding-left: 5px; white-" +
                        "space: nowrap;\" title=\"");
                @__w.Write(System.Web.HttpUtility.HtmlEncode(string.Concat(row["name"], " ", ((row["email"].ToString() == "") 
                                        ? "" : string.Concat("<", row["email"], ">")))));
                @__w.Write("\">\n                            <b>");
                @__w.Write(System.Web.HttpUtility.HtmlEncode(row["name"]));
                @__w.Write("</b>\n                            ");
                if ((row["email"].ToString() != "")) {
                    @__w.Write("\n                                <br/>&lt;");
                    @__w.Write(System.Web.HttpUtility.HtmlEncode(row["email"]));
                    @__w.Write("&gt;\n                            ");
                }
                @__w.Write("\n                        </span>\n                    </div>\n                    " +
                        "<table style=\"margin-top: 5px; float: left;\">\n                        ");
                if (((row["address"].ToString() != "") 
                            || (row["company"].ToString() != ""))) {
                    @__w.Write("\n                            <tr>\n                                <td co" +
                            "lspan=\"2\" valign=\"top\"> ");
                    if ((row["company"].ToString() != "")) {
                        @__w.Write("<b>");
                        @__w.Write(System.Web.HttpUtility.HtmlEncode(row["company"]));
                        @__w.Write("</b><br />");
                    }
                    @__w.Write(System.Web.HttpUtility.HtmlEncode(row["address"]));
                    @__w.Write("\n                                </td>\n                            " +
                            "</tr>\n                        ");
                }
                if ((row["telephone"].ToString() != "")) {
                    @__w.Write("\n                            <tr>\n                                <td widt" +
                            "h=\"16\" valign=\"top\"><img src=\"");
                    @__w.Write(LS.General.PathPrefix());
                    @__w.Write("images/tel2.gif\" width=\"18\" height=\"15\" /></td>\n                      " +
                            "          <td>");
                    @__w.Write(System.Web.HttpUtility.HtmlEncode(row["telephone"]));
                    @__w.Write("</td>\n                            </tr>\n                        ");
                }
                if ((row["mobile"].ToString() != "")) {
                    @__w.Write("\n                            <tr>\n                                <td widt" +
                            "h=\"16\" valign=\"top\"><img src=\"");
                    @__w.Write(LS.General.PathPrefix());
                    @__w.Write("images/mobile-phone.png\" width=\"16\" height=\"16\" /></td>\n                " +
                            "                <td>");
                    @__w.Write(System.Web.HttpUtility.HtmlEncode(row["mobile"]));
                    @__w.Write("</td>\n                            </tr>\n                        ");
                }
                @__w.Write("\n                    </table>\n                ");
            }
            // Closes the user fieldset and opens the extra info fieldset. Its extraUserData div is
            // left empty here. The head script either fills it from CustomPage.aspx or removes the
            // whole fieldset.
            @__w.Write("\n            </fieldset>\n            <fieldset>\n                <legend>\n " +
                    "                   <img class=\"sort\" style=\"visibility: hidden; margin-right: 2p" +
                    "x;\" width=\"12\" height=\"12\" alt=\"\" src=\"");
            @__w.Write(LS.General.PathPrefix());
            @__w.Write("images/move.png\">\n                    <img class=\"removefieldset\" style=\"visibi" +
                    "lity: hidden; margin-right: 2px;\" width=\"12\" height=\"12\" alt=\"\" src=\"");
            @__w.Write(LS.General.PathPrefix());
            @__w.Write("images/closesmall.png\">\n                    <span><img width=\"24\" height=\"24" +
                    "\" alt=\"\" src=\"");
            @__w.Write(LS.General.PathPrefix());
            @__w.Write("images/user-info24.png\" align=\"absbottom\">&nbsp;");
            @__w.Write(LS.Tr.Do("Extra info", LS.Tr.TranslationEncoding.Html));
            @__w.Write("</span>\n                </legend>\n                <div id=\"extraUserData\" st" +
                    "yle=\"float: left; width: 240px; padding: 5px;\"></div>\n            </fieldset>\n  " +
                    "          <fieldset>\n                <legend>\n                    <img class=\"s" +
                    "ort\" style=\"visibility: hidden; margin-right: 2px;\" width=\"12\" height=\"12\" alt" +
                    "=\"\" src=\"");
            @__w.Write(LS.General.PathPrefix());
            @__w.Write("images/move.png\">\n                    <img class=\"removefieldset\" style=\"visibi" +
                    "lity: hidden; margin-right: 2px;\" width=\"12\" height=\"12\" alt=\"\" src=\"");
            @__w.Write(LS.General.PathPrefix());
            @__w.Write("images/closesmall.png\">\n                    <span><img width=\"24\" height=\"24" +
                    "\" alt=\"\" src=\"");
            @__w.Write(LS.General.PathPrefix());
            @__w.Write("images/starnew.png\" align=\"absbottom\">&nbsp;");
            @__w.Write(LS.Tr.Do("Ticket info", LS.Tr.TranslationEncoding.Html));
            @__w.Write("</span>\n                </legend>\n                <table width=\"100%\">\n     " +
                    "               <tr>\n                        <td valign=\"top\"><b>");
            @__w.Write(LS.Tr.Do("Subject", LS.Tr.TranslationEncoding.Html));
            @__w.Write(":</b></td>\n                        <td><div style=\"width: 100%; white-space: w" +
                    "rap; word-break: break-word;\">");
            @__w.Write(System.Web.HttpUtility.HtmlEncode(ticketdetails.Rows[0]["subject"]));
            @__w.Write("</div></td>\n                    </tr>\n                    <tr>\n            " +
                    "            <td><b>");
            @__w.Write(LS.Tr.Do("Creation date", LS.Tr.TranslationEncoding.Html));
            @__w.Write(":</b></td>\n                        <td>");
            // The creation date is cast straight to DateTime, so the ticket's date column must
            // hold a non-null DateTime or rendering fails. Unlike the event and note dates further
            // down, no try/catch guards it.
            @__w.Write(System.Web.HttpUtility.HtmlEncode(((System.DateTime)(ticketdetails.Rows[0]["date"])).ToString((LS.User.Current().DateFormat + " HH:mm"))));
            @__w.Write("&nbsp;");
            // agentinitiated is read through its string form with bool.Parse, which accepts only
            // True or False, ignoring case and surrounding spaces. A DBNull value turns into an
            // empty string, and bool.Parse throws on that. When the value is true, a parenthesised
            // LS.Tr.Do label follows the date.
            @__w.Write(((bool.Parse(ticketdetails.Rows[0]["agentinitiated"].ToString())) 
                            ? ("(" 
                                + (LS.Tr.Do("agent initiated", LS.Tr.TranslationEncoding.Html) + ")"))
                            : ""));
            @__w.Write("</td>\n                    </tr>\n                    ");
            // The last-update line is written only when lastupdater has at least one row. Only its
            // first row is used, for both the date and the name.
            if ((lastupdater.Rows.Count > 0)) {
                @__w.Write("\n                        <tr>\n                            <td><b>");
                @__w.Write(LS.Tr.Do("Last updated", LS.Tr.TranslationEncoding.Html));
                @__w.Write(":</b></td>\n                            <td>");
                @__w.Write(System.Web.HttpUtility.HtmlEncode(((System.DateTime)(lastupdater.Rows[0]["date"])).ToString((LS.User.Current().DateFormat + " HH:mm"))));
                @__w.Write("&nbsp;<b>");
                @__w.Write(LS.Tr.Do("by", LS.Tr.TranslationEncoding.Html));
                @__w.Write("</b>&nbsp;");
                @__w.Write(System.Web.HttpUtility.HtmlEncode(lastupdater.Rows[0]["name"]));
                @__w.Write("</td>\n                        </tr>\n                    ");
            }
            @__w.Write("\n                    <tr>\n                        <td><b>");
            @__w.Write(LS.Tr.Do("Source", LS.Tr.TranslationEncoding.Html));
            @__w.Write(":</b></td>\n                        <td><img src=\"");
            @__w.Write(LS.General.PathPrefix());
            @__w.Write("images/");
            @__w.Write(System.Web.HttpUtility.HtmlEncode(ticketdetails.Rows[0]["sourceicon"]));
            @__w.Write("\" align=\"absbottom\" width=\"16\" height=\"16\"/>&nbsp;");
            // The source name from the ticket row is the first argument to LS.Tr.Do, while the
            // sourceicon file name is placed under images/ on the line before.
            @__w.Write(LS.Tr.Do(ticketdetails.Rows[0]["sourcename"].ToString(), LS.Tr.TranslationEncoding.Html));
            @__w.Write("</td>\n                    </tr>\n                    <tr>\n                 " +
                    "       <td><b>");
            @__w.Write(LS.Tr.Do("State", LS.Tr.TranslationEncoding.Html));
            @__w.Write(":</b></td>\n                        <td><span class=\"Cstate\" style=\"border-ra" +
                    "dius: 6px; padding: 2px 5px; float: left; background-color: ");
            // The state badge makes two cache lookups by ticketstateid, one with
            // TranslationAttribute.Color and one with TranslationAttribute.Name. The colour
            // becomes the badge background, while the text stays white and bold.
            @__w.Write(System.Web.HttpUtility.HtmlEncode(LS.Controllers.CacheController.GetItemFromCache(LS.Enums.CacheItem.TicketStates, LS.Enums.TranslationAttribute.Color, ticketdetails.Rows[0]["ticketstateid"].ToString(), null)));
            @__w.Write("; font-weight: bold; color: white; box-shadow: 2px 2px 6px #bbb; margin: 0px" +
                    " 6px 6px 0px;\">");
            @__w.Write(System.Web.HttpUtility.HtmlEncode(LS.Controllers.CacheController.GetItemFromCache(LS.Enums.CacheItem.TicketStates, LS.Enums.TranslationAttribute.Name, ticketdetails.Rows[0]["ticketstateid"].ToString(), null)));
            @__w.Write("</span></td>\n                    </tr>\n                    <tr>\n               " +
                    "         <td><b>");
            @__w.Write(LS.Tr.Do("Agent", LS.Tr.TranslationEncoding.Html));
            @__w.Write(":</b></td>\n                        <td>\n                            ");
            // An empty agentname leaves the ticket shown with a red LS.Tr.Do label. Otherwise the
            // agent's name is shown, followed by the agentemail value between &lt; and &gt;, which
            // appear even when the email is empty.
            if ((ticketdetails.Rows[0]["agentname"].ToString() != "")) {
                @__w.Write("\n                                    <span>");
                @__w.Write(System.Web.HttpUtility.HtmlEncode(ticketdetails.Rows[0]["agentname"]));
                @__w.Write("</span>\n                                    <span>&lt;");
                @__w.Write(System.Web.HttpUtility.HtmlEncode(ticketdetails.Rows[0]["agentemail"]));
                @__w.Write("&gt;</span>\n                                ");
            }
            else {
                @__w.Write("\n                                    <span style=\"color: red;\">");
                @__w.Write(LS.Tr.Do("Unassigned", LS.Tr.TranslationEncoding.Html));
                @__w.Write("</span>\n                                ");
            }
            @__w.Write("\n                        </td>\n                    </tr>\n                  " +
                    "  <tr>\n                        <td><b>");
            @__w.Write(LS.Strings.UCaseFirst(LS.Tr.Do("Ticket type", LS.Tr.TranslationEncoding.Html)));
            @__w.Write(":</b></td>\n                        <td>\n                            <img alt=\"" +
                    "\" src=\"");
            @__w.Write(LS.General.PathPrefix());
            @__w.Write("helpdesk/icons/");
            // The ticket-type icon comes from the cache by tickettypeid with
            // TranslationAttribute.Icon and is placed under helpdesk/icons/. The type name comes
            // from the same cache with TranslationAttribute.Name.
            @__w.Write(LS.Controllers.CacheController.GetItemFromCache(LS.Enums.CacheItem.TicketTypes, LS.Enums.TranslationAttribute.Icon, ticketdetails.Rows[0]["tickettypeid"].ToString(), null));
            @__w.Write("\" align=\"absbottom\" width=\"16\" height=\"16\"/>\n                            <sp" +
                    "an style=\"font-weight: bold;\" class=\"Ctype\">");
            @__w.Write(System.Web.HttpUtility.HtmlEncode(LS.Controllers.CacheController.GetItemFromCache(LS.Enums.CacheItem.TicketTypes, LS.Enums.TranslationAttribute.Name, ticketdetails.Rows[0]["tickettypeid"].ToString(), null)));
            @__w.Write("</span>\n                        </td>\n                    </tr>\n                 " +
                    "   <tr>\n                        <td><b>");
            @__w.Write(LS.Tr.Do("Team", LS.Tr.TranslationEncoding.Html));
            @__w.Write(":</b></td>\n                        <td>\n                            <img align" +
                    "=\"absbottom\" src=\"");
            @__w.Write(LS.General.PathPrefix());
            @__w.Write("images/group.png\" width=\"16\" height=\"16\" />\n                            <sp" +
                    "an class=\"Cteam\" style=\"color: ");
            // The team colour is taken from the ticket row and used as the text colour of the team
            // span. The team name comes from the cache by teamid.
            @__w.Write(System.Web.HttpUtility.HtmlEncode(ticketdetails.Rows[0]["teamcolor"]));
            @__w.Write(";\">");
            @__w.Write(System.Web.HttpUtility.HtmlEncode(LS.Controllers.CacheController.GetItemFromCache(LS.Enums.CacheItem.Teams, LS.Enums.TranslationAttribute.Name, ticketdetails.Rows[0]["teamid"].ToString(), null)));
            @__w.Write("</span>\n                        </td>\n                    </tr>\n                 " +
                    "   ");
            // The attachments row appears whenever files has any rows, even if all of them are
            // marked deleted. In that case the label shows above an empty ticketfiles list,
            // because deleted rows are skipped in the loop.
            if ((files.Rows.Count > 0)) {
                @__w.Write("\n                        <tr>\n                            <td valign=\"top" +
                        "\"><b>");
                @__w.Write(LS.Tr.Do("Attachments", LS.Tr.TranslationEncoding.Html));
                @__w.Write(":</b></td>\n                            <td>\n                                <" +
                        "div style=\"width: 100%; float: left;max-width: 1200px; ");
                @__w.Write("\">\n                                    <div id=\"contfiles\">\n                " +
                        "                        <div id=\"ticketfiles\">\n                               " +
                        "             ");
                foreach (DataRow row in files.Rows) {
                    // Convert.ToBoolean reads the deleted flag from the row. Only rows whose flag
                    // converts to false are listed, and each one is written as a div carrying its
                    // bithash as data-hash.
                    if ((Convert.ToBoolean(row["deleted"]) == false)) {
                        @__w.Write("\n                                                <div class=\"attach\" data-hash=\"");
                        @__w.Write(row["bithash"]);
                        @__w.Write("\">\n                                                    <a data-fid=\"");
                        // Each link carries the file id as data-fid. It points at
                        // HelpdeskActions.aspx with action getattachement, the file's uid and the
                        // note id as nid. The head script cancels clicks on links inside the form,
                        // so these links do not navigate in this view.
                        @__w.Write(row["fileid"]);
                        @__w.Write("\" href=\"");
                        @__w.Write(LS.General.PathPrefix());
                        @__w.Write("helpdesk/HelpdeskActions.aspx?action=getattachement&fileuid=");
                        @__w.Write(System.Web.HttpUtility.HtmlEncode(row["uid"]));
                        @__w.Write("&nid=");
                        @__w.Write(row["noteid"]);
                        @__w.Write("\" ");
                        // A file whose LS.General.GetIcon result is picture.png gets
                        // rel="lightbox". The same GetIcon result is also written below as the
                        // icon file name, so both the link marker and the icon depend on one
                        // mapping.
                        if ((LS.General.GetIcon(row["filename"].ToString()) == "picture.png")) {
                            @__w.Write("rel=\"lightbox\"");
                        }
                        @__w.Write(">\n                                                    <img align=\"ab" +
                                "sbottom\" src=\"");
                        @__w.Write(LS.General.PathPrefix());
                        @__w.Write("images/");
                        @__w.Write(System.Web.HttpUtility.HtmlEncode(LS.General.GetIcon(row["filename"].ToString())));
                        @__w.Write("\" alt=\"\" width=\"16\" height=\"16\" /> ");
                        @__w.Write(System.Web.HttpUtility.HtmlEncode(LS.Strings.Shorten(row["filename"].ToString(), 50, 4)));
                        @__w.Write("</a>\n                                                </div>\n     " +
                                "                                       ");
                    }
                }
                @__w.Write("\n                                        </div>\n                         " +
                        "           </div>\n                                </div>\n                    " +
                        "        </td>\n                        </tr>\n                    ");
            }
            // Custom fields are added only when customfields has rows. ticketid and tickettypeid
            // are unboxed with (int), so those columns must hold Int32 values or the cast throws
            // an InvalidCastException.
            if ((customfields.Rows.Count != 0)) {
                this.Response.Write(LS.WS.HelpdeskActions.RenderTicketCustomFields(((int)(ticketdetails.Rows[0]["ticketid"])), ((int)(ticketdetails.Rows[0]["tickettypeid"])), false));
            }
            @__w.Write(" \n                    <tr>\n                        <td valign=\"top\"><b>");
            @__w.Write(LS.Tr.Do("Description", LS.Tr.TranslationEncoding.Html));
            @__w.Write(":</b></td>\n                        <td>\n                            <div styl" +
                    "e=\"word-wrap: normal;\" id=\"description\">\n                                ");
            @__w.Write(ticketdetails.Rows[0]["description"].ToString());
            @__w.Write("\n                            </div>\n                        </td>\n            " +
                    "        </tr>\n                </table>\n            </fieldset>\n            ");
            // The assets fieldset is present only when assets has at least one row. Each row shows
            // the AssetTypeIcon10 image at 10x10 next to the encoded asset name. Its legend icons
            // are 10px, while the first three fieldsets use 12px.
            if ((assets.Rows.Count > 0)) {
                @__w.Write("\n                <fieldset>\n                    <legend>\n                  " +
                        "      <img class=\"sort\" style=\"visibility: hidden; margin-right: 2px;\" width" +
                        "=\"10\" height=\"10\" alt=\"\" src=\"");
                @__w.Write(LS.General.PathPrefix());
                @__w.Write("images/move.png\">\n                        <img class=\"removefieldset\" styl" +
                        "e=\"visibility: hidden; margin-right: 2px;\" width=\"10\" height=\"10\" alt=\"\" s" +
                        "rc=\"");
                @__w.Write(LS.General.PathPrefix());
                @__w.Write("images/closesmall.png\">\n                        <span><img width=\"24\" height" +
                        "=\"24\" alt=\"\" src=\"");
                @__w.Write(LS.General.PathPrefix());
                @__w.Write("images/block48.png\" align=\"absbottom\">&nbsp;");
                @__w.Write(LS.Tr.Do("Assets", LS.Tr.TranslationEncoding.Html));
                @__w.Write("</span>\n                    </legend>\n                    <table>\n        " +
                        "               ");
                foreach (DataRow row in assets.Rows) {
                    @__w.Write("\n                            <tr>\n                                <td al" +
                            "ign=\"left\" valign=\"top\"><img src=\"");
                    @__w.Write(LS.General.PathPrefix());
                    @__w.Write("images/");
                    @__w.Write(System.Web.HttpUtility.HtmlEncode(row["AssetTypeIcon10"]));
                    @__w.Write("\" width=\"10\" height=\"10\" hspace=\"3\" vspace=\"2\" /></td>\n            " +
                            "                    <td align=\"left\" valign=\"top\">\n               " +
                            "                         ");
                    @__w.Write(System.Web.HttpUtility.HtmlEncode(row["AssetName"]));
                    @__w.Write("\n                                </td>\n                            </tr>   \n" +
                            "                        ");
                }
                @__w.Write("   \n                    </table>\n               </fieldset>     \n        " +
                        "    ");
            }
            // The events fieldset is present only when schedule has rows. Each row shows a colour
            // dot, the date, the assigned agents in parentheses, the bold title and the grey
            // description.
            if ((schedule.Rows.Count > 0)) {
                @__w.Write("\n                <fieldset>\n                    <legend>\n                  " +
                        "      <img class=\"sort\" style=\"visibility: hidden; margin-right: 2px;\" width" +
                        "=\"10\" height=\"10\" alt=\"\" src=\"");
                @__w.Write(LS.General.PathPrefix());
                @__w.Write("images/move.png\">\n                        <img class=\"removefieldset\" styl" +
                        "e=\"visibility: hidden; margin-right: 2px;\" width=\"10\" height=\"10\" alt=\"\" s" +
                        "rc=\"");
                @__w.Write(LS.General.PathPrefix());
                @__w.Write("images/closesmall.png\">\n                        <span><img width=\"24\" height" +
                        "=\"24\" alt=\"\" src=\"");
                @__w.Write(LS.General.PathPrefix());
                @__w.Write("images/calendar24.png\" align=\"absbottom\">&nbsp;");
                @__w.Write(LS.Tr.Do("Events", LS.Tr.TranslationEncoding.Html));
                @__w.Write("</span>\n                    </legend>\n                    <table cellspacing=\"" +
                        "2\">\n                       ");
                foreach (DataRow row in schedule.Rows) {
                    @__w.Write("\n                            <tr>\n                                <td al" +
                            "ign=\"left\" valign=\"top\">\n                                    <div st" +
                            "yle=\"position: relative; width: 12px;\">\n               " +
                            "                         <span class=\"taskdot\" style=\"background-color: ");
                    // The event colour sets both background-color and color of the taskdot span.
                    // The style block draws that class as an 8px rounded dot placed absolutely in
                    // a 12px-wide cell.
                    @__w.Write(System.Web.HttpUtility.HtmlEncode(row["color"]));
                    @__w.Write("; color:  ");
                    @__w.Write(System.Web.HttpUtility.HtmlEncode(row["color"]));
                    @__w.Write(";\"></span>\n                                    </div>\n               " +
                            "                 </td>\n                                <td align=\"lef" +
                            "t\" valign=\"top\"><div style=\"width: 100px;\">");
                    // A DBNull or non-DateTime date makes the cast throw. The empty catch swallows
                    // that and leaves the date cell blank, so one bad row does not stop the page.
                    // Nothing partial is written, because Write runs only after ToString succeeds.
                    try {
                        @__w.Write(System.Web.HttpUtility.HtmlEncode(((System.DateTime)(row["date"])).ToString((LS.User.Current().DateFormat + " HH:mm"))));
                    }
                    catch {
                    }
                    @__w.Write("</div></td>\n             " +
                            "                   <td valign=\"top\">\n                                   " +
                            " <span style=\"\">\n                                        ");
                    // agentsForEvent holds the agentname of every agents row whose scheduleid
                    // equals this event's scheduleid. Both columns are unboxed as int. The filter
                    // scans the whole agents table once per event, so the work grows with the
                    // number of events times the number of agents.
                    System.Collections.Generic.List<string> agentsForEvent =
                        System.Linq.Enumerable.ToList(System.Linq.Enumerable.Select(System.Linq.Enumerable.Where(agents.AsEnumerable(),
                                (System.Func<System.Data.DataRow, bool>)(new System.Func<System.Data.DataRow, bool>(
                                    delegate (System.Data.DataRow agent) {
                                        return (int)agent["scheduleid"] == (int)row["scheduleid"];
                                    }))), (System.Func<System.Data.DataRow, string>)(new System.Func<System.Data.DataRow, string>(
                                    delegate (System.Data.DataRow agent) {
                                        return agent.Field<string>("agentname");
                                    }))));
                    @__w.Write("\n                                        (");
                    // The names are joined with a bare comma and wrapped in parentheses. Agents A
                    // and B give (A,B), and an event with no agents still shows (). Field<string>
                    // gives null for a DBNull name, and string.Join writes that as an empty entry.
                    @__w.Write(System.Web.HttpUtility.HtmlEncode(string.Join(",", agentsForEvent)));
                    @__w.Write(")\n                                    </span>\n                                </td>\n" +
                            "                                <td valign=\"top\"><span style=\"font-weight: bold;\">");
                    @__w.Write(System.Web.HttpUtility.HtmlEncode(row["title"]));
                    @__w.Write("</span>&nbsp;:&nbsp;<span style=\"color: grey;\">");
                    @__w.Write(System.Web.HttpUtility.HtmlEncode(row["description"]));
                    @__w.Write("</span></td>\n                            </tr>   \n                    " +
                            "    ");
                }
                @__w.Write("   \n                    </table>\n               </fieldset>     \n        " +
                        "    ");
            }
            // The notes fieldset is present only when notes has rows. All notes go into the
            // notesloadingdiv container, and the style block selects their colours through the
            // #notes ancestor.
            if ((notes.Rows.Count > 0)) {
                @__w.Write("\n                <fieldset>\n                    <legend>\n                  " +
                        "      <img class=\"sort\" style=\"visibility: hidden; margin-right: 2px;\" width" +
                        "=\"10\" height=\"10\" alt=\"\" src=\"");
                @__w.Write(LS.General.PathPrefix());
                @__w.Write("images/move.png\">\n                        <img class=\"removefieldset\" styl" +
                        "e=\"visibility: hidden; margin-right: 2px;\" width=\"10\" height=\"10\" alt=\"\" s" +
                        "rc=\"");
                @__w.Write(LS.General.PathPrefix());
                @__w.Write("images/closesmall.png\">\n                        <span><img width=\"24\" height" +
                        "=\"24\" alt=\"\" src=\"");
                @__w.Write(LS.General.PathPrefix());
                @__w.Write("images/notes32.png\" align=\"absbottom\">&nbsp;");
                @__w.Write(LS.Tr.Do("Notes", LS.Tr.TranslationEncoding.Html));
                @__w.Write("</span>\n                    </legend>\n                        <div id=\"notesw" +
                        "rap\" style=\"width: 659px;float:left;background-color:#ffffff; padding-top: 5px" +
                        ";\">\n                            <div id=\"notes\" style=\"width: 100%; float: left;" +
                        " margin-bottom: 5px;\">\n                                <div id=\"notesloadi" +
                        "ngdiv\" style=\"width: 100%;\">\n                                        ");
                // canViewAgentNotePreference decides whether the current user sees every type 2
                // note or only their own. It starts from hdSettings["showagentnotes"], and a value
                // TryParse cannot read leaves it false. An agent whose AgentId matches the
                // ticket's agentid, compared as strings, is then allowed in any case.
                bool canViewAgentNotePreference = false;
                bool.TryParse(hdSettings["showagentnotes"].ToString(), out canViewAgentNotePreference);
                if (LS.User.Current().IsAgent()) {
                    int agentIdIsLoggedInUser = LS.User.Current().AgentId;
                    if (agentIdIsLoggedInUser.ToString() == ticketdetails.Rows[0]["agentid"].ToString()) {
                        canViewAgentNotePreference = true;
                    }
                }
                // Agents who are not yet allowed get three more checks, in order and with
                // short-circuiting. The first is a row in htblticketsubscribers for them and this
                // ticket. The second is the canupdatehdtickets permission. The third is a row in
                // htblagentteam for them and the ticket's team. Each later check runs only when
                // the earlier ones failed. Non-agents keep whatever the setting gave.
                if ((!canViewAgentNotePreference && LS.User.Current().IsAgent())) {
                    if (((LS.DB.ExecuteDataset("SELECT subscriberid FROM htblticketsubscribers WHERE agentid = @agentId AND ticketid = @ti" +
                                "cketId", LS.DB.NewDBParameter("@agentId", LS.User.Current().AgentId), LS.DB.NewDBParameter("@ticketId", ticketdetails.Rows[0]["ticketid"])).Rows.Count > 0) 
                                || (LS.User.Current().IsInRole(LS.Enums.Permission.canupdatehdtickets) 
                                || (LS.DB.ExecuteDataset("SELECT webroleid FROM htblagentteam WHERE agentid = @agentId AND teamid = @teamId", LS.DB.NewDBParameter("@agentId", LS.User.Current().AgentId), LS.DB.NewDBParameter("@teamId", ticketdetails.Rows[0]["teamid"])).Rows.Count > 0)))) {
                        canViewAgentNotePreference = true;
                    }
                }
                // Notes are written in table order. notetype 2 uses the first layout and is
                // filtered by the flag above. notetype 1 uses the second layout with no filter.
                // Any other notetype value is skipped entirely. The (int) unboxing requires the
                // column to hold Int32.
                foreach (DataRow row in notes.Rows) {
                    if (((int)(row["notetype"]) == 2)) {
                        if ((canViewAgentNotePreference == false)) {
                            // Without permission, a type 2 note is still shown when its userid
                            // matches the current user's UserId, compared as strings. A user
                            // therefore sees their own type 2 notes whatever the setting says.
                            if ((row["userid"].ToString() != LS.User.Current().UserId.ToString())) {
                                continue;
                            }
                        }
                        @__w.Write("\n                                                    <div id=\"notenr");
                        @__w.Write(row["noteid"]);
                        @__w.Write("\" data-nid=\"");
                        @__w.Write(row["noteid"]);
                        @__w.Write("\" style=\"width: 100%; float: left; margin-bottom: 10px; padding-top: 5px;\">\n" +
                                "                                                        <table style=\"width: 100%; float: left;padding-bottom: 5px; table-layout: fixed;\">\n" +
                                "                                                            <tbody>\n" +
                                "                                                                <tr>\n" +
                                "                                                                    <td width=\"45\" valign=\"top\" style=\"position: relative;\">\n" +
                                "                                                                        <img src=\"");
                        @__w.Write(LS.General.PathPrefix());
                        @__w.Write("thumbnail.aspx?user=");
                        // The thumbnail user parameter falls back to the display name when
                        // username is empty. The domain and uid parameters are always sent, even
                        // when they are blank.
                        @__w.Write(System.Web.HttpUtility.UrlEncode(((row["username"].ToString() == "") 
                                        ? row["name"].ToString() : row["username"].ToString())));
                        @__w.Write("&domain=");
                        @__w.Write(System.Web.HttpUtility.UrlEncode(row["userdomain"].ToString()));
                        @__w.Write("&size=32&uid=");
                        @__w.Write(System.Web.HttpUtility.HtmlEncode(row["userid"]));
                        @__w.Write("&name=");
                        @__w.Write(System.Web.HttpUtility.UrlEncode(row["name"].ToString()));
                        @__w.Write(LS.WS.HelpdeskActions.GetUserImageVersion("", row["userdomain"].ToString(), row["username"].ToString()));
                        @__w.Write("\" style=\"float: left; margin-right: 5px;\" alt=\"\" width=\"32\" height=\"32\" class=\"avatar\"/>\n" +
                                "                                                                        <div class=\"notearrow ");
                        // A userid of "-1" switches the arrow, inner arrow and body classes to
                        // their system variants, which the style block draws in pink tones. Any
                        // other userid gets the internal variants in yellow tones. The same test
                        // appears three times, and all three must agree for a note to look
                        // consistent.
                        @__w.Write(((row["userid"].ToString() == "-1") 
                                        ? " notearrowsystem" : " notearrowinternal"));
                        @__w.Write("\"></div>\n" +
                                "                                                                        <div class=\"notearrow2 ");
                        @__w.Write(((row["userid"].ToString() == "-1") 
                                        ? " notearrow2system" : " notearrow2internal"));
                        @__w.Write("\"></div>\n" +
                                "                                                                        ");
                        // The files cell of a note row holds a nested DataTable, and the cast
                        // assumes every note row has one. A non-empty table adds the rotated
                        // paperclip over the avatar, the splitter line and the list of file links.
                        if ((((System.Data.DataTable)(row["files"])).Rows.Count > 0)) {
                            @__w.Write("<img class=\"paperclip\" alt=\"\" src=\"");
                            @__w.Write(LS.General.PathPrefix());
                            @__w.Write("images/paper_clip_attachment.png\" width=\"25\" height=\"25\"/>");
                        }
                        @__w.Write("\n                                                                    </td>\n" +
                                "                                                                    <td valign=\"top\" class=\"note");
                        @__w.Write(((row["userid"].ToString() == "-1") 
                                        ? " systemnote" : " internalnote"));
                        @__w.Write("\">\n                                                                        <div class=\"noteheader\">\n" +
                                "                                                                            <span style=\"float: left; padding-left: 5px; word-break: break-all; word-wrap: normal; overflow: hidden; width: 150px; white-space: nowrap;\">\n" +
                                "                                                                                ");
                        // Author display has three cases. Agents with cancustomizedashboard see a
                        // user.aspx popup link, but only for account authors with both a username
                        // and a domain. Other agents see a popup span whose rel is "hdu||"
                        // followed by the userid. Non-agents see only the bold name. The link's
                        // rel packs the account as "u||domain||username".
                        if (LS.User.Current().IsAgent()) {
                            if (((row["username"].ToString() != "") 
                                        && ((row["userdomain"].ToString() != "") 
                                        && LS.User.Current().IsInRole(LS.Enums.Permission.cancustomizedashboard)))) {
                                @__w.Write("\n                                                                                        " +
                                        "<a style=\"font-weight: bold; color: #000000;\" href=\"");
                                @__w.Write(LS.General.PathPrefix());
                                @__w.Write("user.aspx?username=");
                                @__w.Write(System.Web.HttpUtility.HtmlEncode(row["username"].ToString()));
                                @__w.Write("&userdomain=");
                                @__w.Write(System.Web.HttpUtility.HtmlEncode(row["userdomain"].ToString()));
                                @__w.Write("\" class=\"popup\" rel=\"u||");
                                @__w.Write(System.Web.HttpUtility.HtmlEncode(row["userdomain"].ToString()));
                                @__w.Write("||");
                                @__w.Write(System.Web.HttpUtility.HtmlEncode(row["username"].ToString()));
                                @__w.Write("\">");
                                @__w.Write(System.Web.HttpUtility.HtmlEncode(row["name"]));
                                @__w.Write("</a>\n                                                                                    ");
                            }
                            else {
                                @__w.Write("\n                                                                                        " +
                                        "<span class=\"popup clientname\" href=\"#\" rel=\"hdu||");
                                @__w.Write(System.Web.HttpUtility.HtmlEncode(row["userid"]));
                                @__w.Write("\" style=\"font-weight: bold;\">");
                                @__w.Write(System.Web.HttpUtility.HtmlEncode(row["name"]));
                                @__w.Write("</span>\n                                                                                    ");
                            }
                        }
                        else {
                            @__w.Write("\n                                                                                    <b>");
                            @__w.Write(System.Web.HttpUtility.HtmlEncode(row["name"]));
                            @__w.Write("</b>\n                                                                                ");
                        }
                        @__w.Write("\n                                                                            </span>\n" +
                                "                                                                            <span  style=\"float: right; margin-right: 5px; margin-left: 5px;\">");
                        // Same guard as for event dates: a date that cannot be cast leaves the
                        // right-hand header span empty instead of failing the page.
                        try {
                            @__w.Write(System.Web.HttpUtility.HtmlEncode(((System.DateTime)(row["date"])).ToString((LS.User.Current().DateFormat + " HH:mm"))));
                        }
                        catch {
                        }
                        @__w.Write("</span>\n                                                                        </div>\n" +
                                "                                                                        <div class=\"notetext\" data-noteid=\"");
                        @__w.Write(row["noteid"]);
                        @__w.Write("\" style=\"overflow: hidden; float: left; width: 95%; margin-top: 5px;" +
                                " margin-left: 10px;font-size:13px;padding: 10px;\">");
                        // The note body is followed directly by its appendage in the same notetext
                        // div. Both are written from the ToString of their row values.
                        @__w.Write(row["note"].ToString());
                        @__w.Write(row["appendage"].ToString());
                        @__w.Write("</div>\n                                                                        ");
                        if ((((System.Data.DataTable)(row["files"])).Rows.Count > 0)) {
                            @__w.Write("<hr class=\"notedatasplitter\"/>");
                        }
                        @__w.Write("\n                                                                        <div class=\"notefiles\" style=\"float: right; margin-right: 5px; margin-bottom: 7px;\">\n" +
                                "                                                                            ");
                        // Each file link uses the file's own uid, with the enclosing note's noteid
                        // as nid. It repeats the picture.png lightbox and icon logic used for the
                        // ticket attachments above.
                        foreach (DataRow dr in ((System.Data.DataTable)(row["files"])).Rows) {
                            @__w.Write("\n                                                                                <div class=\"attach\">\n" +
                                    "                                                                                    <a href=\"");
                            @__w.Write(LS.General.PathPrefix());
                            @__w.Write("helpdesk/HelpdeskActions.aspx?action=getattachement&fileuid=");
                            @__w.Write(System.Web.HttpUtility.HtmlEncode(dr["uid"]));
                            @__w.Write("&nid=");
                            @__w.Write(row["noteid"]);
                            @__w.Write("\" ");
                            if ((LS.General.GetIcon(dr["filename"].ToString()) == "picture.png")) {
                                @__w.Write("rel=\"lightbox\"");
                            }
                            @__w.Write(">\n                                                                                    <img align=\"absbottom\" src=\"");
                            @__w.Write(LS.General.PathPrefix());
                            @__w.Write("images/");
                            @__w.Write(System.Web.HttpUtility.HtmlEncode(LS.General.GetIcon(dr["filename"].ToString())));
                            @__w.Write("\" alt=\"\" width=\"16\" height=\"16\" />\n" +
                                    "                                                                                    ");
                            @__w.Write(System.Web.HttpUtility.HtmlEncode(LS.Strings.Shorten(dr["filename"].ToString(), 50, 4)));
                            @__w.Write("</a>\n                                                                                </div>\n" +
                                    "                                                                            ");
                        }
                        @__w.Write("\n                                                                        </div>\n" +
                                "                                                                    </td>\n" +
                                "                                                                </tr>\n" +
                                "                                                            </tbody>\n" +
                                "                                                        </table>\n" +
                                "                                                    </div>\n" +
                                "                                                ");
                    }
                    else {
                        // Type 1 notes use the second layout. A dtype of "-2" switches the arrows
                        // and body to the outside variants, drawn in purple tones in the style
                        // block. Any other dtype gives publicnote with the default grey arrow.
                        // Unlike type 2, this table has no fixed table layout, and its text
                        // margins are smaller.
                        if (((int)(row["notetype"]) == 1)) {
                            @__w.Write("\n            \n                                            <div id=\"notenr");
                            @__w.Write(row["noteid"]);
                            @__w.Write("\" data-nid=\"");
                            @__w.Write(row["noteid"]);
                            @__w.Write("\" style=\"width: 100%; float: left; margin-bottom: 10px; padding-top: 5px;\">\n" +
                                    "                                                <table style=\"width: 100%; float: left;padding-bottom: 5px;\">\n" +
                                    "                                                    <tbody>\n" +
                                    "                                                        <tr>\n" +
                                    "                                                            <td width=\"45\" valign=\"top\" style=\"position: relative;\">\n" +
                                    "                                                                <img align=\"absbottom\" src=\"");
                            @__w.Write(LS.General.PathPrefix());
                            @__w.Write("thumbnail.aspx?user=");
                            @__w.Write(System.Web.HttpUtility.UrlEncode(((row["username"].ToString() == "") 
                                            ? row["name"].ToString() : row["username"].ToString())));
                            @__w.Write("&domain=");
                            @__w.Write(System.Web.HttpUtility.UrlEncode(row["userdomain"].ToString()));
                            @__w.Write("&size=32&uid=");
                            @__w.Write(System.Web.HttpUtility.HtmlEncode(row["userid"]));
                            @__w.Write("&name=");
                            @__w.Write(System.Web.HttpUtility.UrlEncode(row["name"].ToString()));
                            @__w.Write(LS.WS.HelpdeskActions.GetUserImageVersion("", row["userdomain"].ToString(), row["username"].ToString()));
                            @__w.Write("\" style=\"float: left; margin-right: 5px;\" alt=\"\" width=\"32\" height=\"32\" class=\"avatar\"/>\n" +
                                    "                                                                <div class=\"notearrow");
                            @__w.Write(((row["dtype"].ToString() == "-2") 
                                            ? " notearrowoutside" : ""));
                            @__w.Write("\"></div>\n" +
                                    "                                                                <div class=\"notearrow2");
                            @__w.Write(((row["dtype"].ToString() == "-2") 
                                            ? " notearrow2outside" : ""));
                            @__w.Write("\"></div>\n" +
                                    "                                                                ");
                            if ((((System.Data.DataTable)(row["files"])).Rows.Count > 0)) {
                                @__w.Write("<img class=\"paperclip\" alt=\"\" src=\"");
                                @__w.Write(LS.General.PathPrefix());
                                @__w.Write("images/paper_clip_attachment.png\" width=\"25\" height=\"25\"/>");
                            }
                            @__w.Write("\n                                                            </td>\n" +
                                    "                                                            <td valign=\"top\" class=\"");
                            @__w.Write(((row["dtype"].ToString() == "-2") 
                                            ? "outsidenote" : "publicnote"));
                            @__w.Write("\">\n                                                                <div class=\"noteheader\">\n" +
                                    "                                                                    ");
                            // Same author display rules as for type 2 notes. A change to either
                            // block has to be repeated in the other to keep both note types alike.
                            if (LS.User.Current().IsAgent()) {
                                if (((row["username"].ToString() != "") 
                                            && ((row["userdomain"].ToString() != "") 
                                            && LS.User.Current().IsInRole(LS.Enums.Permission.cancustomizedashboard)))) {
                                    @__w.Write("\n                                                                                    " +
                                            "<a style=\"font-weight: bold; color: #000000;\" href=\"");
                                    @__w.Write(LS.General.PathPrefix());
                                    @__w.Write("user.aspx?username=");
                                    @__w.Write(System.Web.HttpUtility.HtmlEncode(row["username"].ToString()));
                                    @__w.Write("&userdomain=");
                                    @__w.Write(System.Web.HttpUtility.HtmlEncode(row["userdomain"].ToString()));
                                    @__w.Write("\" class=\"popup\" rel=\"u||");
                                    @__w.Write(System.Web.HttpUtility.HtmlEncode(row["userdomain"].ToString()));
                                    @__w.Write("||");
                                    @__w.Write(System.Web.HttpUtility.HtmlEncode(row["username"].ToString()));
                                    @__w.Write("\">");
                                    @__w.Write(System.Web.HttpUtility.HtmlEncode(row["name"]));
                                    @__w.Write("</a>\n                                                                                ");
                                }
                                else {
                                    @__w.Write("\n                                                                                    " +
                                            "<span class=\"popup clientname\" href=\"#\" rel=\"hdu||");
                                    @__w.Write(System.Web.HttpUtility.HtmlEncode(row["userid"]));
                                    @__w.Write("\" style=\"font-weight: bold;\">");
                                    @__w.Write(System.Web.HttpUtility.HtmlEncode(row["name"]));
                                    @__w.Write("</span>\n                                                                                ");
                                }
                            }
                            else {
                                @__w.Write("\n                                                                                <b>");
                                @__w.Write(System.Web.HttpUtility.HtmlEncode(row["name"]));
                                @__w.Write("</b>\n                                                                            ");
                            }
                            @__w.Write("\n                                                                    <span style=\"float: right; margin-right: 5px;\">");
                            try {
                                @__w.Write(System.Web.HttpUtility.HtmlEncode(((System.DateTime)(row["date"])).ToString((LS.User.Current().DateFormat + " HH:mm"))));
                            }
                            catch {
                            }
                            @__w.Write("</span>\n                                                                </div>\n" +
                                    "                                                                <div class=\"notetext\" data-noteid=\"");
                            @__w.Write(row["noteid"]);
                            @__w.Write("\" style=\"overflow: hidden; float: left; width: 95%; margin-top: " +
                                    "2px; margin-left: 2px;font-size:13px; padding: 10px;\">");
                            @__w.Write(row["note"].ToString());
                            @__w.Write(row["appendage"].ToString());
                            @__w.Write("</div>\n                                                                ");
                            if ((((System.Data.DataTable)(row["files"])).Rows.Count > 0)) {
                                @__w.Write("<hr class=\"notedatasplitter\"/>");
                            }
                            @__w.Write("\n                                                                <div class=\"notefiles\" style=\"float: right; margin-right: 5px; margin-bottom: 7px;\">\n" +
                                    "                                                                    ");
                            foreach (DataRow dr in ((System.Data.DataTable)(row["files"])).Rows) {
                                @__w.Write("\n                                                                        <div class=\"attach\">\n" +
                                        "                                                                            <a href=\"");
                                @__w.Write(LS.General.PathPrefix());
                                @__w.Write("helpdesk/HelpdeskActions.aspx?action=getattachement&fileuid=");
                                @__w.Write(System.Web.HttpUtility.HtmlEncode(dr["uid"]));
                                @__w.Write("&nid=");
                                @__w.Write(row["noteid"]);
                                @__w.Write("\" ");
                                if ((LS.General.GetIcon(dr["filename"].ToString()) == "picture.png")) {
                                    @__w.Write("rel=\"lightbox\"");
                                }
                                @__w.Write(">\n                                                                            <img align=\"absbottom\" src=\"");
                                @__w.Write(LS.General.PathPrefix());
                                @__w.Write("images/");
                                @__w.Write(System.Web.HttpUtility.HtmlEncode(LS.General.GetIcon(dr["filename"].ToString())));
                                @__w.Write("\" alt=\"\" width=\"16\" height=\"16\"/>\n" +
                                        "                                                                            ");
                                @__w.Write(System.Web.HttpUtility.HtmlEncode(LS.Strings.Shorten(dr["filename"].ToString(), 50, 4)));
                                @__w.Write("</a>\n                                                                        </div>\n" +
                                        "                                                                    ");
                            }
                            @__w.Write("\n                                                                </div>\n" +
                                    "                                                            </td>\n" +
                                    "                                                        </tr>\n" +
                                    "                                                    </tbody>\n" +
                                    "                                                </table>\n" +
                                    "                                            </div>\n" +
                                    "                                        ");
                        }
                    }
                }
                // Closes the notesloadingdiv, notes and noteswrap divs opened before the loop,
                // then the notes fieldset.
                @__w.Write("\n                                </div>\n                            </div" +
                        ">  \n                        </div>\n                </fieldset>\n            " +
                        "");
            }
        }
        
        /// <summary>
        /// Runs before the page lifecycle. It calls the base first, then builds the control tree
        /// with the form and both render delegates, then attaches the shared file dependencies.
        /// Last it calls Request.ValidateInput, which turns on request validation for the Form,
        /// QueryString and Cookies collections when they are next read.
        /// </summary>
        [System.Diagnostics.DebuggerStepThroughAttribute()]
        protected override void FrameworkInitialize() {
            base.FrameworkInitialize();
            this.@__BuildControlTree(this);
            this.AddWrappedFileDependencies(helpdesk_printpreview_aspx.@__fileDependencies);
            this.Request.ValidateInput();
        }
        
        /// <summary>
        /// Returns a constant that serves as this page type's hash code for the framework.
        /// </summary>
        public override int GetTypeHashCode() {
            return -1037309889;
        }
        
        [System.Diagnostics.DebuggerStepThroughAttribute()]
        public override void ProcessRequest(HttpContext context) {
            base.ProcessRequest(context);
        }
        
        /// <summary>
        /// Called from FrameworkInitialize. It sets UTF-8 output, matching the meta tag written in
        /// the head, and turns off view state and event validation. InitializeCulture runs before
        /// the form is built. The form becomes the page's first parsed child, which is why
        /// __Render__control1 can reach it as Controls[0]. Setting the page's render delegate means
        /// the page's output comes entirely from __Render__control1.
        /// </summary>
        private void @__BuildControlTree(helpdesk_printpreview_aspx @__ctrl) {
            System.Web.UI.HtmlControls.HtmlForm @__ctrl1;
            @__ctrl.ResponseEncoding = "utf-8";
            @__ctrl.EnableViewState = false;
            @__ctrl.EnableEventValidation = false;
            this.InitializeCulture();
            @__ctrl1 = this.@__BuildControlform1();
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(@__ctrl1);
            @__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.@__Render__control1));
        }
        
        /// <summary>
        /// Writes the whole document around the form. The head holds stylesheets, scripts,
        /// window.dateFormat, the style block and the ready handler. The body holds the ticket
        /// number badge, the logo header and either the form or an access-denied line. It reads
        /// ticketdetails.Rows[0] and hdheader.Rows[0] whatever hasaccess is, so both tables need a
        /// row even for denied users.
        /// </summary>
        private void @__Render__control1(System.Web.UI.HtmlTextWriter @__w, System.Web.UI.Control parameterContainer) {
            @__w.Write("\n\n<!DOCTYPE html>\n\n<html>\n<head>\n    <title></title>\n    <meta http-equiv=\"Content-Type\"" +
                    " content=\"text/html; charset=utf-8\" />\n    <link rel=\"shortcut icon\" href=\"");
            @__w.Write(LS.General.PathPrefix());
            @__w.Write("favicon.ico\" type=\"image/x-icon\" />\n    <link rel=\"stylesheet\" type=\"text/css" +
                    "\" href=\"");
            @__w.Write(LS.General.PathPrefix());
            @__w.Write("css/style.aspx?");
            // The value of GetWebversion(false) is appended as the query string of the stylesheet
            // and of most scripts, so their URLs change whenever that value changes. The jQuery
            // core script and the jQuery UI stylesheet carry no such suffix.
            @__w.Write(System.Web.HttpUtility.HtmlEncode(LS.General.GetWebversion(false)));
            @__w.Write("\" />\n    <link rel=\"stylesheet\" type=\"text/css\" href=\"");
            @__w.Write(LS.General.PathPrefix());
            @__w.Write("css/ralvorix/jquery-ui-1.13.2.custom.css\" />\n    <script src=\"");
            @__w.Write(LS.General.PathPrefix());
            @__w.Write("js/jquery-3.6.0.min.js\" type=\"text/javascript\" language=\"javascript\"></script" +
                    ">\n    <script src=\"");
            @__w.Write(LS.General.PathPrefix());
            @__w.Write("js/jquery.browser.min.js?");
            @__w.Write(System.Web.HttpUtility.HtmlEncode(LS.General.GetWebversion(false)));
            @__w.Write("\" type=\"text/javascript\"></script>\n    <script src=\"");
            @__w.Write(LS.General.PathPrefix());
            @__w.Write("js/ralvorix.js.aspx?");
            @__w.Write(System.Web.HttpUtility.HtmlEncode(LS.General.GetWebversion(false)));
            @__w.Write("\" type=\"text/javascript\" language=\"javascript\"></script>\n    <script src=\"" +
                    "");
            @__w.Write(LS.General.PathPrefix());
            @__w.Write("js/jquery-ui-1.13.2.min.js?");
            @__w.Write(System.Web.HttpUtility.HtmlEncode(LS.General.GetWebversion(false)));
            @__w.Write("\" type=\"text/javascript\" language=\"javascript\"></script>\n    <script src=\"" +
                    "");
            @__w.Write(LS.General.PathPrefix());
            @__w.Write("js/jquery.dataTables.js?");
            @__w.Write(System.Web.HttpUtility.HtmlEncode(LS.General.GetWebversion(false)));
            @__w.Write("\" type=\"text/javascript\" language=\"javascript\"></script>\n    <script src=\"" +
                    "");
            @__w.Write(LS.General.PathPrefix());
            @__w.Write("js/jquery.form.min.js?");
            @__w.Write(System.Web.HttpUtility.HtmlEncode(LS.General.GetWebversion(false)));
            @__w.Write("\" type=\"text/javascript\"></script>\n    <script type=\"text/javascript\">\n     " +
                    "   window.dateFormat = \"");
            // The user's date format is HTML-encoded and placed inside a JavaScript string literal
            // as window.dateFormat, where client scripts can read it.
            @__w.Write(System.Web.HttpUtility.HtmlEncode(LS.User.Current().DateFormat));
            // The class names in this style block match those written by __Renderform1:
            // systemnote, internalnote, publicnote, outsidenote, the notearrow variants, taskdot,
            // paperclip and notedatasplitter. Renaming a class on either side breaks the note
            // colours. The ready handler makes the form's fieldsets sortable by dragging the .sort
            // icon, with the placeholder height set to that of the dragged fieldset.
            @__w.Write("\";\n    </script>\n    <style type=\"text/css\">\n" +
                    "        fieldset \n        {\n            width: 660px;\n            margin-left: 15px; \n            margin-bottom: 15px;\n            border: 1px solid #ccc;\n            box-shadow: 1px 1px 6px #ddd;\n            padding: 5px;\n        }\n" +
                    "        legend \n        {\n            background-color: #f0f5fa;\n            border: 1px solid #ccc;\n            margin-bottom: 10px;\n            padding: 2px 2px 3px 2px;\n            margin-left: 10px;\n            box-shadow: 1px 1px 3px #eee;\n        }\n" +
                    "        .sort \n        {\n            cursor: move;   \n        }\n" +
                    "        .removefieldset \n        {\n            cursor: pointer;   \n        }\n" +
                    "        .paperclip \n        {\n            position: absolute; left: 22px; top: 27px; transform:rotate(23deg); -ms-transform:rotate(23deg); -webkit-transform:rotate(23deg);   \n        }\n" +
                    "        #notesloadingdiv > div \n        {\n            position: relative;   \n        }\n" +
                    "        #ticketdetails #ticketfiles a:link\n        {\n            text-decoration: none;\n            color: #000000!important;  \n        }\n" +
                    "        .noteheader \n        {\n            height: 25px;\n            line-height: 25px;\n            padding:5px 15px;\n            margin: -1px -1px 0px -1px;   \n        }\n" +
                    "        #notes .systemnote \n        {\n            background: url(\"images/none\") repeat-x scroll 50% 50% #FFB7C6;\n            border: 1px solid #E57272;\n            border-radius: 5px;\n    \n            overflow: hidden;\n        }\n" +
                    "        #notes .systemnote .noteheader\n        {\n            border-bottom: solid 1px #EF8181;\n            background-color: #F993A7;\n        }\n" +
                    "        #notes .publicnote \n        {\n            background-color: #ffffff;\n            border: solid 1px #ccc;\n            border-radius: 3px;\n       \n            overflow: hidden;\n        }\n" +
                    "        #notes .publicnote .noteheader\n        {\n            border-bottom: solid 1px #dfdfdf;\n            background-color: #f7f7f7;\n        }\n" +
                    "        #notes .internalnote \n        {\n            background-color: #FFFFDD;\n            border: solid 1px #E5E552;\n            border-radius: 3px;\n      \n            overflow: hidden;\n        }\n" +
                    "        #notes .internalnote .noteheader\n        {\n            border-bottom: solid 1px #EAEA64;\n            background-color: #F9F9AC;\n        }\n" +
                    "        #notes .outsidenote \n        {\n            background-color: #D7B3FA;\n            border: solid 1px #C288FC;\n            border-radius: 3px;\n\n            overflow: hidden;\n        }\n" +
                    "        #notes .outsidenote .noteheader \n        {\n            border-bottom: solid 1px #C792FC;\n            background-color: #D0A4FC;\n        }\n" +
                    "        #notesloadingdiv div table a.tryresendingnote \n        {\n            text-decoration: none;\n            color: #0084b4;\n        }\n" +
                    "        #hdcontent .attach a\n        {\n            color: #000000;   \n        }\n" +
                    "        tr td:first-child \n        {\n            white-space: nowrap;\n        }\n" +
                    "        #notes > div  a\n\t    {\n\t    color:#0563C1;\n\t    text-decoration:underline;\n\t    }\n\t\n" +
                    "\t    #notes > div \ta:link\n\t    {\n\t    color:#0563C1;\n\t    text-decoration:underline;\n\t    }\n\t\n" +
                    "        #notes > div a:visited\n\t    {\n\t    color:#0563C1;\n\t    text-decoration:underline;\n\t    }\n" +
                    "        #notes > div table tbody td:nth-child(2) img \n        {\n            max-width: 560px;   \n        }\n" +
                    "        legend span \n        {\n            font-weight: bold;\n            font-size: 16px;\n            margin-right: 30px;\n        }\n" +
                    "        #noteswrap #notes .notetext, fieldset table td\n        {\n            max-width: 570px;\n        }\n" +
                    "        #notes a, fieldset table a\n        {\n            white-space: normal;\n            word-wrap: break-word;   \n        }\n" +
                    "        .notearrow\n        {\n            position: absolute;\n            left: 40px;\n            top: 10px;\n\t        width: 0; \n\t        height: 0; \n\t        border-top: 8px solid transparent;\n\t        border-bottom: 8px solid transparent; \n\t        border-right:10px solid #ccc;\n        }\n" +
                    "        .notearrow2\n        {\n            position: absolute;\n            left: 41px;\n            top: 12px;\n\t        width: 0; \n\t        height: 0; \n\t        border-top: 6px solid transparent;\n\t        border-bottom: 6px solid transparent; \n\t        border-right: 9px solid #f7f7f7;\n        }\n" +
                    "        .notearrowoutside \n        {\n            border-right-color: #c288fc;\n        }\n" +
                    "        .notearrow2outside \n        {\n            border-right-color: #d0a4fc;\n        }\n" +
                    "        .notearrowsystem \n        {\n            border-right-color: #e57272;\n        }\n" +
                    "        .notearrow2system \n        {\n            border-right-color: #f993a7;\n        }\n" +
                    "        .notearrowinternal \n        {\n            border-right-color: #E5E552;\n        }\n" +
                    "        .notearrow2internal \n        {\n            border-right-color: #f9f9ac;\n        }\n" +
                    "        *, #description table tr td\n        {\n            word-wrap: break-word;\n            white-space: normal;\n        }\n" +
                    "        #description * {\n            max-width: 550px;\n        }\n" +
                    "        .taskdot {\n            float: left;\n            position: absolute;\n            top: 3px;\n            font-size: 6px;\n            width: 8px;\n            height: 8px;\n            border-radius: 5px;\n        }\n\n" +
                    "        fieldset {\n            background-color: white;\n        }\n        \n" +
                    "        .notedatasplitter {\n            width: 927px;\n            border: 0;\n            height: 1px;\n            background-image: linear-gradient(left, rgba(0,60,180,0.05), rgba(0,60,180,0.15), rgba(0,60,180,0.15));\n            float: left;\n            margin-left: 10px;\n        }\n        \n" +
                    "        .attach a:link {\n            text-decoration: none !important;\n            color: #000000 !important;\n        }\n" +
                    "    </style>\n    <script type=\"text/javascript\">\n" +
                    "        $(document).ready(function () {\n            $('form').sortable({\n                connectWith: 'form',\n                tolerance: 'pointer',\n" +
                    "                items: \"fieldset\",\n                opacity: 0.6,\n                revert: true,\n                cursor: 'move',\n                handle: '.sort',\n" +
                    "                forcePlaceholderSize: true,\n                placeholder: 'ui-state-highlight',\n                start: function (e, ui) {\n" +
                    "                    ui.helper.height(ui.item.height());\n                    ui.placeholder.height(ui.item.height());\n                }\n            });\n            ");
            // Extra user data is loaded only for agents whose session holds a non-null
            // custompage.aspx entry. The URL carries the ticket's fromusername and fromemail,
            // URL-encoded, and the ticket id. After loading, the callback clones the div, strips
            // script, noscript and style elements and trims the remaining text. If nothing is
            // left, the fieldset is removed. For everyone else the fieldset is removed at once.
            if ((LS.User.Current().IsAgent() 
                        && (this.Session["custompage.aspx"] != null))) {
                @__w.Write("\n                $('#extraUserData').load('");
                @__w.Write(LS.General.PathPrefix());
                @__w.Write("helpdesk/CustomPages/CustomPage.aspx?username=");
                @__w.Write(System.Web.HttpUtility.UrlEncode(ticketdetails.Rows[0]["fromusername"].ToString()));
                @__w.Write("&email=");
                @__w.Write(System.Web.HttpUtility.UrlEncode(ticketdetails.Rows[0]["fromemail"].ToString()));
                @__w.Write("&tid=");
                @__w.Write(ticketdetails.Rows[0]["ticketid"]);
                @__w.Write("', function() {\n                    var extrainfoclone = $('#extraUserData').clone();\n" +
                        "                    extrainfoclone = $.trim(extrainfoclone.find('script,noscript,style').remove().end().text());\n" +
                        "                    if(extrainfoclone === '') $('#extraUserData').parent().remove();\n                });\n            ");
            }
            else {
                @__w.Write("\n                $('#extraUserData').parent().remove();   \n            ");
            }
            // Hovering a fieldset shows its move and close icons. Clicking the close icon removes
            // parent().parent(), which is the icon's legend and then that legend's fieldset, so
            // the icon must stay a direct child of the legend. Clicks on any link inside the form
            // are cancelled.
            @__w.Write("\n        });\n        $(document).on('mouseover', 'fieldset', function () {\n" +
                    "            $(this).find('.removefieldset').css('visibility', 'visible');\n" +
                    "            $(this).find('.sort').css('visibility', 'visible');\n        });\n" +
                    "        $(document).on('mouseout', 'fieldset', function () {\n" +
                    "            $(this).find('.removefieldset').css('visibility', 'hidden');\n" +
                    "            $(this).find('.sort').css('visibility', 'hidden');\n        });\n" +
                    "        $(document).on('click', '.removefieldset', function () {\n            $(this).parent().parent().remove();\n        });\n" +
                    "        $(document).on('click', 'form a', function (e) {\n            e.preventDefault();\n        });\n" +
                    "    </script>\n</head>\n<body>\n    <div style=\"position: absolute; top: 5px; right: 5px; font-size: 20px; background-color:" +
                    " #f0f5fa; border-radius: 3px; padding: 3px; box-shadow: 1px 1px 6px #ddd; border: 1px solid #ccc;\"><b>#");
            // The ticket number badge in the top right is written before the access check, so
            // denied users see it too.
            @__w.Write(System.Web.HttpUtility.HtmlEncode(ticketdetails.Rows[0]["ticketid"]));
            @__w.Write("</b></div>\n    <div style=\"height: 71px;\">\n        <a id=\"hdlogo\" href=\"");
            @__w.Write(LS.General.PathPrefix());
            @__w.Write("helpdesk/Default.aspx\">\n            ");
            // An uploaded logo from helpdesk/logo/ appears when hdlogo is non-empty and
            // customheader is true. Otherwise the default image appears when customheader is false
            // or showname is false. For example, customheader true, showname true and an empty
            // hdlogo give no image, only the name span below. The (bool) casts require non-null
            // boolean columns.
            if (((hdlogo != "") 
                        && ((bool)(hdheader.Rows[0]["customheader"]) == true))) {
                @__w.Write("\n                <img style=\"float: left; max-height: 70px; padding-left" +
                        ": 3px; padding-top: 3px;\" src=\"");
                @__w.Write(LS.General.PathPrefix());
                @__w.Write("helpdesk/logo/");
                @__w.Write(System.Web.HttpUtility.HtmlEncode(hdlogo));
                @__w.Write("\" alt=\"\"/>\n            ");
            }
            else {
                if ((((bool)(hdheader.Rows[0]["customheader"]) == false) 
                            || ((bool)(hdheader.Rows[0]["showname"]) == false))) {
                    @__w.Write("\n                <img style=\"float: left; max-height: 70px; padding-le" +
                            "ft: 3px; padding-top: 3px;\" src=\"");
                    @__w.Write(LS.General.PathPrefix());
                    @__w.Write("images/logo_orange.png\" alt=\"\"/>\n            ");
                }
            }
            // The header name, in the font stored in hdheader, is shown only when both showname
            // and customheader are true. With customheader false, showname has no effect.
            if ((((bool)(hdheader.Rows[0]["showname"]) == true) 
                        && ((bool)(hdheader.Rows[0]["customheader"]) == true))) {
                @__w.Write("\n                <span style=\"font-family: ");
                @__w.Write(System.Web.HttpUtility.HtmlEncode(hdheader.Rows[0]["font"]));
                @__w.Write("; text-decoration: none; float: left; font-size: 24px; color: #000000; margin-left: 10px; margin-top: 20px;\">");
                @__w.Write(System.Web.HttpUtility.HtmlEncode(hdheader.Rows[0]["name"]));
                @__w.Write("</span>\n            ");
            }
            @__w.Write("\n        </a>\n    </div>\n    <br/>\n    ");
            // hasaccess chooses between the heading plus the form and a fixed access-denied
            // paragraph. The heading repeats the ticket id and the encoded subject.
            if (hasaccess) {
                @__w.Write("\n        <h2 style=\"font-size: 16px; margin:0px 0px 25px 15px; padding: 5px 0px 5px 15px; background-color: #f0f5fa;" +
                        " width: 655px; border-radius: 3px; font-weight: bold; box-shadow: 1px 1px 6px #ddd; border: 1px solid #ccc;\">" +
                        "<span style=\"font-size: 20px;\">#");
                @__w.Write(ticketdetails.Rows[0]["ticketid"]);
                @__w.Write("&nbsp;</span><span>");
                @__w.Write(System.Web.HttpUtility.HtmlEncode(ticketdetails.Rows[0]["subject"]));
                @__w.Write("</span></h2>\n        ");
                // Renders the form built in __BuildControlform1, which in turn runs __Renderform1.
                // This is the only place the fieldset content is written.
                parameterContainer.Controls[0].RenderControl(@__w);
                @__w.Write("\n    ");
            }
            else {
                // The denial text is a fixed English string, not passed through LS.Tr.Do like the
                // other labels on the page.
                @__w.Write("\n        <p style=\"color: #ff2222; margin-left: 15px;\">Access denied!</p>" +
                        "\n    ");
            }
            @__w.Write("<br class=\"clear\"/>\n</body>\n</html>\n");
        }
    }
}
