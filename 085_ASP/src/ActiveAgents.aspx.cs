/*
 * Builds a name-sorted table of active agents who share a team with the current user and also
 * appear in the application-wide running sessions. A team query supplies the candidate rows. The
 * session dictionary is read under a lock and reduced to one entry per domain and accent-stripped
 * username. Each remaining session user that matches a candidate row adds that row once.
 * RemoveDiacritics makes these comparisons ignore accents.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using LS;
using LS.Models;

public partial class Widgets_ActiveAgents : LS.BaseControl
{
    /// <summary>
    /// Set by Page_Load: it has the team query's columns and one row per matched session user,
    /// sorted by name.
    /// </summary>
    public DataTable ActiveAgents;

    protected void Page_Load(object sender, EventArgs e)
    {
        LS.User.Current().CheckAgentRedirect();

        var additionalusers = new Dictionary<string, WebUser>();
        // The subquery finds the teams of the current user's own agent record, and the outer query
        // returns every active agent in those teams.
        var allusers = DB.ExecuteDataset("SELECT DISTINCT u.name, u.username, u.userdomain, u.userid, u.img\n" +
                    "FROM            htblagents AS a INNER JOIN\n" +
                    "                         htblusers AS u ON a.userid = u.userid INNER JOIN\n" +
                    "                         htblagentteam AS at ON at.agentid = a.agentid INNER JOIN\n" +
                    "                         htblteams AS t ON t.teamid = at.teamid\n" +
                    "WHERE        (a.active = 1) AND (t.teamid IN\n" +
                    "                             (SELECT        t.teamid\n" +
                    "                               FROM            htblteams AS t INNER JOIN\n" +
                    "                                                         htblagentteam AS at ON at.teamid = t.teamid INNER JOIN\n" +
                    "                                                         htblagents AS a ON a.agentid = at.agentid INNER JOIN\n" +
                    "                                                         htblusers AS u ON u.userid = a.userid\n" +
                    "                               WHERE        (u.username = @p1) AND (u.userdomain = @p2))) ", DB.NewDBParameter("@p1", LS.User.Current().UserName), DB.NewDBParameter("@p2", LS.User.Current().UserDomain));

        foreach (DataRow row in allusers.Rows)
        {
            // Usernames are accent-stripped here so they can match the accent-stripped session
            // usernames compared later.
            row["username"] = RemoveDiacritics(row["username"].ToString());
        }

        // The shared session dictionary is only read while its application-level lock object is
        // held.
        lock (Application["lock_runningSessions"])
        {
            //Fix double entries due to multiple IP or connections
            var sessions = (Dictionary<string, WebUser>)Application["runningSessions"];
            foreach (var session in sessions)
            {
                // Only the first session per user is kept, so sessions for DOM\José and dom\jose
                // count as one entry.
                var add = true;
                foreach (var adduser in additionalusers)
                {
                    if (adduser.Value.UserDomain.ToLowerInvariant() == session.Value.UserDomain.ToLowerInvariant()
                        && RemoveDiacritics(adduser.Value.UserName).ToLowerInvariant() == RemoveDiacritics(session.Value.UserName).ToLowerInvariant())
                    {
                        add = false;
                        break;
                    }
                }

                if (add)
                {
                    additionalusers.Add(session.Key, session.Value);
                }
            }
        }

        // Clone copies only the columns, so ActiveAgents starts empty and gains rows only for
        // matched session users.
        ActiveAgents = allusers.Clone();

        foreach (var user in additionalusers)
        {
            var username = RemoveDiacritics(user.Value.UserName).ToLowerInvariant();
            var userdomain = RemoveDiacritics(user.Value.UserDomain).ToLowerInvariant();

            // The row username was already stripped, but the row domain is only lower-cased.
            var userrow = allusers.AsEnumerable().Where(x => x["username"].ToString().ToLowerInvariant() == username && x["userdomain"].ToString().ToLowerInvariant() == userdomain);

            // A row is added only when the user is in the team query and no row with the same
            // username and domain has been added yet.
            if (userrow.Any() && !ActiveAgents.AsEnumerable().Any(x => x["username"].ToString().ToLowerInvariant() == username && x["userdomain"].ToString().ToLowerInvariant() == userdomain))
            {
                //Only users in current agent's teams and not duplicate
                ActiveAgents.Rows.Add(userrow.CopyToDataTable().Rows[0].ItemArray);
            }
        }

        var view = ActiveAgents.DefaultView;
        view.Sort = "name ASC";
        // ToTable turns the sorted view into a new table; when nothing matched it is an empty
        // table that keeps the columns.
        ActiveAgents = view.ToTable();
    }

    public static string RemoveDiacritics(string text)
    {
        // Null and empty input both return an empty string.
        if (String.IsNullOrEmpty(text))
            return "";

        // FormD splits an accented letter into a base letter plus combining marks, so é becomes e
        // followed by U+0301, and the loop then drops the mark.
        var normalized = text.Normalize(NormalizationForm.FormD);
        var sb = new System.Text.StringBuilder();

        foreach (var c in normalized)
        {
            var uc = System.Globalization.CharUnicodeInfo.GetUnicodeCategory(c);
            if (uc != System.Globalization.UnicodeCategory.NonSpacingMark)
            {
                sb.Append(c);
            }
        }

        return sb.ToString().Normalize(NormalizationForm.FormC);
    }
}
