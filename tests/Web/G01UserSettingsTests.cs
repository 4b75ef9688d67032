/*
 * Posts the user's settings forms the way the page does, then checks after a fresh sign-in that
 * the stored choices come back selected. It also saves a dashboard tab's layout and reads that
 * layout from tsysWebTabs. The settings test resets columns of htblusers and htblagents in
 * finally, and the tab test deletes its tab.
 */
using System;
using System.Collections.Generic;
using System.Net.Http;
using Xunit;

namespace Tests.Web
{
    /// <summary>The signed-in user's own settings (usersettings.aspx) and the dashboard tab's layout it keeps.</summary>
    [Collection("Web")]
    public class G01UserSettingsTests
    {
        private readonly WebConsole site;

        public G01UserSettingsTests(WebConsole site)
        {
            this.site = site;
        }

        /// <summary>
        /// Pairs fields as name, value, name, value into a form and posts it to
        /// usersettings.aspx?action=&lt;action&gt;; any reply without "Error":false fails the test.
        /// The action is appended as is, so it can carry further query parameters, and an odd count
        /// of fields throws on fields[i + 1].
        /// </summary>
        private static void Post(HttpClient client, string action, params string[] fields)
        {
            var form = new List<KeyValuePair<string, string>>();
            for (int i = 0; i < fields.Length; i += 2) form.Add(new KeyValuePair<string, string>(fields[i], fields[i + 1]));
            Assert.Contains("\"Error\":false", client.PostAsync("usersettings.aspx?action=" + action, new FormUrlEncodedContent(form)).Result.Content.ReadAsStringAsync().Result);
        }

        [Fact]
        public void The_settings_are_kept_for_the_next_sign_in()
        {
            try
            {
                using (HttpClient client = site.NewClient())
                {
                    WebConsole.LogIn(client, "admin", "admin");
                    Post(client, "datelang", "dateformat", "3", "firstdayoftheweek", "0", "language", "1", "sortascending", "0", "ticketssort", "21");
                    // Only the boxes sent as on are set; emailoncreation is left out, so it is
                    // expected unchecked below.
                    Post(client, "agentmails", "emailonassigned", "on", "NoMailAsUser", "on");
                    // This post is still answered with Error false, so Post passes, and the page
                    // below shows the earlier choices in every field this post left out.
                    Post(client, "datelang", "dateformat", "99");   // a format it doesn't offer: kept as it was
                }
                // A second client signs in afresh, so the values below come from what was saved,
                // not from the first client's session.
                using (HttpClient client = site.NewClient())
                {
                    WebConsole.LogIn(client, "admin", "admin");
                    string page = client.GetStringAsync("usersettings.aspx").Result;
                    Assert.Contains("<option value=\"3\" selected=\"selected\">yyyy-MM-dd", page);
                    Assert.Contains("<option value=\"0\" selected=\"selected\">Sunday", page);
                    Assert.Contains("<option value=\"0\" selected=\"selected\">Descending", page);
                    Assert.Contains("<option value=\"21\" selected=\"selected\">", page);
                    Assert.Contains("id=\"emailonassigned\" name=\"emailonassigned\" checked", page);
                    Assert.Contains("id=\"emailoncreation\" name=\"emailoncreation\" />", page);
                    Assert.Contains("id=\"NoMailAsUser\" name=\"NoMailAsUser\" checked", page);
                }
            }
            finally
            {
                // There is no WHERE clause, so every user's settings return to these values.
                Sql.Execute(site.Database, "UPDATE htblusers SET dateformat = 'dd/MM/yyyy', firstdayofweek = 1, language = 1, sortascending = 1, ticketssort = '', nomailasuser = 0");
                Sql.Execute(site.Database, "UPDATE htblagents SET emailonassigned = 0");
            }
        }

        [Fact]
        public void A_dashboard_tab_keeps_the_layout_picked_for_it()
        {
            // The new tab is owned by the Unauthenticated user's id, and its tabid is read back
            // with MAX.
            int user = Convert.ToInt32(Sql.Scalar(site.Database, "SELECT userid FROM htblusers WHERE username = 'Unauthenticated'"));
            Sql.Execute(site.Database, "INSERT INTO tsysWebTabs (TabName, GlobalTabs, userid, TabOrder) VALUES ('G01 layout', 0, @p0, 99)", user);
            int tab = Convert.ToInt32(Sql.Scalar(site.Database, "SELECT MAX(tabid) FROM tsysWebTabs"));
            try
            {
                using (HttpClient client = site.NewClient())
                {
                    WebConsole.LogIn(client, "admin", "admin");
                    // There are no form fields; the tab id and the layout number ride in the query
                    // string after the action.
                    Post(client, "savetemplate&tabID=" + tab + "&template=4");
                }
                // The posted layout number must be stored as the tab's TemplateID.
                Assert.Equal(4, Convert.ToInt32(Sql.Scalar(site.Database, "SELECT TemplateID FROM tsysWebTabs WHERE tabid = @p0", tab)));
            }
            finally
            {
                Sql.Execute(site.Database, "DELETE FROM tsysWebTabs WHERE tabid = @p0", tab);
            }
        }
    }
}
