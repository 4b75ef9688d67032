/*
 * Checks the deployment pages against the database: the package editor and its steps, renaming
 * packages, IP locations and schedules in place, schedules with the deployments that use them,
 * deploying from a report, the deployment logs, and the package shares. Each test seeds rows with
 * Sql and drives the action pages through the Admin client, using the G10SoftwareTests.Get and
 * G11DashboardTests.Post helpers. It then checks both the JSON answers and the stored rows. Page
 * checks that a page rendered inside the deployment master. The tests in the "Web" collection run
 * one at a time, which the MAX(id) reads after inserts rely on.
 */
using System;
using System.Net.Http;
using Xunit;

namespace Tests.Web
{
    /// <summary>Deployment (G10): the package editor, the schedules and deployments, and the package shares, inside Deployment.master.</summary>
    [Collection("Web")]
    public class G10DeploymentTests
    {
        private readonly WebConsole site;

        public G10DeploymentTests(WebConsole site)
        {
            this.site = site;
        }

        /// <summary>
        /// The master's schedulesLink and its ConfigTable.js.aspx script show the page was rendered
        /// inside the master. "Server Error" is the heading of the ASP.NET error page. Each extra
        /// text must appear as well.
        /// </summary>
        private static void Page(string page, params string[] texts)
        {
            Assert.Contains("id=\"schedulesLink\"", page);
            Assert.Contains("js/ConfigTable.js.aspx", page);
            Assert.DoesNotContain("Server Error", page);
            foreach (string text in texts) Assert.Contains(text, page);
        }

        [Fact]
        public void A_package_saved_in_the_editor_holds_its_steps_as_the_service_deploys_them()
        {
            using (HttpClient client = G11DashboardTests.Admin(site))
            {
                string actions = "deployment/DeploymentActions.aspx?action=";
                Assert.Contains("name=\"PackageName\"", G10SoftwareTests.Get(client, actions + "addPackage"));
                // A name of a single space is rejected like an empty one, so the check trims the
                // name. An empty __VIEWSTATE is posted alongside the form fields.
                Assert.Contains("\"Emsg\":\"Fill in the name of the package.\"", G11DashboardTests.Post(client, actions + "addPackage", "__VIEWSTATE", "", "PackageName", " "));
                Assert.Contains("\"Error\":false", G11DashboardTests.Post(client, actions + "addPackage", "__VIEWSTATE", "", "PackageName", "G10 Package"));
                // The new id is found by name, because the package is created through the page,
                // which returns no id.
                string package = Sql.Scalar(site.Database, "SELECT MAX(PackageID) FROM tsysPackages WHERE PackageName = 'G10 Package'").ToString();
                try
                {
                    // Type 1 needs a command. The type 4 step below is stored with an empty
                    // command, which the count of two steps bears out.
                    Assert.Contains("\"Emsg\":\"Fill in the command of the step.\"", G11DashboardTests.Post(client, actions + "addStep&packageID=" + package, "__VIEWSTATE", "", "StepTypeID", "1", "Command", ""));
                    G11DashboardTests.Post(client, actions + "addStep&packageID=" + package, "__VIEWSTATE", "", "StepTypeID", "1", "Description", "G10 copy", "Command", "xcopy \\\\server\\g10 c:\\g10");
                    G11DashboardTests.Post(client, actions + "addStep&packageID=" + package, "__VIEWSTATE", "", "StepTypeID", "4", "Description", "G10 restart", "Command", "");
                    // Two steps give 2 as the highest StepNumber. Convert.ToInt64 accepts whatever
                    // integer type the scalar comes back as.
                    Assert.Equal(2L, Convert.ToInt64(Sql.Scalar(site.Database, "SELECT MAX(StepNumber) FROM tsysPackageSteps WHERE PackageID = @p0", int.Parse(package))));
                    Assert.Contains("\"Error\":false", G11DashboardTests.Post(client, actions + "editPackage&packageID=" + package, "PackageName", "G10 Package", "Timeout", "900", "RunMode", "2", "ShutDown", "0"));
                    Assert.Equal(900L, Convert.ToInt64(Sql.Scalar(site.Database, "SELECT Timeout FROM tsysPackages WHERE PackageID = @p0", int.Parse(package))));
                    // the editor's block is loaded into the master's form, where a browser drops a form of its own: Save posts its fields
                    Assert.Contains("<div id=\"packageFrm\"", G10SoftwareTests.Get(client, actions + "getSteps&id=" + package));
                    // The run mode saved by editPackage comes back as the bare text "2", and the
                    // shutdown query answers with the text "True".
                    Assert.Equal("2", G10SoftwareTests.Get(client, actions + "GetPackageRunMode&PackageID=" + package));
                    Assert.Equal("True", G10SoftwareTests.Get(client, actions + "IsShutDownPackage&packageID=" + package));

                    Page(G10SoftwareTests.Get(client, "deployment/Default.aspx?packageID=" + package), "G10 Package", "xcopy \\\\server\\g10 c:\\g10", "G10 restart");
                    // Posting enabled=2 leaves the package's Enabled column false.
                    G11DashboardTests.Post(client, actions + "editEnabled&packageID=" + package, "enabled", "2");
                    Assert.Equal(false, Sql.Scalar(site.Database, "SELECT Enabled FROM tsysPackages WHERE PackageID = @p0", int.Parse(package)));
                }
                finally
                {
                    // The package is deleted through the page, by name and id. The count after
                    // finally shows that the delete also removed the package's steps.
                    G11DashboardTests.Post(client, actions + "delPackage", "packageName", "G10 Package", "packageID", package);
                }
                // This check runs only when the try block passed, because an exception still
                // propagates once the finally block has run.
                Assert.Equal(0L, Convert.ToInt64(Sql.Scalar(site.Database, "SELECT COUNT(*) FROM tsysPackageSteps WHERE PackageID = @p0", int.Parse(package))));
            }
        }

