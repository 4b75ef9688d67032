/*
 * Builds the user settings panel by writing its HTML and jQuery straight to the response instead
 * of from parsed markup. FrameworkInitialize creates one multipart POST form and sets RenderForm
 * as its render delegate and RenderPage as the page's. RenderPage writes the script block and
 * arrow span, then renders that form as the page's first child. RenderForm reads the current user,
 * the hdSettings and agconf tables and templatetypes to draw selects and checkboxes, and hands
 * repeated rows to RenderTicketSortOption and RenderAgentOption. Nothing is saved on the server
 * here: the emitted script posts the serialized form back to this page with an action query value
 * whenever a field changes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using LS;
using LS.Controllers;
using LS.Enums;
using LS.Models;
using LS.WS;

namespace ASP {
    /// <summary>
    /// Implementing IRequiresSessionState gives the page read/write session access while it
    /// renders.
    /// </summary>
    public class usersettings_aspx : global::usersettings, System.Web.SessionState.IRequiresSessionState {
        /// <summary>
        /// Parallel to DayNames by index, with Monday first and Sunday last; index 6 pairs "Sunday"
        /// with value 0, and indexes 0 to 5 give 1 to 6.
        /// </summary>
        private static readonly int[] DayValues = { 1, 2, 3, 4, 5, 6, 0 };
        private static readonly string[] DayNames = { "Monday", "Tuesday", "Wednesday", "Thursday", "Friday", "Saturday", "Sunday" };
        /// <summary>
        /// The order here fixes the numeric sort codes: the entry at index i gets (i + 1) * 10 for
        /// ascending and one more for descending, so reordering or inserting entries changes the
        /// codes that stored TicketsSort values point to.
        /// </summary>
        private static readonly string[] TicketSortFields = {
            "Ticket number", "Subject", "User name", "Last updated", "Type", "Agent name",
            "State", "Priority", "SLA time left", "Follow up", "Last user reply"
        };

        /// <summary>
        /// The virtual path is set in code because the page has no markup file.
        /// </summary>
        public usersettings_aspx() {
            AppRelativeVirtualPath = "~/usersettings.aspx";
        }

        /// <summary>
        /// Each read calls User.Current() again; RenderForm reads it many times per render rather
        /// than holding one instance.
        /// </summary>
        private static LS.User CurrentUser {
            get { return LS.User.Current(); }
        }

        /// <summary>
        /// Passes text to Tr.Do with the Html encoding mode; used for every label placed in element
        /// content or attributes.
        /// </summary>
        private static string T(string text) {
            return Tr.Do(text, Tr.TranslationEncoding.Html);
        }

        /// <summary>
        /// Same call with the JavaScript mode, for strings embedded in single-quoted literals
        /// inside the emitted script.
        /// </summary>
        private static string Js(string text) {
            return Tr.Do(text, Tr.TranslationEncoding.JavaScript);
        }

        /// <summary>
        /// Returns the attribute or an empty string so it can be concatenated straight into an
        /// option tag.
        /// </summary>
        private static string Selected(bool condition) {
            return condition ? "selected=\"selected\"" : "";
        }

        /// <summary>
        /// Checkbox counterpart of Selected.
        /// </summary>
        private static string Checked(bool condition) {
            return condition ? "checked=\"checked\"" : "";
        }

        protected override void FrameworkInitialize() {
            base.FrameworkInitialize();
            ResponseEncoding = "utf-8";
            // Field values are rebuilt from the user and settings on every render, so nothing is
            // kept in view state.
            EnableViewState = false;
            EnableEventValidation = false;
            InitializeCulture();

            // This form is the page's only parsed child, which RenderPage relies on when it
            // renders Controls[0].
            HtmlForm form = new HtmlForm();
            // Assigning frmusersettings makes the page field refer to the same form instance that
            // is rendered.
            frmusersettings = form;
            form.ID = "frmusersettings";
            form.Method = "POST";
            form.Enctype = "multipart/form-data";
            // The form's inner HTML comes entirely from RenderForm rather than from child
            // controls.
            form.SetRenderMethodDelegate(RenderForm);
            ((IParserAccessor)this).AddParsedSubObject(form);

            // Replaces normal page rendering, so RenderPage must render the form itself or it
            // would not appear.
            SetRenderMethodDelegate(RenderPage);
            // Turns on ASP.NET request validation for the form, query string and cookie
            // collections when they are later read.
            Request.ValidateInput();
        }

        private void RenderPage(HtmlTextWriter w, Control container) {
            // No-cache headers make the reload after a datelang post fetch fresh values instead of
            // a cached copy.
            Response.CacheControl = "no-cache";
            Response.AddHeader("Pragma", "no-cache");
            Response.Expires = -1;

            string prefix = LS.General.PathPrefix();

            // Select changes post the whole form with action=datelang and reload the page unless
            // the select is ticketfilters or ticketssort. Input changes post with
            // action=agentmails and reload only for the shortcuts box. Handlers are removed with
            // off before being bound, so rendering the panel again does not stack duplicate
            // handlers. The last handler hides or shows the warning icon in an agent option row as
            // its box is checked, matching how RenderAgentOption renders it.
            w.Write("\n<script type=\"text/javascript\">\n" +
                "    $(document).ready(function() {\n" +
                "        $(\".infoIcon\").tooltip();\n\n" +
                "        $('#frmusersettings select').each(function () {\n" +
                "            $(this).LSSlimSelect(false);\n" +
                "        });\n" +
                "        $('#userdetailsdiv').css('max-height', parseInt($(window).height()) - 100 + 'px');\n" +
                "    });\n\n" +
                "    $(\"#dateformat, #language, #sortascending, #ticketfilters, #ticketssort, #firstdayoftheweek\").off(\"change\");\n" +
                "    $(\"#dateformat, #language, #sortascending, #ticketfilters, #ticketssort, #firstdayoftheweek\").on(\"change\", function (event) { \n" +
                "        var eleid = $(this).attr('id');\n" +
                "        $.post(\"" + prefix + "usersettings.aspx?action=datelang\", $(\"#frmusersettings\").serialize(), function (data) {\n" +
                "            //refresh page?\n" +
                "            if(eleid != 'ticketfilters' && eleid != 'ticketssort') window.location.reload();\n\n" +
                "        });\n" +
                "    });\n" +
                "    \n" +
                "    $('#frmusersettings input').off('change');\n" +
                "    $('#frmusersettings input').on('change', function () {\n" +
                "        var eleid = $(this).attr('id');\n" +
                "        $.post(\"" + prefix + "usersettings.aspx?action=agentmails\", $(\"#frmusersettings\").serialize(), function (data) {\n" +
                "            if (eleid === 'shortcuts') window.location.reload();\n" +
                "        });\n" +
                "    });\n\n" +
                "    $('#changefooter').off('click');\n" +
                "    $('#changefooter').on('click', function (e) {\n" +
                "        e.preventDefault();\n" +
                "        StandardAppendDialog('" + prefix + "helpdesk/HelpdeskActions.aspx?action=changefooter', '" + Js("Change personal signature") + "', function (data) {\n" +
                "            data = JSON.parse(data);\n" +
                "            if (data.Error) {\n" +
                "                CustomAlert(data.Emsg, 'Error', 'error');\n" +
                "            }\n" +
                "        });\n" +
                "    });\n\n" +
                "    $('#userdetailsdiv').css('height', 'auto');\n\n" +
                "    $(document).off('click', '#userconfiglnk');\n" +
                "    $(document).on('click', '#userconfiglnk', function(e) {\n" +
                "        e.preventDefault();\n" +
                "        StandardDialog('" + prefix + "helpdesk/HelpdeskActions.aspx?action=userconfig', '" + Js("Configured user info") + "', function (data) {});\n" +
                "    });\n\n" +
                "    $(document).off('click', '#shortcutsinfo');\n" +
                "    $(document).on('click', '#shortcutsinfo', function (e) {\n" +
                "        e.preventDefault();\n" +
                "        StandardDialog('" + prefix + "GlobalActions.aspx?action=shortcutinfo', '" + Js("Helpdesk shortcuts info") + "');\n" +
                "    });\n\n" +
                "    $(document).off('change', '#agentoptionstbl input');\n" +
                "    $(document).on('change', '#agentoptionstbl input', function() {\n" +
                "        if ($(this).prop('checked')) $(this).parent().parent().find('img').hide();\n" +
                "        else $(this).parent().parent().find('img').show();\n" +
                "    });\n" +
                "</script>\n" +
                "<span id=\"usersettingsarrow\" style=\"background-image: url(" + prefix + "images/tarrow.png); width: 16px; height: 16px; display: block;\n" +
                "     position: absolute; top:-16px; right: 16px;\"></span>\n");
            // Controls[0] is the form added in FrameworkInitialize; rendering it here puts the
            // form after the script and arrow span.
            container.Controls[0].RenderControl(w);
            w.Write("\n");
        }

        private void RenderForm(HtmlTextWriter w, Control container) {
            string prefix = LS.General.PathPrefix();

            w.Write("\n    <table border=\"0\" cellspacing=\"0\" cellpadding=\"2\" style=\"margin-bottom: 16px;\">\n        <tr>\n            <td valign=\"middle\">\n                <img src=\"");
            // User name and domain are URL-encoded into the avatar query string, the size is fixed
            // at 16, and whatever GetUserImageVersion returns is appended unchanged.
            w.Write(prefix + "Thumbnail.aspx?user=" + HttpUtility.UrlEncode(CurrentUser.UserName) +
                "&amp;domain=" + HttpUtility.UrlEncode(CurrentUser.UserDomain) + "&amp;size=16" +
                HelpdeskActions.GetUserImageVersion(CurrentUser.UserId.ToString(), CurrentUser.UserDomain, CurrentUser.UserName));
            w.Write("\" width=\"16\" height=\"16\" class=\"avatar\" />\n            </td>\n            <td width=\"100%\" valign=\"middle\" style=\"max-width: 130px;\"><strong>");
            // The display name is HTML-encoded before writing.
            w.Write(HttpUtility.HtmlEncode(webusername));
            w.Write("</strong></td>\n        </tr>\n    </table>    \n    \n    <table>\n");

            // Date format
            w.Write("        <tr>\n            <td><label>" + T("Date format") + "</label></td>\n            <td>\n                 <select name=\"dateformat\" id=\"dateformat\" style=\"width: 160px;\">\n                    ");
            // Each option's value is the dictionary key, but selection compares the inherited
            // dateformat against the display Value, so the option whose text equals dateformat is
            // preselected.
            foreach (KeyValuePair<int, string> format in CurrentUser.AcceptedDateFormats) {
                w.Write("\n                         <option value=\"" + HttpUtility.HtmlEncode(format.Key.ToString()) + "\" " +
                    Selected(dateformat == format.Value) + ">" + HttpUtility.HtmlEncode(format.Value) + "</option> \n                    ");
            }
            w.Write("\n                 </select>\n            </td>\n        </tr>\n");

            // First day of the week
            w.Write("        <tr>\n            <td><label>" + T("First day of the week") + "</label></td>\n            <td>\n                 <select name=\"firstdayoftheweek\" id=\"firstdayoftheweek\" style=\"width: 160px;\">");
            // Walks the parallel arrays; the option is selected when Firstdayofweek equals the day
            // value, so a stored 0 selects Sunday.
            for (int i = 0; i < DayValues.Length; i++) {
                w.Write("\n                      <option value=\"" + DayValues[i] + "\" " +
                    Selected(CurrentUser.Firstdayofweek == DayValues[i]) + ">" + T(DayNames[i]) + "</option>");
            }
            w.Write("\n                 </select>\n            </td>\n        </tr>\n");

            // Language
            w.Write("        <tr " + (Enum.GetNames(typeof(LS.Enums.Language)).Length < 2 ? "style=\"display: none;\"" : "") + ">\n");
            w.Write("            <td><label>" + T("Language") + "</label></td>\n            <td>\n                <select name=\"language\" id=\"language\" style=\"width: 160px;\">\n                    ");
            // The language list comes from the cache as a dictionary keyed by language id; only
            // entries with Enabled set become options.
            Dictionary<int, LanguageModel> languages = (Dictionary<int, LanguageModel>)CacheController.GetFromCache(CacheItem.LangsCulturesDict);
            foreach (KeyValuePair<int, LanguageModel> lang in languages.Where(x => x.Value.Enabled)) {
                w.Write("\n                        <option value=\"" + lang.Key + "\" " + Selected(lang.Key == (int)language) + ">\n                        ");
                // Falls back to EnglishName when Name is null or empty.
                w.Write(string.IsNullOrEmpty(lang.Value.Name) ? lang.Value.EnglishName : lang.Value.Name);
                w.Write("</option>  \n                    ");
            }
            w.Write("\n                </select>    \n            </td>\n        </tr>\n");

            // Note sorting
            w.Write("        <tr>\n            <td><label>" + (CurrentUser.IsAgent() ? T("Note/history sorting") : T("Note sorting")) + "</label></td>\n");
            w.Write("            <td>\n                <select name=\"sortascending\" id=\"sortascending\" style=\"width: 160px;\">\n");
            // Values 1 and 0 stand for ascending and descending in the posted form.
            w.Write("                    <option value=\"1\" " + Selected(CurrentUser.SortAscending) + ">" + T("Ascending") + "</option>\n");
            w.Write("                    <option value=\"0\" " + Selected(!CurrentUser.SortAscending) + ">" + T("Descending") + "</option>\n");
            w.Write("                </select>    \n            </td>\n        </tr>\n        ");

            // Default tickets sort
            if (CurrentUser.IsAgent()) {
                // The default ticket sort select is rendered only for agents.
                w.Write("\n            <tr>\n                <td><label>" + T("Default tickets sort") + "</label></td>\n                <td>\n                    <select id=\"ticketssort\" name=\"ticketssort\" style=\"width: 160px;\">");
                for (int i = 0; i < TicketSortFields.Length; i++) {
                    // For index 2 ("User name") this gives 30 for ascending and 31 for descending;
                    // the last entry gives 110 and 111.
                    int ascending = (i + 1) * 10;
                    RenderTicketSortOption(w, ascending.ToString(), TicketSortFields[i], "ASC");
                    RenderTicketSortOption(w, (ascending + 1).ToString(), TicketSortFields[i], "DESC");
                }
                w.Write("\n                    </select>\n                </td>\n            </tr>\n        ");
            }
            w.Write("\n    </table>\n\n    ");

            // Agent options
            if (CurrentUser.IsAgent()) {
                // The agent options section is also limited to agents.
                w.Write("\n        <div class=\"userdetailsDivider\">&nbsp;</div>\n        <label style=\"float: left; margin-bottom: 16px;\"><strong>" + T("Agent options") + "</strong></label>\n");
                w.Write("        <table style=\"float: left; width: 100%; margin-left: -5px;\" id=\"agentoptionstbl\">");
                // The number is looked up as a key in templatetypes; the warning icon appears only
                // when that key is absent.
                RenderAgentOption(w, prefix, "emailoncreation", "Don't email template on ticket creation", 7,
                    "WARNING: There are no templates for E-mails informing agents of ticket creation yet");
                RenderAgentOption(w, prefix, "emailonassigned", "Don't email template when ticket assigned", 3,
                    "WARNING: There are no templates for E-mails informing agents of ticket assignments yet");
                RenderAgentOption(w, prefix, "emailonstatechange", "Don't email template on status change", 10,
                    "WARNING: There are no templates for this option, so E-mails will never be sent on status changes");
                RenderAgentOption(w, prefix, "emailonteamchange", "Don't email template on ticket team change", 8,
                    "WARNING: There are no templates for this option, so E-mails will never be sent on team changes");
                // A null warning means the row has no third cell and no template lookup.
                RenderAgentOption(w, prefix, "emailonmyupdate", "Don't email on my updates", 0, null);
                RenderAgentOption(w, prefix, "emailonagentupdate", "Don't email on another agent ticket update", 0, null);
                RenderAgentOption(w, prefix, "emailonclientupdate", "Don't email on user ticket update", 0, null);
                w.Write("\n            ");
                // The shortcuts row appears only when the helpdesk-wide setting is on. bool.Parse
                // needs the cell text to be "True" or "False", and Rows[0] needs at least one row.
                if (bool.Parse(hdSettings.Rows[0]["shortcuts"].ToString())) {
                    w.Write("\n                <tr>\n                    <td><input type=\"checkbox\" id=\"shortcuts\" name=\"shortcuts\" " +
                        Checked(bool.Parse(agconf.Rows[0]["shortcuts"].ToString())) + "/></td>\n");
                    w.Write("                    <td><label for=\"shortcuts\">" + T("Use shortcuts") + "</label></td>\n");
                    w.Write("                    <td><span style=\"width: 16px; color: #fff;\">...</span></td>\n                </tr>\n            ");
                }
                w.Write("\n            \n        </table>\n    ");
            }

            // User options
            w.Write("\n\n    <div class=\"userdetailsDivider\">&nbsp;</div>\n    <label style=\"float: left; margin-bottom: 16px;\"><strong>" + T("User options") + "</strong></label>\n");
            w.Write("    <table style=\"float: left; width: 100%; margin-left: -5px;\" id=\"useroptionstbl\">\n        <tr>\n");
            w.Write("            <td><input type=\"checkbox\" id=\"NoMailAsUser\" name=\"NoMailAsUser\" " + Checked(CurrentUser.NoMailAsUser) + "/></td>\n");
            w.Write("            <td><label for=\"NoMailAsUser\" style=\"white-space: nowrap;\">" + T("Don't send helpdesk E-mails") + "</label></td>\n");
            w.Write("            <td width=\"100%\">&nbsp;</td>\n        </tr>\n    </table>\n\n");

            // General actions
            w.Write("    <div class=\"userdetailsActions\" style=\"margin-bottom: 0px; padding-bottom: " + (CurrentUser.CustomAuth ? 6 : 16) + "px;\">\n");
            w.Write("        <label style=\"float: left; margin-bottom: 16px;\"><strong>General actions</strong></label>\n        <div style=\"float: left;\">\n            ");
            // The signature button needs both an agent user and the personalfooter application
            // value set to true.
            if (CurrentUser.IsAgent() && (bool)Application["personalfooter"]) {
                w.Write("\n                <a class=\"userdetailsButton\" href=\"#\" id=\"changefooter\"><img align=\"absbottom\" alt=\"\" src=\"" + prefix +
                    "images/footer_blue.png\"/>&nbsp;<span>" + T("Change signature") + "</span></a>\n            ");
            }
            w.Write("\n            <a class=\"userdetailsButton\" title=\"" + T("Configured user info") +
                "\" id=\"userconfiglnk\" href=\"#\"><img width=\"16\" height=\"16\" style=\"float: left;\" align=\"absbottom\" src=\"" + prefix +
                "images/gearb24.png\" alt=\"\">&nbsp;" + T("Configured user info") + "</a>\n            ");
            // The global shortcuts setting gates the info link for everyone.
            if (bool.Parse(hdSettings.Rows[0]["shortcuts"].ToString())) {
                // && binds tighter than ||, so non-agents always get the link and agents get it
                // only when their own shortcuts setting is on.
                if (!CurrentUser.IsAgent() || CurrentUser.IsAgent() && bool.Parse(agconf.Rows[0]["shortcuts"].ToString())) {
                    w.Write("\n                <a class=\"userdetailsButton\" title=\"" + T("Helpdesk shortcuts info") +
                        "\" id=\"shortcutsinfo\" href=\"#\"><img width=\"16\" height=\"16\" style=\"float: left;\" align=\"absbottom\" src=\"" + prefix +
                        "images/keyboard.png\" alt=\"\">&nbsp;" + T("Helpdesk shortcuts info") + "</a>\n            ");
                }
            }
            w.Write("\n        </div>\n    </div>\n\n    ");

            // Log out for custom authentication
            if (CurrentUser.CustomAuth) {
                // The log out block is shown only for users with CustomAuth set.
                w.Write("\n        <div class=\"userdetailsDivider\" style=\"margin-top: 0px; margin-bottom: 0px;\">&nbsp;</div>\n");
                w.Write("        <div class=\"userdetailsActions\" style=\"float: left; margin-top: 0px; padding-bottom: 16px;\">\n");
                // The link sends the browser to the login page with lo=1.
                w.Write("            <a href=\"" + prefix + "login.aspx?lo=1\" id=\"custlogout\" data-cy=\"custlogout\">" + T("Log out") + "</a>\n");
                // The current UTC time is formatted with the user's TimeFormat and HTML-encoded.
                w.Write("            <span style=\"float: right; margin: 5px 15px;\">" +
                    HttpUtility.HtmlEncode(DateTime.UtcNow.ToString(CurrentUser.TimeFormat)) + " UTC</span>\n        </div>\n    ");
            }
        }

        /// <summary>
        /// Writes one option. TicketsSort is compared as a string, so a stored "31" selects "User
        /// name - DESC".
        /// </summary>
        private void RenderTicketSortOption(HtmlTextWriter w, string value, string field, string direction) {
            w.Write("\n                        <option value=\"" + value + "\" " + Selected(CurrentUser.TicketsSort == value) + ">" +
                T(field) + " - " + T(direction) + "</option>");
        }

        /// <summary>
        /// field is both the agconf column read from row 0 and the checkbox id and name, so the
        /// serialized form key matches the column.
        /// </summary>
        private void RenderAgentOption(HtmlTextWriter w, string prefix, string field, string label, int templateType, string warning) {
            // bool.Parse fails unless the cell text is "True" or "False".
            bool isChecked = bool.Parse(agconf.Rows[0][field].ToString());
            w.Write("\n            <tr>\n                <td><input type=\"checkbox\" id=\"" + field + "\" name=\"" + field + "\" " + Checked(isChecked) + "/></td>\n");
            w.Write("                <td><label for=\"" + field + "\">" + T(label) + "</label></td>");
            if (warning != null) {
                w.Write("\n                <td>\n                    ");
                // When isChecked is true the icon is still rendered but hidden; the client change
                // handler shows it again if the box is cleared.
                if (!templatetypes.ContainsKey(templateType)) {
                    w.Write("\n                        <img align=\"absmiddle\" class=\"infoIcon\" style=\"cursor: help; top: -2px; " +
                        (isChecked ? "display: none;" : "") + "\" src=\"" + prefix + "images/warning.gif\" width=\"16\" height=\"16\" title=\"" +
                        LS.Strings.UCaseFirst(T(warning)) + ".\"/>\n                    ");
                }
                w.Write("\n                </td>");
            }
            w.Write("\n            </tr>");
        }
    }
}
