/*
 * Serves the prerequisites dialog and its actions for one scanning server and feature type, both
 * read from the request. Load builds the view model from the type's fixed check list and the other
 * server that already has the feature on, then handles the action. start resets the server's check
 * rows to -1, checkresults reports them, checkprerequisites turns the feature on only when every
 * row has passed, and disable turns it off. Each action ends the response after its answer.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Web;
using LS.Enums;
using LS.Models;
using LS.Models.ViewModels;
using LS.WS.Exclude;

namespace LS.CF
{
    /// <summary>
    /// The prerequisites of credential-free device recognition and warranty scanning for a scanning server
    /// (Prerequisites/PrerequisitesCheck.aspx): start asks the server's service to run the checks (tsysPrerequisiteChecks,
    /// State -1 until it answers, 0 passed, 1 failed), checkresults answers their state, the dialog posted back gives the
    /// feature to the server (recognition to that server alone), and disable takes it from it.
    /// </summary>
    public static class PrerequisitesActions
    {
        /// <summary>
        /// One check, number 1, per type; start creates a row for each check and checkresults
        /// reports them by number.
        /// </summary>
        private static readonly Dictionary<PrerequisitesType, PrerequisiteObject[]> Checks = new Dictionary<PrerequisitesType, PrerequisiteObject[]>
        {
            { PrerequisitesType.CredentialFreeDeviceRecognition, new[] { new PrerequisiteObject { Number = 1, Name = "Connection to the Ralvorix API",
                ErrorMessage = "The scanning server cannot reach the Ralvorix API.", AlternateErrorMessage = "The scanning service of this server is not running." } } },
            { PrerequisitesType.WarrantyScanner, new[] { new PrerequisiteObject { Number = 1, Name = "Connection to the manufacturers' warranty sources",
                ErrorMessage = "The scanning server cannot reach the manufacturers' warranty sources.", AlternateErrorMessage = "The scanning service of this server is not running." } } }
        };

        /// <summary>
        /// The tsysASServers column that marks a server as having each feature; these names are
        /// joined into the SQL, so only this table may supply them.
        /// </summary>
        private static readonly Dictionary<PrerequisitesType, string> FeatureColumns = new Dictionary<PrerequisitesType, string>
        {
            { PrerequisitesType.CredentialFreeDeviceRecognition, "EnableAssetRecognition" }, { PrerequisitesType.WarrantyScanner, "enableWarrantyScanning" }
        };

        public static void Load(ref PrerequisitesCheckViewModel viewModel)
        {
            HttpRequest request = HttpContext.Current.Request;
            // A missing, non-numeric or undefined type falls back to credential-free device
            // recognition.
            PrerequisitesType type = int.TryParse(request["type"], out int number) && Enum.IsDefined(typeof(PrerequisitesType), number) ? (PrerequisitesType)number : PrerequisitesType.CredentialFreeDeviceRecognition;
            string server = request["servername"] ?? "";
            string column = FeatureColumns[type];
            // CurrentServer is the first other server with the feature on, or empty when there is
            // none.
            viewModel = new PrerequisitesCheckViewModel
            {
                Type = type, ServerName = server, HasPreCheck = type == PrerequisitesType.CredentialFreeDeviceRecognition, PrerequisitesList = Checks[type].ToList(),
                CurrentServer = DB.ExecuteDataset("SELECT Servername FROM tsysASServers WHERE " + column + " = 1 AND Servername <> @server", DB.NewDBParameter("@server", server))
                    .Rows.Cast<DataRow>().Select(r => r[0].ToString()).FirstOrDefault() ?? ""
            };
            switch (request["action"])
            {
                case "start":
                    Answer(() =>
                    {
                        // Old rows go first, so results from an earlier run cannot count for this
                        // one.
                        DB.ExecuteNonQuery("DELETE FROM tsysPrerequisiteChecks WHERE Servername = @server AND Type = @type", DB.NewDBParameter("@server", server), DB.NewDBParameter("@type", (int)type));
                        foreach (PrerequisiteObject check in Checks[type])
                            DB.ExecuteNonQuery("INSERT INTO tsysPrerequisiteChecks (Servername, Type, Number, State) VALUES (@server, @type, @number, -1)",
                                DB.NewDBParameter("@server", server), DB.NewDBParameter("@type", (int)type), DB.NewDBParameter("@number", check.Number));
                        return new JsReturnObject();
                    });
                    break;
                case "checkresults":
                    Answer(() =>
                    {
                        var answer = new JsReturnObject();
                        List<int> states = new List<int>();
                        foreach (DataRow row in DB.ExecuteDataset("SELECT Number, State FROM tsysPrerequisiteChecks WHERE Servername = @server AND Type = @type ORDER BY Number",
                            DB.NewDBParameter("@server", server), DB.NewDBParameter("@type", (int)type)).Rows)
                        {
                            states.Add(Convert.ToInt32(row["State"]));
                            answer.AddedRows.Add(new object[] { row["Number"].ToString(), row["State"].ToString() });
                        }
                        // States [0, 0] give "0", [1, -1] give "1", and [0, -1] or no rows give
                        // "", which is neither passed nor failed.
                        answer.ReturnValue = states.Count > 0 && states.All(s => s == 0) ? "0" : states.Any(s => s == 1) ? "1" : "";
                        object lastUpdate = DB.ExecuteScalar("SELECT LastStatus FROM tsysASServers WHERE Servername = @server", DB.NewDBParameter("@server", server));
                        // ServerRunning is "1" only when the server's LastStatus is a date within
                        // the last five minutes of local time; a null LastStatus or an unknown
                        // server gives "0".
                        answer.ReturnValues = new { ServerRunning = lastUpdate is DateTime && (DateTime)lastUpdate >= DateTime.Now.AddMinutes(-5) ? "1" : "0" };
                        return answer;
                    });
                    break;
                case "checkprerequisites":
                    // Only a POST saves; a GET with this action just shows the dialog.
                    if (request.HttpMethod == "POST")
                        Answer(() =>
                        {
                            // Refused when any row is not 0, including -1, or when the server has
                            // no rows at all.
                            if (DB.ExecuteDataset("SELECT State FROM tsysPrerequisiteChecks WHERE Servername = @server AND Type = @type", DB.NewDBParameter("@server", server),
                                DB.NewDBParameter("@type", (int)type)).Rows.Cast<DataRow>().Any(r => Convert.ToInt32(r["State"]) != 0) || Convert.ToInt32(DB.ExecuteScalar(
                                "SELECT COUNT(*) FROM tsysPrerequisiteChecks WHERE Servername = @server AND Type = @type", DB.NewDBParameter("@server", server), DB.NewDBParameter("@type", (int)type))) == 0)
                                return ConfigActions.Failed("The scanning server has not passed the checks.");
                            // Recognition is first turned off on every server, so afterwards only
                            // this one has it; warranty scanning stays on other servers.
                            if (type == PrerequisitesType.CredentialFreeDeviceRecognition) DB.ExecuteNonQuery("UPDATE tsysASServers SET " + column + " = 0");
                            DB.ExecuteNonQuery("UPDATE tsysASServers SET " + column + " = 1 WHERE Servername = @server", DB.NewDBParameter("@server", server));
                            return new JsReturnObject();
                        });
                    break;
                case "disable":
                    Answer(() =>
                    {
                        // Other servers keep the feature.
                        DB.ExecuteNonQuery("UPDATE tsysASServers SET " + column + " = 0 WHERE Servername = @server", DB.NewDBParameter("@server", server));
                        return new JsReturnObject();
                    });
                    break;
            }
        }

        private static void Answer(Func<JsReturnObject> action)
        {
            ConfigActions.Answer(action);
            // Ending the response keeps the page markup from being written after the answer, so
            // the view model built in Load is not rendered.
            HttpContext.Current.Response.End();
        }
    }
}