        [Fact]
        public void A_package_is_renamed_in_its_table_whose_name_cell_opens_it()
        {
            Sql.Execute(site.Database, "INSERT INTO tsysPackages (PackageName) VALUES ('G10 Rename me')");
            string package = Sql.Scalar(site.Database, "SELECT MAX(PackageID) FROM tsysPackages").ToString();
            // The using statement's body is the whole try statement, so the client is disposed
            // only after the finally cleanup has run.
            using (HttpClient client = G11DashboardTests.Admin(site))
            try
            {
                // a click edits the name in place (ConfigTable's packageTbl) and stops there: the package opens as the button goes down
                Assert.Contains("on(\"mousedown\", \"#packageTbl td.pName\"", G10SoftwareTests.Get(client, "deployment/DeploymentActions.aspx?action=loadPackages"));
                // Only the new value and the package id are posted. The answer is a one-cell row
                // holding the new name.
                Assert.Contains("\"AddedRows\":[[\"G10 Renamed\"]]", G11DashboardTests.Post(client, "deployment/DeploymentActions.aspx", "action", "packageTbl", "packageID", package, "value", "G10 Renamed"));
                Assert.Equal("G10 Renamed", Sql.Scalar(site.Database, "SELECT PackageName FROM tsysPackages WHERE PackageID = @p0", int.Parse(package)));
            }
            finally
            {
                Sql.Execute(site.Database, "DELETE FROM tsysPackages WHERE PackageID = @p0", int.Parse(package));
            }
        }

