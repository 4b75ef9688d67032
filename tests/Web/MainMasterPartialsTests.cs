/*
 * Tests the partial pages the main master pulls in: the alert menu, the cloud feature information,
 * the inactive agent notice and the navigation bar's asset lists. Each test runs as the built-in
 * admin that LoggedIn signs in. Tests seed rows with Sql.Execute, fetch a partial and match its
 * markup. Count reads through its own SQL CE connection to the same database file. MenuReport
 * follows a link of the navigation bar to the JSON rows of its report, and Asset inserts an asset
 * by name and returns its id.
 */
using System;
using System.Data.SqlServerCe;
using System.Net;
using System.Net.Http;
using System.Text.RegularExpressions;
using Xunit;

namespace Tests.Web
{
    /// <summary>The main master's partial pages, asked for by a logged-in built-in admin as main.master's script and top bar ask.</summary>
    [Collection("Web")]
    public class MainMasterPartialsTests
    {
        private readonly WebConsole site;

        public MainMasterPartialsTests(WebConsole site)
        {
            this.site = site;
        }

        private HttpClient LoggedIn()
        {
            HttpClient client = site.NewClient();
            // A successful login answers Found; any other status stops the test here.
            Assert.Equal(HttpStatusCode.Found, WebConsole.LogIn(client, "admin", "admin").StatusCode);
            return client;
        }

        /// <summary>
        /// Opens a fresh SQL CE connection for each call and converts the first value of the result
        /// to an int, as a COUNT(*) gives.
        /// </summary>
        private int Count(string sql)
        {
            using (var connection = new SqlCeConnection("Data Source=" + site.Database))
            using (var command = new SqlCeCommand(sql, connection))
            {
                connection.Open();
                return Convert.ToInt32(command.ExecuteScalar());
            }
        }

        [Fact]
        public void Without_a_license_key_the_alert_menu_shows_the_asset_limit_reached_and_exceeded_past_the_margin()
        {
            // The page starts from zero assets, so the change from reached to exceeded below comes
            // only from the one asset added.
            Sql.Execute(site.Database, "DELETE FROM tblAssets");   // the shared site's assets of other tests
            using (HttpClient client = LoggedIn())
            {
                string menu = client.GetStringAsync("MainMaster/MenuNotifications.aspx").Result;
                Assert.Contains("Asset limit reached", menu);
                Assert.Contains("upgradelicense/limitreached?data=status=", menu);

                // One added asset moves the menu's link from limitreached to limitexceeded.
                Sql.Execute(site.Database, "INSERT INTO tblAssets (AssetUnique, AssetName, Domain, Assettype) VALUES (@p0, @p0, @p1, -1)", "PC1", "CORP");
                menu = client.GetStringAsync("MainMaster/MenuNotifications.aspx").Result;
                Assert.Contains("upgradelicense/limitexceeded?data=status=", menu);
            }
        }

