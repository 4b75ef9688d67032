/*
 * Exercises the asset pages actions handler through several of its tables: an asset state, an
 * action, a vendor support link, a custom field name and one saved setting. It edits each one,
 * checks them on the settings page and in the database, and then deletes the rows it added. The
 * finally block resets the custom name and the setting to fixed values because those two are edits
 * of rows that already exist, so deleting is not an option.
 */
using System;
using System.Net.Http;
using Xunit;

namespace Tests.Web
{
    [Collection("Web")]
    public class G12AssetPagesTests
    {
        private const string Actions = "configuration/AssetPages/AssetpagesActions.aspx";
        private readonly WebConsole site;

        public G12AssetPagesTests(WebConsole site)
        {
            this.site = site;
        }

        [Fact]
        public void Asset_states_actions_support_links_custom_fields_and_settings_are_saved_and_shown()
        {
            using (HttpClient client = G12Client.Admin(site))
            try
            {
                // The reply lists the new state as [name, id]. The assertion expects id 10, so it
                // depends on the state table giving exactly 10 to this insert.
                Assert.Contains("[[\"Broken\",10]]", G12Client.Post(client, Actions + "?action=addassetstate", "__VIEWSTATE", "", "statename", "Broken"));
                // The inline rename addresses the state by that fixed id 10.
                G12Client.Post(client, Actions, "action", "tblstates", "State", "10", "value", "In repair");
                // An empty state name is refused.
                Assert.Contains("\"Error\":true", G12Client.Post(client, Actions + "?action=addassetstate", "__VIEWSTATE", "", "statename", ""));

                // the form's action text goes as the field "action" beside the query's
                G12Client.Post(client, Actions + "?action=addassetaction", "__VIEWSTATE", "", "description", "Ping", "action", "ping {ipaddress}", "Icon", "action.gif", "sortorder", "5", "enabled", "on");
                // The highest ActionID is taken as the new action's id for every later step.
                string id = Convert.ToString(Sql.Scalar(site.Database, "SELECT MAX(ActionID) FROM tsysactions"));
                // The posted value is checked as a sort order, and a value that is not a number,
                // here "soon", is refused with the handler's message.
                Assert.Contains("\"Emsg\":\"The sort order must be a number.\"", G12Client.Post(client, Actions, "action", "edittsysactions", "actionid", id, "Description", "Ping", "aAction", "x", "value", "soon"));
                // The CHK-prefixed action sets a checkbox column, here advanced to 1, which the
                // database check below reads back.
                G12Client.Post(client, Actions, "action", "CHKedittsysactions", "actionid", id, "advanced", "1");

                G12Client.Post(client, Actions + "?action=addtsysassetlinks", "__VIEWSTATE", "", "vendor", "Dell", "assetlink", "https://support.example/{serial}");
                // The link row is found by its link text together with its old vendor in
                // originalvalue, and the vendor is then renamed.
                G12Client.Post(client, Actions, "action", "tsysassetlinks", "Assetlink", "https://support.example/{serial}", "originalvalue", "Dell", "value", "Dell Inc.");
                G12Client.Post(client, Actions, "action", "tsysCustomNames", "Customname", "Custom1", "Info", "", "Values", "", "value", "Room");
                // save reads the control's id and new value from the query string, so the page
                // should show 7 in that input.
                G12Client.Post(client, Actions + "?action=save&id=txtwolport&val=7");

                string page = client.GetStringAsync("configuration/AssetPages/Default.aspx").Result;
                Assert.Contains("axis=\"Statename\">In repair</td>", page);
                Assert.Contains("axis=\"aAction\" class=\"action\">ping {ipaddress}</td>", page);
                Assert.Contains("axis=\"Vendor\">Dell Inc.</td>", page);
                Assert.Contains("axis=\"Displayname\">Room</td>", page);
                Assert.Contains("id=\"txtwolport\" value=\"7\"", page);
                // enabled = 1 comes from the add form's "on", and confirmation = 0 because that
                // form sent no confirmation field.
                Assert.Equal(1, Convert.ToInt32(Sql.Scalar(site.Database, "SELECT COUNT(*) FROM tsysactions WHERE ActionID = @p0 AND advanced = 1 AND enabled = 1 AND confirmation = 0", id)));

                G12Client.Post(client, Actions, "action", "deltsysactions", "actionid", id);
                G12Client.Post(client, Actions, "action", "delstates", "State", "10");
                // Deletion finds the link by its renamed vendor, not the original one.
                G12Client.Post(client, Actions, "action", "deltsysassetlinks", "Vendor", "Dell Inc.");
                // The three counts are summed so that a single zero proves the action, state 10
                // and every asset link are gone.
                Assert.Equal(0, Convert.ToInt32(Sql.Scalar(site.Database, "SELECT (SELECT COUNT(*) FROM tsysactions WHERE ActionID = @p0) + (SELECT COUNT(*) FROM tblState WHERE State = 10) + (SELECT COUNT(*) FROM tsysassetlinks)", id)));
            }
            finally
            {
                // Restores the display name the rename changed and the setting saved through the
                // query string.
                Sql.Execute(site.Database, "UPDATE tsysCustomNames SET Displayname = 'Custom1' WHERE Custom = 'Custom1'");
                Sql.Execute(site.Database, "UPDATE tsysConfig SET wolport = 9");
            }
        }
    }
}