        [Fact]
        public void A_step_added_after_a_deleted_one_follows_the_last_step()
        {
            Sql.Execute(site.Database, "INSERT INTO tsysPackages (PackageName) VALUES ('G10 Steps')");
            int package = Convert.ToInt32(Sql.Scalar(site.Database, "SELECT MAX(PackageID) FROM tsysPackages"));
            // Steps 1 to 3 are seeded, and step 2 is then deleted through the page, which leaves
            // numbers 1 and 3.
            Sql.Execute(site.Database, "INSERT INTO tsysPackageSteps (PackageID, StepNumber, StepTypeID, Command) VALUES (@p0, 1, 1, 'one'), (@p0, 2, 1, 'two'), (@p0, 3, 1, 'three')", package);
            using (HttpClient client = G11DashboardTests.Admin(site))
            try
            {
                G11DashboardTests.Post(client, "deployment/DeploymentActions.aspx?action=delStep", "StepID", Sql.Scalar(site.Database, "SELECT StepID FROM tsysPackageSteps WHERE PackageID = @p0 AND StepNumber = 2", package).ToString());
                G11DashboardTests.Post(client, "deployment/DeploymentActions.aspx?action=addStep&packageID=" + package, "__VIEWSTATE", "", "StepTypeID", "1", "Command", "four");
                // The new step gets 4, the highest number plus one. Counting the steps would give
                // 2 + 1 = 3, which would clash with the step still numbered 3.
                Assert.Equal(4L, Convert.ToInt64(Sql.Scalar(site.Database, "SELECT StepNumber FROM tsysPackageSteps WHERE PackageID = @p0 AND Command = 'four'", package)));
            }
            finally
            {
                Sql.Execute(site.Database, "DELETE FROM tsysPackageSteps WHERE PackageID = @p0", package);
                Sql.Execute(site.Database, "DELETE FROM tsysPackages WHERE PackageID = @p0", package);
            }
        }

        [Fact]
        public void The_deployment_logs_of_a_scanning_server_list_its_deployments()
        {
            Sql.Execute(site.Database, "INSERT INTO tblAssets (AssetUnique, AssetName, Assettype) VALUES ('g10-logged', 'G10 Logged', -1)");
            int asset = Convert.ToInt32(Sql.Scalar(site.Database, "SELECT MAX(AssetID) FROM tblAssets"));
            // A successful, visible log row for the asset, written by the server G10SCAN.
            // PackageID 0 needs no package row for the report to list it.
            Sql.Execute(site.Database, "INSERT INTO tsysPackageLogs (AssetID, PackageID, TypeID, Servername, Errorcode, Errormessage, Success, IsVisible, PackageScheduleID, RunMode, Added) " +
                "VALUES (@p0, 0, 1, 'G10SCAN', 0, 'G10 finished', 1, 1, 0, 1, GETDATE())", asset);
            using (HttpClient client = G11DashboardTests.Admin(site))
            try
            {
                string logs = G10SoftwareTests.Get(client, "ReportJson.aspx?det=web50deploymentLogs&@Servername=G10SCAN");
                Assert.Contains("G10 Logged", logs);
                Assert.Contains("\"G10 finished\"", logs);
                // Naming another server leaves the asset out, so the report filters by
                // @Servername.
                Assert.DoesNotContain("G10 Logged", G10SoftwareTests.Get(client, "ReportJson.aspx?det=web50deploymentLogs&@Servername=G10OTHER"));
            }
            finally
            {
                Sql.Execute(site.Database, "DELETE FROM tsysPackageLogs WHERE AssetID = @p0", asset);
                Sql.Execute(site.Database, "DELETE FROM tblAssets WHERE AssetID = @p0", asset);
            }
        }