        [Fact]
        public void An_alert_the_scanning_service_left_is_listed_under_its_category_with_its_links()
        {
            // The entry's category is what puts it under the Prerequisites heading asserted below.
            Sql.Execute(site.Database, @"INSERT INTO tsysLocalInstallationNotifications (Title, Icon, Description, MenuUrl, CustomMenuUrlTitle, KbUrl, Criticality, Category, PermissionId, IsDismissable)
                VALUES (@p0, 'PLC_32x32.png', @p1, @p2, @p3, @p4, 1, 2, 5, 1)", "OT assets", "OT assets can be linked.", "Configuration/LinkWithCloudSite/", "Link now", "https://kb.example/ot");
            using (HttpClient client = LoggedIn())
            {
                // Runs of whitespace collapse to one space, so the expected markup can be written
                // on one line.
                string menu = Regex.Replace(client.GetStringAsync("MainMaster/MenuNotifications.aspx").Result, @"\s+", " ");
                Assert.Contains(">Prerequisites</p>", menu);
                Assert.Contains("<strong>OT assets</strong>", menu);
                // MenuUrl becomes a site-rooted link with a leading slash, and CustomMenuUrlTitle
                // becomes its button text.
                Assert.Contains("<a href=\"/Configuration/LinkWithCloudSite/\" target=\"_blank\" class=\"btn\"> <b> Link now </b>", menu);
                Assert.Contains("<a href=\"https://kb.example/ot\" target=\"_blank\" class=\"btn\" style=\"float: left;\"><b>More info</b>", menu);
            }
        }

        [Fact]
        public void An_agent_is_alerted_to_unassigned_tickets_to_what_others_did_on_his_tickets_until_seen_and_to_his_due_and_changed_events()
        {
            // last reads one value, here the highest id just inserted, which is right because the
            // Web collection runs its tests one at a time.
            Func<string, int> last = sql => Convert.ToInt32(Sql.Scalar(site.Database, sql));
            Sql.Execute(site.Database, "INSERT INTO htblusers (username, userdomain, name) VALUES ('jdoe', 'CORP', 'Jo Doe')");
            int jo = last("SELECT MAX(userid) FROM htblusers");
            // This ticket has no agent and must be listed; the ticket with state 1 below has no
            // agent either but must stay out.
            Sql.Execute(site.Database, "INSERT INTO htblticket (ticketstateid, subject, [date], fromuserid, priority) VALUES (2, 'Nobody took it', GETDATE(), @p0, 3)", jo);
            int free = last("SELECT MAX(ticketid) FROM htblticket");
            Sql.Execute(site.Database, "INSERT INTO htblticket (ticketstateid, subject, [date], fromuserid, priority) VALUES (1, 'Closed untaken', GETDATE(), @p0, 3)", jo);
            // agentid 1 makes this ticket the logged-in agent's own.
            Sql.Execute(site.Database, "INSERT INTO htblticket (ticketstateid, subject, [date], fromuserid, priority, agentid) VALUES (2, 'Mine now', GETDATE(), @p0, 1, 1)", jo);
            int mine = last("SELECT MAX(ticketid) FROM htblticket");
            // The history entry is by the ticket's user, not by the agent, on the agent's ticket;
            // it stays in the menu until the list is marked as seen.
            Sql.Execute(site.Database, "INSERT INTO htblhistory (ticketid, [date], historytypeid, userid) VALUES (@p0, GETDATE(), 5, @p1)", mine, jo);
            int history = last("SELECT MAX(histid) FROM htblhistory");
            // It starts in ten minutes with a reminder, so the menu shows Starts in N minutes and
            // a snooze link for it.
            Sql.Execute(site.Database, "INSERT INTO htblschedule (title, [date], enddate, typeid, createdby, reminder) VALUES ('Server swap', @p0, @p0, 1, 1, 30)", DateTime.Now.AddMinutes(10));
            int swap = last("SELECT MAX(scheduleid) FROM htblschedule");
            // It is three days away but was altered by the user and has a change record, so it
            // shows as a changed event to be checked off.
            Sql.Execute(site.Database, "INSERT INTO htblschedule (title, [date], enddate, typeid, createdby, alteredby) VALUES ('Team lunch', @p0, @p0, 1, 1, @p1)", DateTime.Now.AddDays(3), jo);
            int lunch = last("SELECT MAX(scheduleid) FROM htblschedule");
            Sql.Execute(site.Database, "INSERT INTO htblscheduleinfo (scheduleid, datechanged) VALUES (@p0, GETDATE())", lunch);
            int info = last("SELECT MAX(InfoID) FROM htblscheduleinfo");
            using (HttpClient client = LoggedIn())
            {
                string menu = client.GetStringAsync("MainMaster/MenuNotifications.aspx").Result;
                // Priority 3 shows with the title High, and the pattern stays inside one table
                // row.
                Assert.Matches("data-tid=\"" + free + "\">\\s*<td valign=\"top\" title=\"High\">(?:(?!</tr>).)*#" + free + ": Nobody took it", menu.Replace("\n", " "));
                Assert.Contains("#" + mine + ": Mine now", menu);
                Assert.DoesNotContain("Closed untaken", menu);
                Assert.Contains("<div class=\"notificationhistoryid\">" + history + "</div>", menu);
                Assert.Matches("Starts in \\d+ minutes</div>(?:(?!</tr>).)*rel=\"" + swap + "\" class=\"snoozeevent\"", menu.Replace("\n", " "));
                Assert.Contains("data-id=\"" + lunch + "\" data-info=\"" + info + "\" class=\"checkevent\"", menu);

                // Marking the list seen hides the history entry, and checking the event with its
                // info id hides the changed event; the unassigned ticket must stay.
                G12Client.Post(client, "helpdesk/helpdeskactions.aspx?action=notificationschecked");   // the list opened
                G12Client.Post(client, "helpdesk/HelpdeskActions2.aspx?action=checkevent", "eid", lunch.ToString(), "iid", info.ToString());
                menu = client.GetStringAsync("MainMaster/MenuNotifications.aspx").Result;
                Assert.DoesNotContain("<div class=\"notificationhistoryid\">" + history + "</div>", menu);
                Assert.DoesNotContain("data-info=\"" + info + "\"", menu);
                Assert.Contains("#" + free + ": Nobody took it", menu);
            }
        }

        [Fact]
        public void An_inactive_helpdesk_agent_is_told_so()
        {
            // The finally block sets the agent with userid 1 active again, whatever the assertion
            // gives.
            Sql.Execute(site.Database, "UPDATE htblagents SET active = 0 WHERE userid = 1");
            try
            {
                using (HttpClient client = LoggedIn())
                    Assert.Contains("You are currently an inactive helpdesk agent", client.GetStringAsync("Default.aspx").Result);
            }
            finally
            {
                Sql.Execute(site.Database, "UPDATE htblagents SET active = 1 WHERE userid = 1");
            }
        }

        [Fact]
        public void The_information_on_a_cloud_feature_records_the_click_and_an_unknown_feature_shows_nothing()
        {
            using (HttpClient client = LoggedIn())
            {
                // Counted before the request, so exactly one new click can be checked.
                int clicks = Count("SELECT COUNT(*) FROM tsysWebsiteClicks");
                string info = client.GetStringAsync("MainMaster/CloudInfo.aspx?type=6").Result;
                Assert.Contains("$('.ui-dialog-title').text('OT assets');", info);
                Assert.Contains("Download OT Installer", info);
                Assert.Equal(clicks + 1, Count("SELECT COUNT(*) FROM tsysWebsiteClicks"));
                // The newest click is recorded under the feature's title.
                Assert.Equal("OT assets", Convert.ToString(Sql.Scalar(site.Database, "SELECT Section FROM tsysWebsiteClicks ORDER BY ClickDate DESC")));

                // type=99 gives an empty answer, and the count shows that no click was recorded
                // for it.
                Assert.Equal("", client.GetStringAsync("MainMaster/CloudInfo.aspx?type=99").Result.Trim());
                Assert.Equal(clicks + 1, Count("SELECT COUNT(*) FROM tsysWebsiteClicks"));
            }
        }

        [Fact]
        public void Each_asset_list_of_the_navigation_bar_lists_its_assets()
        {
            // Asset type 16 is the value the dynamic group's filter below compares with, so the
            // asset also falls in Navprinters.
            Sql.Execute(site.Database, "INSERT INTO tblAssets (AssetUnique, AssetName, Assettype, Domain) VALUES ('NAVLIST01', 'NAVLIST01', 16, 'NAVDOM')");
            object id = Sql.Scalar(site.Database, "SELECT AssetID FROM tblAssets WHERE AssetUnique = 'NAVLIST01'");
            Sql.Execute(site.Database, "INSERT INTO tblAssetCustom (AssetID, State) VALUES (@p0, 1)", id);
            Sql.Execute(site.Database, "INSERT INTO tblAssetGroups (AssetGroup, Dynamic, Builtin) VALUES ('Navgroup', 0, 0)");
            Sql.Execute(site.Database, "INSERT INTO tblAssetGroupLink (AssetGroupID, AssetID) SELECT AssetGroupID, @p0 FROM tblAssetGroups WHERE AssetGroup = 'Navgroup'", id);
            Sql.Execute(site.Database, "INSERT INTO tblAssetGroups (AssetGroup, Dynamic, Builtin) VALUES ('Navprinters', 1, 0)");   // a dynamic group: the printers
            Sql.Execute(site.Database, "INSERT INTO tsysAssetGroupFilter (AssetGroupID, Compare, Operator, Comparevalue) SELECT AssetGroupID, 7, 1, '16' FROM tblAssetGroups WHERE AssetGroup = 'Navprinters'");
            using (HttpClient client = LoggedIn())
            {
                string menu = client.GetStringAsync("Default.aspx").Result;
                // Each entry is part of a link's query: by domain, by type, active, static group,
                // dynamic group and undefined IP location. Each must find its link, and its report
                // must list the asset.
                foreach (string list in new[] { "@domain=NAVDOM", "title=All+Printer+assets", "title=All+Active+assets", "title=Assets+in+Navgroup", "title=Assets+in+Navprinters", "title=Assets+in+IP+location+Undefined" })
                {
                    // The link's query is captured without the page path, then HTML-decoded, &amp;
                    // to &, before it is sent to ReportJson.aspx.
                    Match link = Regex.Match(menu, "href=\"/Report/report.aspx\\?([^\"]*" + Regex.Escape(list) + "[^\"]*)\"");
                    Assert.True(link.Success, list);
                    Assert.Contains("NAVLIST01", client.GetStringAsync("ReportJson.aspx?" + WebUtility.HtmlDecode(link.Groups[1].Value)).Result);
                }
            }
        }

        /// <summary>The rows of the report that the navigation bar's link to <paramref name="det"/> opens.</summary>
        private string MenuReport(string det)
        {
            using (HttpClient client = LoggedIn())
            {
                // det is the report name the link's query starts with, and the first link that
                // matches is used.
                Match link = Regex.Match(client.GetStringAsync("Default.aspx").Result, "href=\"/Report/report.aspx\\?(det=" + det + "[^\"]*)\"");
                Assert.True(link.Success, det);
                return client.GetStringAsync("ReportJson.aspx?" + WebUtility.HtmlDecode(link.Groups[1].Value)).Result;
            }
        }

        private int Asset(string name)
        {
            // Asset type -1 and no domain; AssetUnique serves both as the name and as the lookup
            // key.
            Sql.Execute(site.Database, "INSERT INTO tblAssets (AssetUnique, AssetName, Assettype) VALUES (@p0, @p0, -1)", name);
            return Convert.ToInt32(Sql.Scalar(site.Database, "SELECT AssetID FROM tblAssets WHERE AssetUnique = @p0", name));
        }

        [Fact]
        public void The_sccm_assets_menu_lists_the_assets_that_sccm_knows_with_their_site()
        {
            int known = Asset("SCCMLIST-IN");
            Asset("SCCMLIST-OUT");
            Sql.Execute(site.Database, "INSERT INTO tblSccmSite (SccmServerId, Name) VALUES (1, 'Navsite')");
            // Only SCCMLIST-IN is linked to the SCCM site, so SCCMLIST-OUT must be missing from
            // the rows.
            Sql.Execute(site.Database, "INSERT INTO tblSccmAsset (AssetId, SccmSiteId) SELECT @p0, SccmSiteId FROM tblSccmSite WHERE Name = 'Navsite'", known);
            string rows = MenuReport("web50SccmAssets");
            Assert.Contains("SCCMLIST-IN", rows);
            Assert.Contains("Navsite", rows);
            Assert.DoesNotContain("SCCMLIST-OUT", rows);
        }

        [Fact]
        public void The_asset_radar_menu_lists_the_assets_that_the_asset_radar_found()
        {
            Sql.Execute(site.Database, "UPDATE tblAssets SET ScannedBy = 12 WHERE AssetID = @p0", Asset("RADARLIST-IN"));   // by an IP scan and the radar
            // A ScannedBy value without the radar keeps this asset out of the list.
            Sql.Execute(site.Database, "UPDATE tblAssets SET ScannedBy = 4 WHERE AssetID = @p0", Asset("RADARLIST-OUT"));
            string rows = MenuReport("web50repallassetsdetectedbyassetradar");
            Assert.Contains("RADARLIST-IN", rows);
            Assert.DoesNotContain("RADARLIST-OUT", rows);
        }
    }
}
