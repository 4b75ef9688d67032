/*
 * Gathers everything the packages editor shows, then carries out the editor's request on the same
 * call. Load first fills the lookup tables, then the selected package with its steps and
 * conditions, and then the selected step; only after that does it act on ConfigActions.Action.
 * Edits go through ConfigActions.Answer, with SavePackage, SaveStep or Duplicate building the
 * reply. The run-mode, enabled and lookup actions write straight to the response. Row turns a
 * request value into one record, and Names turns a list of strings into a one-column table.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.UI;
using LS.WS.Exclude;

namespace LS.CF
{
    /// <summary>
    /// The deployment packages editor (DeploymentActions.aspx): a package (tsysPackages) with its steps
    /// (tsysPackageSteps, run in StepNumber order; a step's SuccessStep/FailureStep is 0 for the next step, -1 to
    /// stop, or the StepID to go on with) and their conditions (tsysPackageStepConditions). The scanning service
    /// deploys these rows: a step's Command, the package's Timeout, RunMode (-1: the default of the package shares
    /// page, tsysConfig.DeploymentRunMode), Rescan and ShutDown.
    /// </summary>
    public static partial class DeploymentActions
    {
        /// <summary>
        /// Every out value is assigned before any action is looked at, so the page has all its
        /// tables whether or not the request changes something.
        /// </summary>
        public static void Load(out DataTable stepTypes, out DataTable steps, out DataTable stepConditions, out DataRow currentStep, out DataRow currentPackage,
            out DataTable conditionTypes, out Dictionary<int, DataTable> conditionNames, out DataTable software, out DataTable scanServers, out int licensedAssets, out List<string> oss)
        {
            HttpRequest request = ConfigActions.Request;
            string action = ConfigActions.Action;
            stepTypes = DB.ExecuteDataset("SELECT StepTypeID, StepType FROM tsysPackageStepTypes ORDER BY StepTypeID");
            conditionTypes = DB.ExecuteDataset("SELECT ConditionTypeID, ConditionType FROM tsysPackageConditionTypes ORDER BY ConditionTypeID");
            software = DB.ExecuteDataset("SELECT DISTINCT softwareName FROM tblSoftwareUni ORDER BY softwareName");
            // Operating system captions, with nulls left out, as plain strings; the same list also
            // feeds the condition names.
            oss = DB.ExecuteDataset("SELECT DISTINCT Caption FROM tblOperatingsystem WHERE Caption IS NOT NULL ORDER BY Caption").Rows.Cast<DataRow>().Select(r => r["Caption"].ToString()).ToList();
            // Key 1 holds the OS captions and key 2 the software names, each as a one-column table
            // (column Name) built by Names.
            conditionNames = new Dictionary<int, DataTable> { { 1, Names(oss) }, { 2, Names(software.Rows.Cast<DataRow>().Select(r => r["softwareName"].ToString())) } };
            scanServers = DB.ExecuteDataset("SELECT Servername FROM tsysASServers ORDER BY Servername");
            licensedAssets = License.Current().Assets;
            // id is tried before packageID; Row turns a missing or non-numeric value into null
            // without querying.
            string id = request["id"] ?? request["packageID"];
            currentPackage = Row("SELECT * FROM tsysPackages WHERE PackageID = @id", id);
            // With no package selected, the steps and conditions are still queried with 0 as the
            // PackageID, so both tables exist for the page.
            steps = DB.ExecuteDataset("SELECT s.*, t.StepType FROM tsysPackageSteps s INNER JOIN tsysPackageStepTypes t ON t.StepTypeID = s.StepTypeID WHERE s.PackageID = @id ORDER BY s.StepNumber",
                DB.NewDBParameter("@id", currentPackage == null ? 0 : currentPackage["PackageID"]));
            // Conditions are reached through their step's PackageID, so only those of the selected
            // package's steps come back.
            stepConditions = DB.ExecuteDataset("SELECT c.*, t.ConditionType FROM tsysPackageStepConditions c INNER JOIN tsysPackageConditionTypes t ON t.ConditionTypeID = c.ConditionTypeID " +
                "INNER JOIN tsysPackageSteps s ON s.StepID = c.StepID WHERE s.PackageID = @id", DB.NewDBParameter("@id", currentPackage == null ? 0 : currentPackage["PackageID"]));
            // stepID picks the step being edited; Row gives null when it is absent or not a
            // number.
            currentStep = Row("SELECT * FROM tsysPackageSteps WHERE StepID = @id", request["stepID"]);
            // A GET goes on only for the four read-style actions listed; every other action needs
            // a POST, so an action in the query string of a plain page visit changes nothing.
            if (request.HttpMethod != "POST" && !new[] { "GetPackageRunMode", "IsShutDownPackage", "isReferenced", "editEnabled" }.Contains(action)) return;
            var response = HttpContext.Current.Response;
            switch (action)
            {
                case "addPackage":
                case "editPackage":
                    // editPackage passes its packageID so the row is updated; addPackage passes
                    // null, which makes SavePackage insert.
                    ConfigActions.Answer(() => SavePackage(action == "editPackage" ? request["packageID"] : null, request.Form));
                    break;
                case "delPackage":
                    ConfigActions.Answer(() =>
                    {
                        string package = request.Form["packageID"];
                        // Dependent rows go first. Conditions are found through the package's
                        // steps, so they must be deleted while those steps still exist; schedule
                        // assets are found through their schedule configs for the same reason.
                        DB.ExecuteNonQuery("DELETE FROM tsysPackageStepConditions WHERE StepID IN (SELECT StepID FROM tsysPackageSteps WHERE PackageID = @id)", DB.NewDBParameter("@id", package));
                        DB.ExecuteNonQuery("DELETE FROM tsysPackageSteps WHERE PackageID = @id", DB.NewDBParameter("@id", package));
                        DB.ExecuteNonQuery("DELETE FROM tsysPackageScheduleAssets WHERE ConfigID IN (SELECT ConfigID FROM tsysPackageScheduleConfigs WHERE PackageID = @id)", DB.NewDBParameter("@id", package));
                        DB.ExecuteNonQuery("DELETE FROM tsysPackageScheduleConfigs WHERE PackageID = @id", DB.NewDBParameter("@id", package));
                        // The package row itself goes last, once no step or schedule row points at
                        // it.
                        return ConfigActions.Delete("tsysPackages", "PackageID", package);
                    });
                    break;
                case "dupPackage":
                    ConfigActions.Answer(() => Duplicate(request["packageID"]));
                    break;
                case "addStep":
                case "editStep":
                    // A step always belongs to packageID; stepID is passed only for editStep, and
                    // null makes SaveStep add the step after the package's last.
                    ConfigActions.Answer(() => SaveStep(request["packageID"], action == "editStep" ? request["stepID"] : null, request.Form));
                    break;
                case "packageTbl":
                    // Inline rename of a package: a blank value is refused, otherwise the trimmed
                    // name is stored.
                    ConfigActions.Answer(() => string.IsNullOrWhiteSpace(request.Form["value"]) ? ConfigActions.Failed("Fill in the name of the package.")
                        : ConfigActions.Update("tsysPackages", "PackageName", request.Form["value"].Trim(), "PackageID", Convert.ToInt32(request.Form["packageID"])));
                    break;
                case "delStep":
                    ConfigActions.Answer(() =>
                    {
                        string step = request.Form["StepID"];
                        // Steps that jumped to the deleted step fall back to 0, going on with the
                        // next step, so no SuccessStep or FailureStep keeps a StepID that is about
                        // to vanish; the conditions go before the step row.
                        DB.ExecuteNonQuery("UPDATE tsysPackageSteps SET SuccessStep = 0 WHERE SuccessStep = @id", DB.NewDBParameter("@id", step));
                        DB.ExecuteNonQuery("UPDATE tsysPackageSteps SET FailureStep = 0 WHERE FailureStep = @id", DB.NewDBParameter("@id", step));
                        DB.ExecuteNonQuery("DELETE FROM tsysPackageStepConditions WHERE StepID = @id", DB.NewDBParameter("@id", step));
                        return ConfigActions.Delete("tsysPackageSteps", "StepID", step);
                    });
                    break;
                case "editEnabled":
                    // Only an enabled value of exactly 1 switches the package on; any other value,
                    // or none, switches it off.
                    DB.ExecuteNonQuery("UPDATE tsysPackages SET Enabled = @enabled WHERE PackageID = @id", DB.NewDBParameter("@enabled", request["enabled"] == "1"), DB.NewDBParameter("@id", request["packageID"]));
                    response.Clear();
                    break;
                case "changeRunMode":
                    // This writes the one run mode stored in tsysConfig, not a package's own
                    // RunMode.
                    DB.ExecuteNonQuery("UPDATE tsysConfig SET DeploymentRunMode = @mode", DB.NewDBParameter("@mode", int.Parse(request["runMode"])));
                    response.Clear();
                    break;
                case "GetPackageRunMode":
                    // Replies with the package's RunMode as text; when no package matches,
                    // Convert.ToString turns the null into an empty string.
                    response.Clear();
                    response.Write(Convert.ToString(DB.ExecuteScalar("SELECT RunMode FROM tsysPackages WHERE PackageID = @id", DB.NewDBParameter("@id", request["PackageID"]))));
                    break;
                case "IsShutDownPackage":
                    response.Clear();
                    // Answers True when the package itself has ShutDown set, or when any of its
                    // steps has type 4 or 5; the text comes from bool.ToString, so it is True or
                    // False.
                    response.Write((Convert.ToInt32(DB.ExecuteScalar("SELECT COUNT(*) FROM tsysPackages WHERE PackageID = @id AND ShutDown <> 0", DB.NewDBParameter("@id", request["packageID"]))) > 0
                        || Convert.ToInt32(DB.ExecuteScalar("SELECT COUNT(*) FROM tsysPackageSteps WHERE PackageID = @id AND StepTypeID IN (4, 5)", DB.NewDBParameter("@id", request["packageID"]))) > 0).ToString());
                    break;
                case "isReferenced":
                    response.Clear();
                    // True when any step jumps to this StepID on success or failure; delStep would
                    // reset such jumps to 0.
                    response.Write((Convert.ToInt32(DB.ExecuteScalar("SELECT COUNT(*) FROM tsysPackageSteps WHERE SuccessStep = @id OR FailureStep = @id", DB.NewDBParameter("@id", request["id"]))) > 0).ToString());
                    break;
            }
        }

        public static int PackagesCount()
        {
            return Convert.ToInt32(DB.ExecuteScalar("SELECT COUNT(*) FROM tsysPackages"));
        }

        public static int? GetFirstPackageId()
        {
            // Packages are ordered by name and then by ID, so of two with the same name the lower
            // ID is returned; both null and DBNull count as no package.
            object id = DB.ExecuteScalar("SELECT TOP 1 PackageID FROM tsysPackages ORDER BY PackageName, PackageID");
            return id == null || id == DBNull.Value ? (int?)null : Convert.ToInt32(id);
        }

        private static JsReturnObject SavePackage(string id, System.Collections.Specialized.NameValueCollection form)
        {
            // A missing or blank name is refused before any number is parsed.
            string name = (form["PackageName"] ?? "").Trim();
            if (name == "") return ConfigActions.Failed("Fill in the name of the package.");
            // Defaults for fields the form leaves out: a 600-second timeout, RunMode -1, no
            // shutdown and a shutdown time of 0.
            int timeout = 600, runMode = -1, shutDown = 0, shutDownTime = 0;
            // A Timeout that is present must be a whole number of at least 1, and a ShutDownTime
            // that is present must be a whole number; Timeout 0 or abc fails, while a form with no
            // Timeout keeps 600.
            if ((form["Timeout"] != null && (!int.TryParse(form["Timeout"], out timeout) || timeout < 1)) || (form["ShutDownTime"] != null && !int.TryParse(form["ShutDownTime"], out shutDownTime)))
                return ConfigActions.Failed("The timeout is a number of seconds.");
            if (form["RunMode"] != null) runMode = int.Parse(form["RunMode"]);
            if (form["ShutDown"] != null) shutDown = int.Parse(form["ShutDown"]);
            // Rescan is on for the check box value on or for true. One parameter array serves both
            // statements: @creator is used only by the INSERT, and @id, 0 for a new package, only
            // by the UPDATE.
            var values = new[] { DB.NewDBParameter("@name", name), DB.NewDBParameter("@description", form["Description"] ?? ""), DB.NewDBParameter("@timeout", timeout),
                DB.NewDBParameter("@runmode", runMode), DB.NewDBParameter("@rescan", form["Rescan"] == "true" || form["Rescan"] == "on"), DB.NewDBParameter("@shutdown", shutDown),
                DB.NewDBParameter("@shutdowntime", shutDownTime), DB.NewDBParameter("@creator", User.Current().UserName), DB.NewDBParameter("@id", id ?? "0") };
            if (id == null)
            {
                DB.ExecuteNonQuery("INSERT INTO tsysPackages (PackageName, Description, Timeout, RunMode, Rescan, ShutDown, ShutDownTime, Creator) VALUES (@name, @description, @timeout, @runmode, @rescan, @shutdown, @shutdowntime, @creator)", values);
                // The new ID is taken as the highest PackageID after the insert, and it is sent
                // back with the HTML-encoded name as the added row.
                id = DB.ExecuteScalar("SELECT MAX(PackageID) FROM tsysPackages").ToString();
            }
            else DB.ExecuteNonQuery("UPDATE tsysPackages SET PackageName = @name, Description = @description, Timeout = @timeout, RunMode = @runmode, Rescan = @rescan, ShutDown = @shutdown, ShutDownTime = @shutdowntime WHERE PackageID = @id", values);
            return ConfigActions.Row(id, HttpUtility.HtmlEncode(name));
        }

        private static JsReturnObject SaveStep(string package, string id, System.Collections.Specialized.NameValueCollection form)
        {
            int type;
            // A StepTypeID that is missing or not a number is refused before anything else is
            // checked.
            if (!int.TryParse(form["StepTypeID"], out type)) return ConfigActions.Failed("Select the type of the step.");
            string command = (form["Command"] ?? "").Trim();
            // Step types up to 3 must have a command; higher types may be saved without one. The
            // 1000-character limit applies to every type.
            if (type <= 3 && command == "") return ConfigActions.Failed("Fill in the command of the step.");
            if (command.Length > 1000) return ConfigActions.Failed("Maximum size of the command has been reached. (Maximum 1000 characters)");
            // Without SuccessStep the step goes on with the next one (0), and without FailureStep
            // it stops (-1).
            var values = new[] { DB.NewDBParameter("@package", int.Parse(package)), DB.NewDBParameter("@type", type), DB.NewDBParameter("@description", form["Description"] ?? ""),
                DB.NewDBParameter("@command", command), DB.NewDBParameter("@success", int.Parse(form["SuccessStep"] ?? "0")), DB.NewDBParameter("@failure", int.Parse(form["FailureStep"] ?? "-1")),
                DB.NewDBParameter("@id", id ?? "0") };
            // A new step is numbered one above the package's highest StepNumber, or 1 for the
            // first step because ISNULL turns the empty MAX into 0; with steps 1, 2 and 5 the new
            // one becomes 6. An edit keeps the step's number.
            if (id == null)
                DB.ExecuteNonQuery("INSERT INTO tsysPackageSteps (PackageID, StepNumber, StepTypeID, Description, Command, SuccessStep, FailureStep) " +
                    "SELECT @package, ISNULL(MAX(StepNumber), 0) + 1, @type, @description, @command, @success, @failure FROM tsysPackageSteps WHERE PackageID = @package", values);
            else DB.ExecuteNonQuery("UPDATE tsysPackageSteps SET StepTypeID = @type, Description = @description, Command = @command, SuccessStep = @success, FailureStep = @failure WHERE StepID = @id", values);
            return new JsReturnObject();
        }

        private static JsReturnObject Duplicate(string package)
        {
            var id = DB.NewDBParameter("@id", package);
            // The copy keeps every setting, Enabled included, gets ' (copy)' after its name and
            // the current user as creator, so Office becomes Office (copy).
            DB.ExecuteNonQuery("INSERT INTO tsysPackages (PackageName, Description, Enabled, RunMode, Timeout, Rescan, ShutDown, ShutDownTime, Creator) " +
                "SELECT PackageName + ' (copy)', Description, Enabled, RunMode, Timeout, Rescan, ShutDown, ShutDownTime, @creator FROM tsysPackages WHERE PackageID = @id", id, DB.NewDBParameter("@creator", User.Current().UserName));
            // The copy's ID is taken as the highest PackageID right after the insert.
            object copy = DB.ExecuteScalar("SELECT MAX(PackageID) FROM tsysPackages");
            // Steps keep their numbers, but a jump to a particular StepID (any value above 0)
            // becomes 0, the next step, because the copied steps get new StepIDs; 0 and -1 are
            // kept. A step with SuccessStep 17 therefore goes on with the next step in the copy.
            DB.ExecuteNonQuery("INSERT INTO tsysPackageSteps (PackageID, StepNumber, StepTypeID, Description, Command, SuccessStep, FailureStep) " +
                "SELECT @copy, StepNumber, StepTypeID, Description, Command, CASE WHEN SuccessStep > 0 THEN 0 ELSE SuccessStep END, CASE WHEN FailureStep > 0 THEN 0 ELSE FailureStep END FROM tsysPackageSteps WHERE PackageID = @id ORDER BY StepNumber", id, DB.NewDBParameter("@copy", copy));
            return ConfigActions.Row(copy.ToString());
        }

        /// <summary>
        /// Returns null without querying when id is null or not a whole number, and null when no
        /// row matches; otherwise it returns the first row.
        /// </summary>
        private static DataRow Row(string sql, string id)
        {
            int value;
            if (!int.TryParse(id, out value)) return null;
            DataTable table = DB.ExecuteDataset(sql, DB.NewDBParameter("@id", value));
            return table.Rows.Count > 0 ? table.Rows[0] : null;
        }

        /// <summary>
        /// Builds a one-column table (column Name) with one row per string, in the order given.
        /// </summary>
        private static DataTable Names(IEnumerable<string> names)
        {
            var table = new DataTable();
            table.Columns.Add("Name");
            foreach (string name in names) table.Rows.Add(name);
            return table;
        }
    }
}