        [Fact]
        public void A_schedule_and_a_deployment_on_it_are_saved_with_the_schedules_next_run()
        {
            Sql.Execute(site.Database, "INSERT INTO tsysPackages (PackageName) VALUES ('G10 Scheduled')");
            string package = Sql.Scalar(site.Database, "SELECT MAX(PackageID) FROM tsysPackages").ToString();
            using (HttpClient client = G11DashboardTests.Admin(site))
            {
                string actions = "deployment/ScheduleActions.aspx?action=";
                try
                {
                    Page(G10SoftwareTests.Get(client, "deployment/DeploymentSchedules.aspx"), "New schedule");
                    Assert.Contains("\"Emsg\":\"Fill in the name of the schedule.\"", G11DashboardTests.Post(client, actions + "addSchedule", "__VIEWSTATE", "", "name", "", "startTime", "01/01/2026 08:00:00", "executionMode", "Once"));
                    // A weekly schedule without week days is rejected even though its name and
                    // start are valid.
                    Assert.Contains("\"Emsg\":\"Select the days of the week.\"", G11DashboardTests.Post(client, actions + "addSchedule", "__VIEWSTATE", "", "name", "G10 Weekly", "startTime", "01/01/2026 08:00:00", "executionMode", "Weekly"));
                    // Mondays and Fridays at 08:00, from a start in the past, in the dialog's format (its date picker leaves out the seconds)
                    Assert.Contains("\"Error\":false", G11DashboardTests.Post(client, actions + "addSchedule", "__VIEWSTATE", "", "name", "G10 Weekly", "startTime", "13/01/2026 08:00",
                        "executionMode", "Weekly", "WeekExecuteTimes", "once", "repeatWeekDays", "2,6", "repeatDays", "0", "repeatDays", ""));
                    string schedule = Sql.Scalar(site.Database, "SELECT MAX(ScheduleID) FROM tsysPackageSchedules WHERE ScheduleName = 'G10 Weekly'").ToString();
                    DateTime next = Convert.ToDateTime(Sql.Scalar(site.Database, "SELECT NextExecution FROM tsysPackageSchedules WHERE ScheduleID = @p0", int.Parse(schedule)));
                    // The start lies in the past, so the next run is rolled forward. The window is
                    // under 5 days because the next Monday or Friday at 08:00 is never more than 4
                    // days away. For example, from Monday 08:01 it is Friday 08:00. The date is
                    // passed as the failure message.
                    Assert.True(next > DateTime.Now && next < DateTime.Now.AddDays(5) && (next.DayOfWeek == DayOfWeek.Monday || next.DayOfWeek == DayOfWeek.Friday) && next.TimeOfDay == new TimeSpan(8, 0, 0), next.ToString("s"));
                    Assert.Contains("G10 Weekly", G10SoftwareTests.Get(client, actions + "loadSchedules"));

                    Sql.Execute(site.Database, "INSERT INTO tblAssets (AssetUnique, AssetName, Assettype) VALUES ('g10-laptop', 'G10 Laptop', -1)");
                    string asset = Sql.Scalar(site.Database, "SELECT MAX(AssetID) FROM tblAssets WHERE AssetName = 'G10 Laptop'").ToString();
                    // The + in the search decodes to a space, so "G10 Lap" must find the laptop.
                    // Its row id is "asset_" followed by the AssetID. The asset is deleted right
                    // after this check.
                    Assert.Contains("\"DT_RowId\":\"asset_" + asset + "\"", G10SoftwareTests.Get(client, actions + "getassetslist&assettype=-1&sEcho=1&sSearch=G10+Lap"));
                    Sql.Execute(site.Database, "DELETE FROM tblAssets WHERE AssetID = @p0", int.Parse(asset));
                    // A deployment without a schedule is rejected with its own message before
                    // anything is stored.
                    Assert.Contains("\"Emsg\":\"Select a schedule.\"", G11DashboardTests.Post(client, actions + "addConfig", "__VIEWSTATE", "", "executionPlan", "0", "package", package, "assetType", "1", "assetGroup", "1"));
                    // the new row that the deployments' table adds (its cells but the icon and the delete link)
                    Assert.Contains("\"AddedRows\":[[" + package + ",\"G10 Scheduled\",", G11DashboardTests.Post(client, actions + "addConfig", "__VIEWSTATE", "", "executionPlan", "0",
                        "schedule", schedule, "package", package, "assetType", "1", "assetGroup", "1", "runMode", "2"));
                    Assert.Equal(1L, Convert.ToInt64(Sql.Scalar(site.Database, "SELECT COUNT(*) FROM tsysPackageScheduleConfigs WHERE PackageID = @p0 AND ScheduleID = @p1 AND RunMode = 2", int.Parse(package), int.Parse(schedule))));
                    Assert.Contains("G10 Scheduled", G10SoftwareTests.Get(client, actions + "loadConfigs"));
                    string config = Sql.Scalar(site.Database, "SELECT MAX(ConfigID) FROM tsysPackageScheduleConfigs WHERE PackageID = @p0", int.Parse(package)).ToString();
                    // Deploy now: once (no schedule, which the service's deployment takes at its next turn), on the deployment's asset group
                    Assert.Contains("\"Error\":false", G11DashboardTests.Post(client, actions + "addConfig&source=config&packageID=" + package + "&configID=" + config, "__VIEWSTATE", "", "package", package, "config", config, "retry", "0", "runMode", "2"));
                    Assert.Equal(1L, Convert.ToInt64(Sql.Scalar(site.Database, "SELECT COUNT(*) FROM tsysPackageScheduleConfigs WHERE PackageID = @p0 AND ScheduleID IS NULL AND DeployAfterScan = 0 AND AssetGroupID = 1", int.Parse(package))));
                    // Enabled is switched off through the table's checkbox action, keyed by
                    // PackageID and the config's ID.
                    G11DashboardTests.Post(client, actions + "CHKconfigTbl", "PackageID", package, "ID", config, "enabled", "0");
                    Assert.Equal(false, Sql.Scalar(site.Database, "SELECT Enabled FROM tsysPackageScheduleConfigs WHERE ConfigID = @p0", int.Parse(config)));
                    // Deleting the schedule removes the deployments on it. The Deploy-now row has
                    // no ScheduleID, so the count below leaves it out.
                    G11DashboardTests.Post(client, actions + "delSchedule", "Name", "G10 Weekly", "ScheduleID", schedule);
                    Assert.Equal(0L, Convert.ToInt64(Sql.Scalar(site.Database, "SELECT COUNT(*) FROM tsysPackageScheduleConfigs WHERE PackageID = @p0 AND ScheduleID IS NOT NULL", int.Parse(package))));
                }
                finally
                {
                    // The schedule is deleted by name here, which also covers the case where it
                    // was never found by id.
                    Sql.Execute(site.Database, "DELETE FROM tsysPackageSchedules WHERE ScheduleName = 'G10 Weekly'");
                    Sql.Execute(site.Database, "DELETE FROM tsysPackageScheduleConfigs WHERE PackageID = @p0", int.Parse(package));
                    Sql.Execute(site.Database, "DELETE FROM tsysPackages WHERE PackageID = @p0", int.Parse(package));
                }
            }
        }

