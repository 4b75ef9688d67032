/*
 * Exercises the scanning targets page and the actions its scripts post to, keyed by this machine's
 * name as the scanning server, and holds the two posting helpers that the other test classes call.
 * PostForm first GETs an action's form to send its __VIEWSTATE back with the fields, and Post
 * sends the fields alone. Each test logs in as admin and drives IP ranges, Windows computers,
 * schedules, exclusions, domain controllers or the scanning scope through the actions. It then
 * checks the tables with Sql and the JSON or HTML answers. Several tests delete their rows at the
 * end.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Http;
using System.Text.RegularExpressions;
using Xunit;

namespace Tests.Web
{
    /// <summary>The scanning targets page (Scanning/ScanningMethods) and the actions that its scripts post to ScanningServerActions.aspx.</summary>
    [Collection("Web")]
    public class G06ScanningTargetsTests
    {
        /// <summary>
        /// Prefix ending in the Servername parameter; tests append the server name and then
        /// &amp;action= with further parameters.
        /// </summary>
        private const string Actions = "Scanning/ScanningMethods/ScanningServerActions.aspx?Servername=";
        private readonly WebConsole site;
        private readonly string server = Environment.MachineName;

        public G06ScanningTargetsTests(WebConsole site)
        {
            this.site = site;
        }

        /// <summary>Opens the form of the action as the page's dialog does and posts it back with the fields filled in.</summary>
        internal static string PostForm(HttpClient client, string url, params string[] fields)
        {
            // The GET fetches the form so that its current __VIEWSTATE goes back with the post.
            // The regex reads the hidden field's attribute value, which is HTML-encoded, hence the
            // HtmlDecode.
            string form = client.GetStringAsync(url).Result;
            var values = new List<KeyValuePair<string, string>>
            {
                new KeyValuePair<string, string>("__VIEWSTATE", WebUtility.HtmlDecode(Regex.Match(form, "id=\"__VIEWSTATE\" value=\"([^\"]*)\"").Groups[1].Value))
            };
            // fields holds name and value in turn; an odd count makes fields[i + 1] throw
            // IndexOutOfRangeException for the last name.
            for (int i = 0; i < fields.Length; i += 2) values.Add(new KeyValuePair<string, string>(fields[i], fields[i + 1]));
            // Blocks on .Result and returns the body whatever the status code.
            return client.PostAsync(url, new FormUrlEncodedContent(values)).Result.Content.ReadAsStringAsync().Result;
        }

        /// <summary>
        /// Posts the same name/value pairs, under the same pairing rule, without fetching a form or
        /// sending a view state.
        /// </summary>
        internal static string Post(HttpClient client, string url, params string[] fields)
        {
            var values = new List<KeyValuePair<string, string>>();
            for (int i = 0; i < fields.Length; i += 2) values.Add(new KeyValuePair<string, string>(fields[i], fields[i + 1]));
            return client.PostAsync(url, new FormUrlEncodedContent(values)).Result.Content.ReadAsStringAsync().Result;
        }

        [Fact]
        public void The_page_opens_in_the_scanning_master_and_lists_the_servers_targets()
        {
            // A Windows computer target is seeded for this server in the CORP domain.
            Sql.Execute(site.Database, "INSERT INTO tsysAdsischedule (Servername, ScanType, ScanTarget, NetbiosDomain, Description) VALUES (@p0, 1, 'pc-listed', 'CORP', 'listed')", server);
            using (HttpClient client = site.NewClient())
            {
                WebConsole.LogIn(client, "admin", "admin");
                HttpResponseMessage response = client.GetAsync("Scanning/ScanningMethods/Default.aspx?server=" + server).Result;
                string page = response.Content.ReadAsStringAsync().Result;
                Assert.Equal(HttpStatusCode.OK, response.StatusCode);
                Assert.Contains("<title>Scanning Methods | Scanning</title>", page);
                Assert.Contains("id=\"scanningtargets\"", page);   // Scanning.master's navigation
                // The list marks each target with a data-testid made of its target and domain
                // joined by a hyphen.
                Assert.Contains("data-testid=\"pc-listed-CORP\"", page);
                Assert.Contains("Add Scanning Target", page);
            }
        }

        [Fact]
        public void An_ip_range_is_added_scanned_now_disabled_and_deleted_through_the_actions()
        {
            using (HttpClient client = site.NewClient())
            {
                WebConsole.LogIn(client, "admin", "admin");
                // One action adds every kind of target; the ScanningTarget field picks the kind,
                // here 3 for an IP range.
                string add = Actions + server + "&action=actaddscanningtarget";
                // An empty start address is refused with the range message.
                Assert.Contains("\"Emsg\":\"Fill in a start and an end IPv4 address, the end not before the start.\"",
                    PostForm(client, add, "ScanningTarget", "3", "txtIpStart", "", "txtIpend", "10.9.0.9"));
                // chMon with txtMon turns on Monday at 10:30.
                Assert.Contains("\"Error\":false", PostForm(client, add, "ScanningTarget", "3", "txtIpStart", "10.9.0.1", "txtIpend", "10.9.0.9", "txtPingTimeout", "2",
                    "SSHPort", "22", "SIPPort", "5060", "chMon", "on", "txtMon", "10:30", "enabledcheck", "on", "Description", "lab"));
                // The row is found only if Monday is stored as Day1 on and Day2 is off.
                object id = Sql.Scalar(site.Database, "SELECT IprangeID FROM tsysIPScanRanges WHERE Ipstart = '10.9.0.1' AND Enabled = 1 AND Day1 = 1 AND Day2 = 0 AND Servername = @p0", server);
                Assert.NotNull(id);
                // The time is stored as a datetime, so only its hour and minute are compared.
                Assert.Equal("10:30", ((DateTime)Sql.Scalar(site.Database, "SELECT Day1Time FROM tsysIPScanRanges WHERE IprangeID = @p0", id)).ToString("HH:mm"));

                // scantargetnow addresses the range by its id, with type 3.
                Post(client, Actions + server + "&action=scantargetnow&type=3&UniqueInfo=" + id);
                // CHKactaddscanningtarget addresses it instead by target name and its start-end
                // text, and Enabled 0 turns it off.
                Post(client, Actions + server + "&action=CHKactaddscanningtarget", "TargetName", "IP Range", "Enabled", "0", "UniqueInfo", "10.9.0.1-10.9.0.9");
                // Both changes, scan now and disabled, land on the same row.
                Assert.Equal(1, Convert.ToInt32(Sql.Scalar(site.Database, "SELECT COUNT(*) FROM tsysIPScanRanges WHERE IprangeID = @p0 AND ScanNow = 1 AND Enabled = 0", id)));
                Assert.Contains("10.9.0.1-10.9.0.9", client.GetStringAsync(Actions + server + "&action=scanmethodsstatus").Result);

                // The delete also finds the range by its start-end text.
                Post(client, Actions + server + "&action=actDelScanTarget", "ScanServer", server, "TargetName", "IP Range", "UniqueInfo", "10.9.0.1-10.9.0.9");
                Assert.Equal(0, Convert.ToInt32(Sql.Scalar(site.Database, "SELECT COUNT(*) FROM tsysIPScanRanges WHERE IprangeID = @p0", id)));
            }
        }

        [Fact]
        public void A_ranges_schedule_shows_its_days_and_times_and_a_range_that_doesnt_recur_opens_its_edit_form_with_a_recurrence_it_accepts()
        {
            // The using without braces takes the try/finally as its body, so the cleanup runs even
            // when an assertion fails, and it runs before the client is disposed.
            using (HttpClient client = site.NewClient())
            try
            {
                WebConsole.LogIn(client, "admin", "admin");
                // Monday at 08:30 and Saturday at 17:00, recurring every 1 hour.
                PostForm(client, Actions + server + "&action=actaddscanningtarget", "ScanningTarget", "3", "txtIpStart", "10.9.3.1", "txtIpend", "10.9.3.9", "txtPingTimeout", "2",
                    "SSHPort", "22", "SIPPort", "5060", "chMon", "on", "txtMon", "08:30", "chSat", "on", "txtSat", "17:00", "txtRecurr", "1", "minhourip", "Hour", "enabledcheck", "on");
                object id = Sql.Scalar(site.Database, "SELECT IprangeID FROM tsysIPScanRanges WHERE Ipstart = '10.9.3.1'");
                // as the targets list's Show schedule link asks for it
                string schedule = client.GetStringAsync("Scanning/ScanningMethods/ShowSchedule.aspx?type=IPrange&servername=" + server + "&IprangeID=" + id).Result;
                // The schedule page lists each checked day as a row with its time.
                Assert.Contains("<td class=\"scheduleDay\">Monday :</td><td> 08:30</td>", schedule);
                Assert.Contains("<td class=\"scheduleDay\">Saturday :</td><td> 17:00</td>", schedule);
                Assert.DoesNotContain("No Scan Options", schedule);

                // its edit form's recurrence box (min="1") holds what the add form posted; a range the first run adds starts at 1
                Sql.Execute(site.Database, "INSERT INTO tsysIPScanRanges (Servername, Ipstart, Ipend) VALUES (@p0, '10.9.4.1', '10.9.4.9')", server);
                foreach (string range in new[] { "10.9.3.1-10.9.3.9", "10.9.4.1-10.9.4.9" })
                    Assert.Contains("name=\"txtRecurr\" class=\"number\" min=\"1\" value=\"1\"", client.GetStringAsync(Actions + server + "&action=actEditScanTarget&type=3&UniqueInfo=" + range).Result);
            }
            finally
            {
                // Removes both ranges, the added one and the inserted one.
                Sql.Execute(site.Database, "DELETE FROM tsysIPScanRanges WHERE Ipstart IN ('10.9.3.1', '10.9.4.1')");
            }
        }

        [Fact]
        public void Ip_ranges_are_imported_from_a_csv_file_and_a_bad_line_is_named()
        {
            using (HttpClient client = site.NewClient())
            {
                WebConsole.LogIn(client, "admin", "admin");
                // The same action answers the import form on GET and takes the upload on POST.
                string url = Actions + server + "&action=loadimportranges";
                string form = client.GetStringAsync(url).Result;
                // The upload needs multipart content, so the view state goes in as a part beside
                // the file.
                var content = new MultipartFormDataContent
                {
                    { new StringContent(WebUtility.HtmlDecode(Regex.Match(form, "id=\"__VIEWSTATE\" value=\"([^\"]*)\"").Groups[1].Value)), "__VIEWSTATE" },
                    { new ByteArrayContent(System.Text.Encoding.UTF8.GetBytes("Start,End,Description\n10.5.0.1,10.5.0.50,imported\n10.5.1.1,nothing\n")), "FileUpload", "ranges.csv" }
                };
                string answer = client.PostAsync(url, content).Result.Content.ReadAsStringAsync().Result;
                Assert.Contains("1 IP range(s) imported.<br/>Not imported: line 3: 10.5.1.1,nothing", answer);
                // With no days in the file, the imported range gets Day7 set.
                Assert.Equal(1, Convert.ToInt32(Sql.Scalar(site.Database, "SELECT COUNT(*) FROM tsysIPScanRanges WHERE Ipstart = '10.5.0.1' AND Ipend = '10.5.0.50' AND Day7 = 1 AND Servername = @p0", server)));
                // Cleanup finds the imported range by its description.
                Sql.Execute(site.Database, "DELETE FROM tsysIPScanRanges WHERE Description = 'imported'");
            }
        }

        [Fact]
        public void A_windows_computer_is_edited_into_a_recurring_schedule_and_its_form_shows_it()
        {
            Sql.Execute(site.Database, "INSERT INTO tsysAdsischedule (Servername, ScanType, ScanTarget, NetbiosDomain) VALUES (@p0, 1, 'pc-edit', 'CORP')", server);
            // MAX(ScheduleID) is the row just inserted.
            object id = Sql.Scalar(site.Database, "SELECT MAX(ScheduleID) FROM tsysAdsischedule");
            using (HttpClient client = site.NewClient())
            {
                WebConsole.LogIn(client, "admin", "admin");
                // Type 7 edits a Windows computer, with UniqueInfo carrying its ScheduleID.
                string edit = Actions + server + "&action=actEditScanTarget&type=7&UniqueInfo=" + id;
                // The answer's row shows the name with the domain in upper case in parentheses,
                // then the description, and its last two cells are "1" and an icon.
                Assert.Contains("\"AddedRows\":[[\"pc-renamed (CORP)\",\"desk\",\"\",\"\",\"1\",\"cok.png\"]]", PostForm(client, edit, "target", "pc-renamed", "Netbiosdomain", "corp",
                    "chRecurring", "on", "txtRecurr", "2", "minhourip", "Hour", "enabled", "on", "Description", "desk"));
                // 2 with Hour gives 120 minutes, and the rename lands on the same row.
                Assert.Equal(120, Convert.ToInt32(Sql.Scalar(site.Database, "SELECT IntervalMinutes FROM tsysAdsischedule WHERE ScheduleID = @p0 AND ScanTarget = 'pc-renamed'", id)));
                Assert.Contains("value=\"pc-renamed\"", client.GetStringAsync(edit).Result);
                // An empty computer name is refused.
                Assert.Contains("Fill in the computer and its domain or workgroup.", PostForm(client, edit, "target", "", "Netbiosdomain", "corp"));
            }
        }

        [Fact]
        public void A_windows_computer_added_recurs_at_the_interval_of_its_add_form_which_has_no_recurring_box()
        {
            using (HttpClient client = site.NewClient())
            {
                WebConsole.LogIn(client, "admin", "admin");
                // No chRecurring box is posted, yet 30 with Minutes is stored as a 30-minute
                // interval.
                PostForm(client, Actions + server + "&action=actaddscanningtarget", "ScanningTarget", "7", "Target", "pc-added", "DomNetbios", "corp",
                    "txtRecurr", "30", "minhourip", "Minutes", "enabledcheck", "on");
                Assert.Equal(30, Convert.ToInt32(Sql.Scalar(site.Database, "SELECT IntervalMinutes FROM tsysAdsischedule WHERE ScanTarget = 'pc-added' AND Servername = @p0", server)));
            }
        }

        [Fact]
        public void The_schedule_of_a_windows_computer_and_of_an_asset_type_shows_its_interval_and_its_days()
        {
            Sql.Execute(site.Database, "INSERT INTO tsysAdsischedule (Servername, ScanType, ScanTarget, NetbiosDomain, IntervalMinutes) VALUES (@p0, 1, 'pc-shown', 'CORP', 120)", server);
            // Day3 is on, and only the time of day of Day3Time matters to the schedule.
            Sql.Execute(site.Database, "INSERT INTO tsysAssetGroupScan (Servername, AssetType, Day3, Day3Time) VALUES (@p0, 11, 1, @p1)", server, new DateTime(2000, 1, 1, 7, 15, 0));
            using (HttpClient client = site.NewClient())
            {
                WebConsole.LogIn(client, "admin", "admin");
                // as the targets list's Show schedule links ask for them
                Assert.Contains("Recurring every 2 Hours", client.GetStringAsync("Scanning/ScanningMethods/ShowSchedule.aspx?type=Adsischedule&at=1&ScheduleID="
                    + Sql.Scalar(site.Database, "SELECT ScheduleID FROM tsysAdsischedule WHERE ScanTarget = 'pc-shown'")).Result);
                // Day3 is shown as Wednesday with its 07:15 time; AssetGroupID is left empty in
                // the link.
                Assert.Contains("<td class=\"scheduleDay\">Wednesday :</td><td> 07:15</td>", client.GetStringAsync("Scanning/ScanningMethods/ShowSchedule.aspx?type=AssetGroup&at=1&AssetGroupID=&AssetGroupScanID="
                    + Sql.Scalar(site.Database, "SELECT MAX(AssetGroupScanID) FROM tsysAssetGroupScan")).Result);
            }
        }

        [Fact]
        public void An_exclusion_is_added_for_the_server_listed_and_deleted()
        {
            using (HttpClient client = site.NewClient())
            {
                WebConsole.LogIn(client, "admin", "admin");
                // acteditexclusion also adds exclusions; ExclusionType 4 is an IP address or
                // range.
                string add = Actions + server + "&action=acteditexclusion";
                // An octet above 255 is refused with the address message.
                Assert.Contains("\"Emsg\":\"Fill in an IPv4 address or a range of them (start-end).\"", PostForm(client, add, "ExclusionType", "4", "IpAddress", "10.8.0.300"));
                Assert.Contains("\"Error\":false", PostForm(client, add, "ExclusionType", "4", "IpAddress", "10.8.0.1-10.8.0.20", "comment", "lab printers"));
                // The list is filtered by the start of the address.
                string list = client.GetStringAsync("Scanning/ScanningMethods/ScanningExclusions.aspx?Server=" + server + "&exclude=10.8.0").Result;
                // The regex lets whitespace vary between the type label and the range cell.
                Assert.Matches("IP Range\\s*</td>\\s*<td class=\"required lock\" axis=\"Type\">10.8.0.1-10.8.0.20</td>", list);
                Assert.Contains("lab printers", list);

                // The delete names the exclusion by type and its range text, going through
                // PostForm so that the form's view state goes along.
                PostForm(client, Actions + server + "&action=delExclude&type=4&target=10.8.0.1-10.8.0.20");
                Assert.Equal(0, Convert.ToInt32(Sql.Scalar(site.Database, "SELECT COUNT(*) FROM tsysIPExclude WHERE IPAddress = '10.8.0.1-10.8.0.20'")));
            }
        }

        [Fact]
        public void A_windows_event_exclusion_is_added_for_the_event_log_scans_listed_and_deleted()
        {
            using (HttpClient client = site.NewClient())
            {
                WebConsole.LogIn(client, "admin", "admin");
                // Type 5 is a Windows event exclusion; EventID is stored as Eventcode.
                PostForm(client, Actions + server + "&action=acteditexclusion", "ExclusionType", "5", "Sourcename", "Disk", "EventID", "7", "comment", "noisy disk");
                object id = Sql.Scalar(site.Database, "SELECT IgnoreID FROM tsyseventignore WHERE Sourcename = 'Disk' AND Eventcode = 7");
                string list = client.GetStringAsync("Scanning/ScanningMethods/ScanningExclusions.aspx?Server=" + server + "&type=5").Result;
                // The list shows the exclusion's IgnoreID in its eventid cell.
                Assert.Contains("<td class=\"dummy\" axis=\"eventid\">" + id + "</td>", list);
                Assert.Contains("noisy disk", list);

                // The eventid parameter carries the IgnoreID, not the event code.
                PostForm(client, Actions + server + "&action=delExclude&type=5&target=Disk&eventid=" + id);
                Assert.Null(Sql.Scalar(site.Database, "SELECT IgnoreID FROM tsyseventignore WHERE IgnoreID = @p0", id));
            }
        }

        [Fact]
        public void A_preferred_domain_controller_is_added_edited_and_deleted()
        {
            using (HttpClient client = site.NewClient())
            {
                WebConsole.LogIn(client, "admin", "admin");
                // An empty DNS name is refused.
                Assert.Contains("Fill in the domain controller", PostForm(client, Actions + server + "&action=AddPreferredDomainController", "dns", "", "netbios", "CORP"));
                // the new row has the list's edit and delete links (six cells with the icon that the list's script adds)
                Assert.Contains("delPrefDomainController", PostForm(client, Actions + server + "&action=AddPreferredDomainController", "dns", "dc1.corp.test", "netbios", "CORP"));
                // MAX(DomainControllerID) is the controller just added.
                object id = Sql.Scalar(site.Database, "SELECT MAX(DomainControllerID) FROM tsysDomainControllers");
                // The edit takes the id in the query string and answers one row of id, DNS name
                // and NetBIOS name.
                Assert.Contains("[[\"" + id + "\",\"dc2.corp.test\",\"CORP\"]]",
                    PostForm(client, Actions + server + "&action=EditPreferredDomainController&id=" + id, "dns", "dc2.corp.test", "netbios", "CORP"));
                // Here the action name goes in the form body, and the URL carries only the server
                // name.
                Post(client, Actions + server, "action", "delPrefDomainController", "id", id.ToString());
                Assert.Equal(0, Convert.ToInt32(Sql.Scalar(site.Database, "SELECT COUNT(*) FROM tsysDomainControllers WHERE DomainControllerID = @p0", id)));
            }
        }

        [Fact]
        public void The_scanning_scope_saves_its_boxes_to_the_server()
        {
            using (HttpClient client = site.NewClient())
            {
                WebConsole.LogIn(client, "admin", "admin");
                // The server name travels in the body, and each box is sent as 1 or 0.
                Post(client, "Scanning/ScanningMethods/ScanningScope.aspx?action=saveoptions", "Server", server, "ScanLastLogon", "1", "RefreshUserDetails", "1");
                Assert.Contains("id=\"RefreshUserDetails\" name=\"RefreshUserDetails\" checked=\"checked\"",
                    client.GetStringAsync("Scanning/ScanningMethods/ScanningScope.aspx?Server=" + server).Result);
                // Resets both boxes to 0 after the check.
                Post(client, "Scanning/ScanningMethods/ScanningScope.aspx?action=saveoptions", "Server", server, "ScanLastLogon", "0", "RefreshUserDetails", "0");
            }
        }
    }
}
