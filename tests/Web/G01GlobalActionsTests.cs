/*
 * Drives the global action endpoint and the pages that show what it changed. Each test seeds rows
 * straight into the database, sends actions as a signed-in admin, and then reads pages back. Every
 * action answers a JSON object, and the asserts match its Error and Emsg fields as raw text, so a
 * change in field order or spacing breaks them. The Web collection keeps these tests from running
 * alongside the other classes that share the site and database, and the MAX(id) reads depend on
 * that.
 */
using System;
using System.Net.Http;
using Xunit;

namespace Tests.Web
{
    /// <summary>GlobalActions.aspx: the actions that every page's scripts send, and notification.aspx, whose messages it dismisses.</summary>
    [Collection("Web")]
    public class G01GlobalActionsTests
    {
        /// <summary>
        /// Prefix for every action call. The action name and any query values are appended to it,
        /// and G12Client.Post may also send form fields.
        /// </summary>
        private const string Actions = "GlobalActions.aspx?action=";
        private readonly WebConsole site;

        public G01GlobalActionsTests(WebConsole site)
        {
            this.site = site;
        }

        [Fact]
        public void A_closed_feature_and_a_closed_installation_notice_are_no_longer_listed_and_a_notice_that_stays_cant_be_closed()
        {
            Sql.Execute(site.Database, "INSERT INTO tsysNewFeatures (FeatureId, Version, Name, IsGated) VALUES (9101, '11.0', 'GA feature', 0)");
            // One statement seeds both notices. They differ only in title and in the IsDismissable
            // flag passed as the second parameter.
            const string notice = "INSERT INTO tsysLocalInstallationNotifications (Title, Criticality, Category, PermissionId, IsDismissable) VALUES (@p0, 1, 2, 5, @p1)";
            Sql.Execute(site.Database, notice, "GA passing notice", true);
            int passing = Convert.ToInt32(Sql.Scalar(site.Database, "SELECT MAX(NotificationId) FROM tsysLocalInstallationNotifications"));
            Sql.Execute(site.Database, notice, "GA lasting notice", false);
            // Taken as one above the first notice's id. This holds only if the identity steps by
            // one and nothing else inserts between the two statements.
            int lasting = passing + 1;
            using (HttpClient client = G12Client.Admin(site))
            {
                // Checked before closing, so the later DoesNotContain proves the close removed the
                // feature rather than that it was never listed.
                Assert.Contains("GA feature", client.GetStringAsync("MainMaster/WarningsFeaturesInfo.aspx").Result);
                Assert.Contains("\"Error\":false", G12Client.Post(client, Actions + "closefeatureinfo&featureid=9101"));
                Assert.Contains("\"Error\":false", G12Client.Post(client, Actions + "closelocalinstallationnotificationinfo&localinstallationnotificationId=" + passing));
                // The non-dismissable notice is refused with this message, and the notification
                // menu below must still list it.
                Assert.Contains("\"Emsg\":\"This notification can't be dismissed.\"", G12Client.Post(client, Actions + "closelocalinstallationnotificationinfo&localinstallationnotificationId=" + lasting));
                Assert.DoesNotContain("GA feature", client.GetStringAsync("MainMaster/WarningsFeaturesInfo.aspx").Result);
                string notices = client.GetStringAsync("MainMaster/MenuNotifications.aspx").Result;
                Assert.DoesNotContain("GA passing notice", notices);
                Assert.Contains("GA lasting notice", notices);
            }
        }

        [Fact]
        public void An_asset_action_is_answered_with_its_parameters_filled_in_and_an_unknown_one_with_its_message()
        {
            Sql.Execute(site.Database, "INSERT INTO tblAssets (AssetUnique, AssetName, Assettype, IPAddress) VALUES ('GA-PRN', 'GA-PRN', 16, '10.9.9.9')");
            int asset = Convert.ToInt32(Sql.Scalar(site.Database, "SELECT MAX(AssetID) FROM tblAssets"));
            Sql.Execute(site.Database, "INSERT INTO tsysactions (Description, Action, Sortorder, enabled, confirmation, advanced, ishyperlink) VALUES ('Ping', 'ping {smartname} ({assetname})', 9, 1, 0, 0, 0)");
            int action = Convert.ToInt32(Sql.Scalar(site.Database, "SELECT MAX(ActionID) FROM tsysactions"));
            using (HttpClient client = G12Client.Admin(site))
            {
                Assert.Contains("\"Emsg\":\"ping 10.9.9.9 (GA-PRN)\"", G12Client.Post(client, Actions + "getaction", "actionid", action.ToString(), "assetid", asset.ToString()));
                // No action row has id 99999, so the answer carries the not-found message instead
                // of a command.
                Assert.Contains("\"Emsg\":\"This action doesn't exist.\"", G12Client.Post(client, Actions + "getaction", "actionid", "99999", "assetid", asset.ToString()));
            }
            Sql.Execute(site.Database, "DELETE FROM tsysactions WHERE ActionID = @p0", action);
        }

        [Fact]
        public void A_script_error_with_its_stack_is_taken()
        {
            // The stack text holds "(<anonymous>)", so the endpoint must accept angle brackets in
            // the posted error and still answer Error false.
            using (HttpClient client = G12Client.Admin(site))
                Assert.Contains("\"Error\":false", G12Client.Post(client, Actions + "jserror", "error", "Url:x\nError: e\nStackTrace: at Array.forEach (<anonymous>)"));
        }

        [Fact]
        public void A_message_is_shown_without_its_scripts_until_the_user_dismisses_it()
        {
            // The content mixes bold markup with a script tag, so the page must keep the bold text
            // and drop the script.
            Sql.Execute(site.Database, "INSERT INTO tblNotification (Content) VALUES ('Maintenance <b>tonight</b><script>alert(1)</script>')");
            int id = Convert.ToInt32(Sql.Scalar(site.Database, "SELECT MAX(NotificationId) FROM tblNotification"));
            using (HttpClient client = G12Client.Admin(site))
            {
                string page = client.GetStringAsync("notification.aspx").Result;
                Assert.Contains("Maintenance <b>tonight</b>", page);
                Assert.DoesNotContain("alert(1)", page);
                // The answer is ignored; only the page read again below shows whether the message
                // was dismissed.
                G12Client.Post(client, Actions + "deletenotification&id=" + id);
                Assert.DoesNotContain("Maintenance", client.GetStringAsync("notification.aspx").Result);
            }
        }
    }
}