        [Fact]
        public void A_package_shares_ip_location_and_a_schedule_are_renamed_in_their_tables()
        {
            // LocationID is not generated, so the next free id is computed in the same statement.
            // ISNULL makes it 1 when the table is empty.
            Sql.Execute(site.Database, "INSERT INTO tsysIPLocations (LocationID, IPLocation, StartIP, EndIP) SELECT ISNULL(MAX(LocationID), 0) + 1, 'G10 Rename', 167772161, 167772415 FROM tsysIPLocations");
            Sql.Execute(site.Database, "INSERT INTO tsysPackageSchedules (ScheduleName, StartTime, ExecutionMode) VALUES ('G10 Rename', GETDATE(), 'Once')");
            string schedule = Sql.Scalar(site.Database, "SELECT MAX(ScheduleID) FROM tsysPackageSchedules").ToString();
            using (HttpClient client = G11DashboardTests.Admin(site))
            try
            {
                // ConfigTable.js: the row's other cells, the edited one's new value
                Assert.Contains("\"AddedRows\":[[\"G10 Branch\"]]", G11DashboardTests.Post(client, "configuration/Assetgroups/AssetgroupsActions.aspx", "action", "iprangelocations",
                    "Realstart", "10.0.0.1", "Realend", "10.0.0.255", "PackageShare", "", "ShareUsername", "", "value", "G10 Branch"));
                Assert.Equal(1L, Convert.ToInt64(Sql.Scalar(site.Database, "SELECT COUNT(*) FROM tsysIPLocations WHERE IPLocation = 'G10 Branch'")));
                // A schedule is renamed by its ScheduleID, and the answer is again a one-cell row.
                Assert.Contains("\"AddedRows\":[[\"G10 Nightly\"]]", G11DashboardTests.Post(client, "deployment/ScheduleActions.aspx", "action", "scheduleTbl", "ScheduleID", schedule, "value", "G10 Nightly"));
                Assert.Equal("G10 Nightly", Sql.Scalar(site.Database, "SELECT ScheduleName FROM tsysPackageSchedules WHERE ScheduleID = @p0", int.Parse(schedule)));
            }
            finally
            {
                // The location is deleted under either name, so cleanup works whether or not the
                // rename happened.
                Sql.Execute(site.Database, "DELETE FROM tsysIPLocations WHERE IPLocation IN ('G10 Rename', 'G10 Branch')");
                Sql.Execute(site.Database, "DELETE FROM tsysPackageSchedules WHERE ScheduleID = @p0", int.Parse(schedule));
            }
        }

