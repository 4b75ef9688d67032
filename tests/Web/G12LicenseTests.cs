/*
 * Covers the licence page and the licences actions handler: a missing key, saving a key that is
 * not valid, adding, editing and deleting agent licences and API keys, and switching the weekly
 * update check. Each test resets what it changed in finally. The first saves an empty key again;
 * the second deletes all API keys and sets CheckUpdates back to 1.
 */
using System;
using System.Net.Http;
using Xunit;

namespace Tests.Web
{
    [Collection("Web")]
    public class G12LicenseTests
    {
        /// <summary>
        /// The constant ends in "action=", so the action name and any "&amp;id=" are appended to
        /// it.
        /// </summary>
        private const string Actions = "configuration/HelpdeskLicensesActions.aspx?action=";
        private readonly WebConsole site;

        public G12LicenseTests(WebConsole site)
        {
            this.site = site;
        }

        [Fact]
        public void The_licence_page_shows_the_missing_key_and_a_saved_key_as_unauthorized()
        {
            using (HttpClient client = G12Client.Admin(site))
            try
            {
                string page = client.GetStringAsync("configuration/Default.aspx").Result;
                Assert.Contains("<div id=\"navigationLeft\">", page);
                // The site starts with no key, so the page reports none found.
                Assert.Contains(">No Key found!</td>", page);
                Assert.Contains("id=\"doUpdate\"", page);

                // the answer alone, which the dialog's script parses
                string saved = G12Client.Post(client, "configuration/LicenseSaveKey.aspx", "__VIEWSTATE", "", "licensekey", "NOT-A-KEY");
                // The reply must be the bare JSON object, opening with Error false and closing
                // with a brace, with no page markup around it.
                Assert.StartsWith("{\"Error\":false", saved);
                Assert.EndsWith("}", saved);
                // A GET of the same dialog shows the saved key in its textarea.
                Assert.Contains("NOT-A-KEY</textarea>", client.GetStringAsync("configuration/LicenseSaveKey.aspx").Result);
                // A key that is not valid is still kept, and the page marks it unauthorized.
                Assert.Contains("This key is unauthorized.</td>", client.GetStringAsync("configuration/Default.aspx").Result);
            }
            finally
            {
                // Saving an empty key returns the page to the missing-key state the first
                // assertions expect.
                G12Client.Post(client, "configuration/LicenseSaveKey.aspx", "__VIEWSTATE", "", "licensekey", "");
            }
        }

        [Fact]
        public void Agent_licences_and_api_keys_are_added_edited_and_deleted_and_the_update_check_is_switched()
        {
            using (HttpClient client = G12Client.Admin(site))
            try
            {
                Assert.Contains("\"Error\":false", G12Client.Post(client, Actions + "addagentlicense", "__VIEWSTATE", "", "licensekey", "AGENT-KEY-1"));
                // The highest licenseid is taken as the new licence's id.
                string id = Convert.ToString(Sql.Scalar(site.Database, "SELECT MAX(licenseid) FROM tsysAgentLicenses"));
                // The licence page's delete link carries that id, which shows the row is listed.
                Assert.Contains("action=deletekey&id=" + id + "\"", client.GetStringAsync("configuration/Default.aspx").Result);
                // Edits take the id from the query string and the new key from the form.
                G12Client.Post(client, Actions + "editagentlicense&id=" + id, "__VIEWSTATE", "", "licensekey", "AGENT-KEY-2");
                Assert.Contains(">AGENT-KEY-2</textarea>", client.GetStringAsync(Actions + "editagentlicense&id=" + id).Result);
                // Delete sends the id in the query string with an empty form.
                G12Client.Post(client, Actions + "deletekey&id=" + id);
                Assert.Equal(0, Convert.ToInt32(Sql.Scalar(site.Database, "SELECT COUNT(*) FROM tsysAgentLicenses WHERE licenseid = @p0", id)));

                G12Client.Post(client, Actions + "addapikey", "__VIEWSTATE", "", "description", "Reporting", "apikey", "k1");
                // The highest keyid is taken as the new API key's id.
                string keyid = Convert.ToString(Sql.Scalar(site.Database, "SELECT MAX(keyid) FROM tsysApiKeys"));
                G12Client.Post(client, Actions + "editapikey&id=" + keyid, "__VIEWSTATE", "", "description", "Reports", "apikey", "k2");
                string form = client.GetStringAsync(Actions + "editapikey&id=" + keyid).Result;
                Assert.Contains("value=\"Reports\"", form);
                Assert.Contains("value=\"k2\"", form);

                // The setting is picked by its visible description text; the Uri built from this
                // string escapes its spaces. value=false turns the check off.
                Assert.Contains("\"Error\":false", client.GetStringAsync("configuration/updateConfig.aspx?action=update&description=Automatically check for updates once a week&value=false").Result);
                Assert.DoesNotContain("checked=\"checked\" id=\"doUpdate\"", client.GetStringAsync("configuration/Default.aspx").Result);
                // A description that matches no setting is refused.
                Assert.Contains("\"Error\":true", client.GetStringAsync("configuration/updateConfig.aspx?action=update&description=Other&value=false").Result);
            }
            finally
            {
                Sql.Execute(site.Database, "DELETE FROM tsysApiKeys");
                Sql.Execute(site.Database, "UPDATE tsysConfig SET CheckUpdates = 1");
            }
        }
    }
}
