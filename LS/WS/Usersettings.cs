using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Web;
using LS.Enums;

namespace LS.WS
{
    /// <summary>
    /// usersettings.aspx: the signed-in user's own settings. The page posts its selects (date format, first day of the
    /// week, language, note sorting, an agent's default ticket sort) with <c>action=datelang</c>, Default.aspx a dashboard tab's layout with <c>action=savetemplate</c>, and its check boxes (an
    /// agent's e-mail options and shortcuts, no helpdesk e-mails as a user) with <c>action=agentmails</c>; both are kept in
    /// the user's htblusers row (the agent's options in htblagents) and in the session's user.
    /// </summary>
    public static class Usersettings
    {
        private static readonly string[] AgentOptions = { "emailoncreation", "emailonassigned", "emailonstatechange", "emailonteamchange",
            "emailonmyupdate", "emailonagentupdate", "emailonclientupdate", "shortcuts" };

        public static void Load(object sender, EventArgs e, out string dateformat, out string webusername, out Language language, out DataTable agconf,
            out Dictionary<int, int> templatetypes, out DataTable hdSettings)
        {
            HttpRequest request = HttpContext.Current.Request;
            User user = User.Current();
            if (request["action"] == "datelang") SaveDateLang(request, user);
            else if (request["action"] == "agentmails") SaveMails(request, user);
            else if (request["action"] == "savetemplate") SaveTemplate(request, user);
            dateformat = user.DateFormat;
            webusername = user.Displayname;
            language = user.Lang;
            agconf = DB.ExecuteDataset("SELECT " + string.Join(", ", AgentOptions) + " FROM htblagents WHERE agentid = @agentid", DB.NewDBParameter("@agentid", user.AgentId));
            // the agents' e-mail templates by the event they are sent on (replytype), for the options that no template serves
            templatetypes = DB.ExecuteDataset("SELECT replytype, COUNT(*) AS templates FROM htblemailtemplates WHERE enabled = 1 GROUP BY replytype").Rows.Cast<DataRow>()
                .ToDictionary(row => Convert.ToInt32(row["replytype"]), row => Convert.ToInt32(row["templates"]));
            hdSettings = DB.ExecuteDataset("SELECT shortcuts FROM htblhdsetup");
        }

        private static void SaveDateLang(HttpRequest request, User user)
        {
            if (int.TryParse(request.Form["dateformat"], out int format) && user.AcceptedDateFormats.ContainsKey(format)) user.DateFormat = user.AcceptedDateFormats[format];
            if (int.TryParse(request.Form["firstdayoftheweek"], out int day) && day >= 0 && day <= 6) user.Firstdayofweek = day;
            if (int.TryParse(request.Form["language"], out int language) && Enum.IsDefined(typeof(Language), language)) user.Lang = (Language)language;
            if (request.Form["sortascending"] != null) user.SortAscending = request.Form["sortascending"] == "1";
            if (request.Form["ticketssort"] != null) user.TicketsSort = request.Form["ticketssort"];
            DB.ExecuteNonQuery("UPDATE htblusers SET dateformat = @dateformat, firstdayofweek = @day, language = @language, sortascending = @sort, ticketssort = @ticketssort WHERE userid = @userid",
                DB.NewDBParameter("@dateformat", user.DateFormat), DB.NewDBParameter("@day", user.Firstdayofweek), DB.NewDBParameter("@language", (int)user.Lang),
                DB.NewDBParameter("@sort", user.SortAscending), DB.NewDBParameter("@ticketssort", user.TicketsSort), DB.NewDBParameter("@userid", user.UserId));
            Answer();
        }

        private static void SaveMails(HttpRequest request, User user)
        {
            user.NoMailAsUser = request.Form["NoMailAsUser"] != null;
            DB.ExecuteNonQuery("UPDATE htblusers SET nomailasuser = @nomail WHERE userid = @userid", DB.NewDBParameter("@nomail", user.NoMailAsUser), DB.NewDBParameter("@userid", user.UserId));
            if (user.IsAgent())
            {
                var parameters = AgentOptions.Select(option => DB.NewDBParameter("@" + option, request.Form[option] != null)).ToList();
                parameters.Add(DB.NewDBParameter("@agentid", user.AgentId));
                DB.ExecuteNonQuery("UPDATE htblagents SET " + string.Join(", ", AgentOptions.Select(option => option + " = @" + option)) + " WHERE agentid = @agentid", parameters.ToArray());
            }
            Answer();
        }

        /// <summary>The layout (template) of a dashboard tab, picked on Default.aspx: the user's own tab, or a global one by an admin.</summary>
        private static void SaveTemplate(HttpRequest request, User user)
        {
            if (int.TryParse(request["tabID"], out int tab) && int.TryParse(request["template"], out int template))
                DB.ExecuteNonQuery("UPDATE tsysWebTabs SET TemplateID = @template WHERE tabid = @tabId AND (userid = @userId" + (user.IsInRole(Permission.Admin) ? " OR GlobalTabs = 1)" : ")"),
                    DB.NewDBParameter("@template", template), DB.NewDBParameter("@tabId", tab), DB.NewDBParameter("@userId", user.PageId));
            Answer();
        }

        private static void Answer()
        {
            HttpResponse response = HttpContext.Current.Response;
            response.Clear();
            response.ContentType = "application/json";
            response.Write(new Exclude.JsReturnObject().GetJson());
            response.End();
        }
    }
}