        [Fact]
        public void A_deployment_from_a_report_page_takes_the_rows_that_its_parameters_and_filters_show()
        {
            Sql.Execute(site.Database, "INSERT INTO tsysPackages (PackageName) VALUES ('G10 Report')");
            Sql.Execute(site.Database, "INSERT INTO tsysIPLocations (LocationID, IPLocation, StartIP, EndIP) VALUES (1077, 'G10 Lab', 1, 1)");
            // R1 is in the lab and in G10DOM, R2 is in the lab but another domain, and R3 is in
            // G10DOM but has no location. Only R1 passes both the @iplocation parameter and the
            // Domain filter.
            Sql.Execute(site.Database, "INSERT INTO tblAssets (AssetUnique, AssetName, Assettype, LocationID, Domain) VALUES ('g10-r1', 'G10 R1', -1, 1077, 'G10DOM'), ('g10-r2', 'G10 R2', -1, 1077, 'G10OTHER'), ('g10-r3', 'G10 R3', -1, NULL, 'G10DOM')");
            // Every seeded asset gets a custom row with State 1, so state alone keeps none of them
            // out of the report.
            Sql.Execute(site.Database, "INSERT INTO tblAssetCustom (AssetID, State) SELECT AssetID, 1 FROM tblAssets WHERE AssetUnique LIKE 'g10-r%'");
            string package = Sql.Scalar(site.Database, "SELECT MAX(PackageID) FROM tsysPackages").ToString();
            using (HttpClient client = G11DashboardTests.Admin(site))
            try
            {
                // report.aspx's Deploy: the report's @-parameters and its column filters in the dialog's address
                string url = "deployment/ScheduleActions.aspx?action=addConfig&report=web50get1IPlocation&source=report&params=" + Uri.EscapeDataString("@iplocation=G10 Lab") + "&filters=" + Uri.EscapeDataString("{\"Domain\":\"G10DOM\"}");
                Assert.Contains("\"Error\":false", G11DashboardTests.Post(client, url, "__VIEWSTATE", "", "visible", "true", "package", package, "report", "web50get1IPlocation", "assetType", "0", "runMode", "1"));
                // The asset is linked to the deployment the report created, which is stored with
                // LinkType 2. The count below confirms R2 and R3 were not added.
                Assert.Equal("G10 R1", Sql.Scalar(site.Database, "SELECT a.AssetName FROM tsysPackageScheduleAssets s INNER JOIN tsysPackageScheduleConfigs c ON c.ConfigID = s.ConfigID INNER JOIN tblAssets a ON a.AssetID = s.AssetID WHERE c.PackageID = @p0 AND c.LinkType = 2", int.Parse(package)));
                Assert.Equal(1L, Convert.ToInt64(Sql.Scalar(site.Database, "SELECT COUNT(*) FROM tsysPackageScheduleAssets s INNER JOIN tsysPackageScheduleConfigs c ON c.ConfigID = s.ConfigID WHERE c.PackageID = @p0", int.Parse(package))));
            }
            finally
            {
                // Asset links go first, then the configs, the package, the custom rows, the assets
                // and the location.
                Sql.Execute(site.Database, "DELETE FROM tsysPackageScheduleAssets WHERE ConfigID IN (SELECT ConfigID FROM tsysPackageScheduleConfigs WHERE PackageID = @p0)", int.Parse(package));
                Sql.Execute(site.Database, "DELETE FROM tsysPackageScheduleConfigs WHERE PackageID = @p0", int.Parse(package));
                Sql.Execute(site.Database, "DELETE FROM tsysPackages WHERE PackageID = @p0", int.Parse(package));
                Sql.Execute(site.Database, "DELETE FROM tblAssetCustom WHERE AssetID IN (SELECT AssetID FROM tblAssets WHERE AssetUnique LIKE 'g10-r%')");
                Sql.Execute(site.Database, "DELETE FROM tblAssets WHERE AssetUnique LIKE 'g10-r%'");
                Sql.Execute(site.Database, "DELETE FROM tsysIPLocations WHERE LocationID = 1077");
            }
        }

