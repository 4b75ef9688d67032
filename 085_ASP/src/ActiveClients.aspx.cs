/*
 * Builds ActiveClients, a table of database users matched to the application's running web
 * sessions, sorted by name. Users with a domain are loaded first, excluding active agents and the
 * system account, and their usernames are stripped of diacritics. The shared session dictionary is
 * then read under its lock and deduplicated by domain and accent-insensitive username. Each
 * remaining session contributes the first matching database row.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;

public class Widgets_ActiveClients : LS.BaseControl
{
    public DataTable ActiveClients;

    protected void Page_Load(object sender, EventArgs e)
    {
        LS.User.Current().CheckAgentRedirect();
        var webusers = new Dictionary<string, LS.Models.WebUser>();
        var htblusers = LS.DB.ExecuteDataset(@"SELECT DISTINCT name, username, userdomain, userid, img FROM htblusers AS u 
                                                WHERE userdomain IS NOT NULL AND userdomain <> '' AND (userid NOT IN (SELECT userid FROM htblagents WHERE active = 1)) AND 
                                                (name <> 'NT AUTHORITY\SYSTEM')");

        // Usernames are stripped in the table itself so the later comparison with stripped session
        // names can match. Domains are left as stored.
        foreach (DataRow itm in htblusers.Rows)
            itm["username"] = RemoveDiacritics(itm["username"].ToString());

        // The shared session dictionary is read only inside a lock on the application object
        // stored under lock_runningSessions.
        lock (Application["lock_runningSessions"])
        {
            var runningusers = (Dictionary<string, LS.Models.WebUser>)Application["runningSessions"];
            bool isunique;

            // Sessions are deduplicated by domain, ignoring case, and by username, ignoring case
            // and diacritics. For example, José@DOM and jose@dom collapse to whichever is seen
            // first.
            foreach (var itm in runningusers)
            {
                isunique = true;
                foreach (var wbs in webusers)
                {
                    if (wbs.Value.UserDomain.ToLowerInvariant() == itm.Value.UserDomain.ToLowerInvariant()
                         && RemoveDiacritics(wbs.Value.UserName).ToLowerInvariant() == RemoveDiacritics(itm.Value.UserName).ToLowerInvariant())
                    {
                        isunique = false;
                        break;
                    }
                }

                if (isunique)
                    webusers.Add(itm.Key, itm.Value);
            }
        }

        // Clone copies only the columns, so ActiveClients starts empty with the same schema as
        // htblusers.
        ActiveClients = htblusers.Clone();
        foreach (var itm in webusers)
        {
            var username = RemoveDiacritics(itm.Value.UserName).ToLowerInvariant();
            var userdomain = RemoveDiacritics(itm.Value.UserDomain).ToLowerInvariant();

            var lqrow = from x in htblusers.AsEnumerable()
                        where x["username"].ToString().ToLowerInvariant() == username &&
                               x["userdomain"].ToString().ToLowerInvariant() == userdomain
                        select x;

            // A session adds a row only when the database has a match and that user is not yet in
            // ActiveClients. DISTINCT spans all five columns, so several rows can share a username
            // and domain, and only the first is copied.
            if (lqrow.Any() && !ActiveClients.AsEnumerable().Any(x => x["username"].ToString().ToLowerInvariant() == username
                                                                  && x["userdomain"].ToString().ToLowerInvariant() == userdomain))
                ActiveClients.Rows.Add(lqrow.CopyToDataTable().Rows[0].ItemArray);
        }

        var dv = ActiveClients.DefaultView;
        dv.Sort = "name ASC";
        // ToTable builds a new table in the view's sort order, which replaces the unsorted one.
        ActiveClients = dv.ToTable();

    }

    public static string RemoveDiacritics(string text)
    {
        // Null and empty input both give an empty string.
        if (string.IsNullOrEmpty(text))
            return "";

        // FormD splits a letter like é into e plus a combining accent. Dropping NonSpacingMark
        // characters and recomposing with FormC turns Ångström into Angstrom, while spacing and
        // enclosing marks are kept.
        var normalized = text.Normalize(NormalizationForm.FormD);
        var sb = new System.Text.StringBuilder();

        foreach (char c in normalized)
        {
            // skip all combining marks (diacritics)
            var category = System.Globalization.CharUnicodeInfo.GetUnicodeCategory(c);
            if (category != System.Globalization.UnicodeCategory.NonSpacingMark)
            {
                sb.Append(c);
            }
        }
        return sb.ToString().Normalize(NormalizationForm.FormC);
    }
}