        [Fact]
        public void The_default_package_share_and_an_IP_locations_share_are_saved_and_listed()
        {
            Sql.Execute(site.Database, "INSERT INTO tsysIPLocations (LocationID, IPLocation, StartIP, EndIP) SELECT ISNULL(MAX(LocationID), 0) + 1, 'G10 Office', 167772161, 167772415 FROM tsysIPLocations");
            string location = Sql.Scalar(site.Database, "SELECT MAX(LocationID) FROM tsysIPLocations WHERE IPLocation = 'G10 Office'").ToString();
            using (HttpClient client = G11DashboardTests.Admin(site))
            {
                string actions = "deployment/PackageShareActions.aspx?action=";
                try
                {
                    // The share page must list the seeded location by name, along with the address
                    // text.
                    Page(G10SoftwareTests.Get(client, "deployment/PackageShares.aspx"), "G10 Office", "10.0.0.1");
                    Assert.Contains("\"Emsg\":\"Fill in the package share.\"", G11DashboardTests.Post(client, actions + "editshare", "__VIEWSTATE", "", "share", "", "name", "g10"));
                    // The answer is JSON, so each backslash of \\g10\packages comes back doubled.
                    // The share page then shows the plain path.
                    Assert.Contains("\\\\\\\\g10\\\\packages", G11DashboardTests.Post(client, actions + "editshare", "__VIEWSTATE", "", "share", "\\\\g10\\packages", "name", "g10\\deploy", "password", "secret"));
                    Assert.Contains("\\\\g10\\packages", G10SoftwareTests.Get(client, "deployment/PackageShares.aspx"));
                    // When the form is reloaded, the password field holds five asterisks, not the
                    // stored value.
                    Assert.Contains("value=\"*****\"", G10SoftwareTests.Get(client, actions + "editshare"));
                    // Once a share and an account are saved, the deployment page no longer shows
                    // the notice asking for an account.
                    Assert.DoesNotContain("Provide an account with read-execute rights", G10SoftwareTests.Get(client, "deployment/Default.aspx"));

                    // An empty sharePassword is posted, and the location's share path is still
                    // stored in its PackageShare column.
                    G11DashboardTests.Post(client, actions + "editShareLocation&locationId=" + location, "__VIEWSTATE", "", "sharePackage", "\\\\g10\\office", "shareUsername", "g10\\office", "sharePassword", "");
                    Assert.Equal("\\\\g10\\office", Sql.Scalar(site.Database, "SELECT PackageShare FROM tsysIPLocations WHERE LocationID = @p0", int.Parse(location)));
                }
                finally
                {
                    Sql.Execute(site.Database, "DELETE FROM tsysIPLocations WHERE LocationID = @p0", int.Parse(location));
                    // This empties the whole package share table, not just the row this test
                    // saved.
                    Sql.Execute(site.Database, "DELETE FROM tsysPackageShares");
                }
            }
        }
    }
}
