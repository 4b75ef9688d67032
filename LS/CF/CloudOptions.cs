/*
 * Drives the page that links the installation with the cloud platform. LoadMainPage gathers the
 * current link, the scanning servers and the licence, while LoadActions either answers one action
 * as JSON and ends the response, or returns the form's model. The sign-in path carries state in
 * the session across requests: the device code from a device login, then the access token once the
 * user has signed in, which later calls for sites, installations and linking reuse; the
 * linking-code path keeps the tested code there instead. StartChecks replaces a server's check
 * rows with waiting ones, and Passed needs one passed row per known check. SaveLink inserts the
 * link's row, and SetFlags changes it afterwards, refusing while no link exists.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.SessionState;
using LS.Authentication;
using LS.Controllers;
using LS.DAL;
using LS.Enums;
using LS.Enums.Cloud;
using LS.Exceptions;
using LS.Models;
using LS.Models.Cloud;
using LS.Models.ViewModels;
using LS.WS.Exclude;

namespace LS.CF
{
    /// <summary>
    /// The link of the installation with a cloud site (configuration/LinkWithCloudSite): the main page and the forms and actions of
    /// LinkWithCloudSiteActions.aspx. The sync server is one of the scanning servers that passed the cloud prerequisite checks
    /// (tsysPrerequisiteChecks of type Cloud, which the server's service runs: -1 waiting, 0 passed, else failed). The user signs in to
    /// the platform with a user code and picks a site, or gives a linking code; the platform registers the installation and
    /// tblCloudConfiguration then holds the link, which the sync server's service pushes. Unlinking, a retry of the initial push, another
    /// sync server and a new licence token are asked of that service through the link's row.
    /// </summary>
    public static class CloudOptions
    {
        /// <summary>The answer of each action that the platform can't be reached for.</summary>
        public const string CloudUnreachable = "Could not connect to Ralvorix Cloud. Check that this web server can reach the internet, then try again.";
        /// <summary>
        /// Answered when the installation's name is blank after trimming.
        /// </summary>
        public const string EmptyName = "Please give a meaningful name and description to your installation.";
        public const string EmptyField = "This field cannot be empty.";
        public const string NotLinked = "This installation is not linked with a Cloud site.";
        /// <summary>
        /// Session keys: the device code is set by a device login, the token by getverification and
        /// the linking code by testlinkingcode; an action that runs before its key was set passes
        /// null to the platform call.
        /// </summary>
        private const string DeviceCodeKey = "clouddevicecode", TokenKey = "cloudaccesstoken", LinkingCodeKey = "cloudlinkingcode";

        /// <summary>
        /// Builds a new controller and repository on each read, so nothing is kept between calls.
        /// </summary>
        private static CloudConfigurationController Controller
        {
            get { return new CloudConfigurationController(new CloudConfigurationRepository()); }
        }

        private static HttpSessionState Session
        {
            get { return HttpContext.Current.Session; }
        }

        /// <summary>
        /// The permission check runs before any data is read; cloudConfig is null while the
        /// installation is not linked.
        /// </summary>
        public static void LoadMainPage(out CloudConfiguration cloudConfig, out List<ScanServer> scanServers, out License license)
        {
            User.Current().CheckRoleRedirect(Permission.Configuration);
            cloudConfig = Controller.GetConfiguration("", false);
            scanServers = new ScanServerController(new ScanServerRepository()).GetScanServers();
            license = License.Current();
        }

        /// <summary>Answers a posted action (or one of the scripts' GETs) as JSON and ends the response; else fills the form's model.</summary>
        public static CloudOptionsViewModel LoadActions()
        {
            User.Current().CheckRoleRedirect(Permission.Configuration);
            HttpRequest request = ConfigActions.Request;
            // The model is filled for every action, but an action that answers ends the response
            // before the model is returned.
            LecSettings settings = LecSettings.GetCurrentConfigOrMain();
            var model = new CloudOptionsViewModel
            {
                ScanServers = new ScanServerController(new ScanServerRepository()).GetScanServers(), LoginEndPoint = settings.LoginEndPoint,
                LecWebsite = settings.WebSiteUrl, WorkingRegion = settings.Region, OrderReference = License.Current().OrderReference
            };
            // Actions that change the choice or the link run only on POST; a GET of the same
            // action renders the form.
            bool posted = request.HttpMethod == "POST";
            string server = request["servername"] ?? "";
            switch (ConfigActions.Action)
            {
                // A POST answers the chosen server and ends; otherwise the form lists the checks
                // and the servers that passed them. ReadyToSync holds only when there is exactly
                // one scanning server and it passed, so two servers with one passing still make
                // the user choose.
                case "checkprerequisites":
                    if (posted)
                        Answer(() => ChooseSyncServer(request["scanServerSelect"]));
                    model.PrerequisitesList = CloudPrerequisite.All;
                    model.SuccessfulScanservers = model.ScanServers.Select(s => s.ServerName).Where(Passed).ToList();
                    model.ReadyToSync = model.ScanServers.Count == 1 && model.SuccessfulScanservers.Count == 1;
                    break;
                case "prerequisitechecksfullrestart":
                    // Deletes the cloud check rows of every server, not just one, and answers
                    // success.
                    Answer(() => Done(DB.ExecuteNonQuery("DELETE FROM tsysPrerequisiteChecks WHERE Type = @type", DB.NewDBParameter("@type", (int)PrerequisitesType.Cloud))));
                    break;
                case "retryprerequisitechecksifneeded":
                    // Starts checks only for a server that has no rows yet, leaving running or
                    // finished checks alone.
                    Answer(() => Done(States(server).Count == 0 ? StartChecks(server) : 0));
                    break;
                case "retryprerequisitechecks":
                    // Restarts unconditionally, discarding the server's earlier results.
                    Answer(() => Done(StartChecks(server)));
                    break;
                case "checkprerequisiteresults":
                    Answer(() =>
                    {
                        var answer = new JsReturnObject();
                        // Each row is sent as its number and state, in Number order; ReadyToSync
                        // turns true only once every known check has passed.
                        foreach (DataRow row in Checks(server).Rows) answer.AddedRows.Add(new object[] { row["Number"].ToString(), row["State"].ToString() });
                        answer.ReturnValues = new Dictionary<string, object> { { "ReadyToSync", Passed(server) } };
                        return answer;
                    });
                    break;
                case "addcloudconfiguration":
                    // A POST links and ends; otherwise the licence is cached if absent and a
                    // device login is requested to show its user code.
                    if (posted)
                        Answer(() => AddConfiguration(request, server));
                    // The form sends the platform the stored licence's details.
                    if (CacheController.GetFromCache(CacheItem.StoredLicense) == null) CacheController.SetCacheItem(CacheItem.StoredLicense, License.Current());
                    // Only a WebException is caught: the form then shows CloudUnreachable with no
                    // user code instead of failing the page.
                    try
                    {
                        DeviceLogin login = new AuthenticationManager().RequestDeviceLogin();
                        // Kept so that getverification can exchange this device code for a token.
                        Session[DeviceCodeKey] = login.DeviceCode;
                        model.UserCode = login.UserCode;
                    }
                    catch (System.Net.WebException ex)
                    {
                        ErrorLogging.LogToFile(ex);
                        model.Error = CloudUnreachable;
                    }
                    break;
                // Requests a fresh device login, replacing the stored device code, and answers the
                // new user code.
                case "getloginverification":
                    Answer(() =>
                    {
                        DeviceLogin login = FromCloud(cloud => cloud.RequestDeviceLogin());
                        Session[DeviceCodeKey] = login.DeviceCode;
                        return new JsReturnObject { ReturnValues = new { login.UserCode } };
                    });
                    break;
                case "getverification":
                    Answer(() =>
                    {
                        // Exchanges the device code stored by the last device login; a null token
                        // means the user has not signed in yet.
                        string token = FromCloud(cloud => cloud.GetAccessToken(Session[DeviceCodeKey] as string));
                        // Not signed in yet: the script asks again.
                        if (token == null) return ConfigActions.Failed("");
                        // Stored for getsites, getduplicateinstallations and
                        // addcloudconfiguration, which read it back from the session.
                        Session[TokenKey] = token;
                        return new JsReturnObject { ReturnValues = new { Sites = FromCloud(cloud => cloud.GetSites(token)) } };
                    });
                    break;
                case "getsites":
                    Answer(() => new JsReturnObject { ReturnValues = new { Sites = FromCloud(cloud => cloud.GetSites(Session[TokenKey] as string)) } });
                    break;
                case "getduplicateinstallations":
                    // Duplicates are the chosen site's installations whose name equals this
                    // machine's name ignoring case, for example "srv01" for a machine named
                    // "SRV01"; siteId is URL-decoded first.
                    Answer(() => new JsReturnObject
                    {
                        ReturnValues = new { Duplicates = FromCloud(cloud => cloud.GetInstallations(Session[TokenKey] as string, HttpUtility.UrlDecode(request["siteId"] ?? "")))
                            .Where(i => string.Equals(i.Name, Environment.MachineName, StringComparison.OrdinalIgnoreCase)).ToList() }
                    });
                    break;
                case "testlinkingcode":
                    Answer(() =>
                    {
                        // The code is trimmed, and a blank one is refused before the platform is
                        // called.
                        string code = (request["code"] ?? "").Trim();
                        if (code == "") return ConfigActions.Failed(EmptyField);
                        string site = FromCloud(cloud => cloud.GetSiteOfLinkingCode(code));
                        // Stored only after the platform named the code's site; a failure throws
                        // before this line, so the previously stored code stays.
                        Session[LinkingCodeKey] = code;
                        return new JsReturnObject { ReturnValue = site };
                    });
                    break;
                case "linkusinglinkingcode":
                    Answer(() =>
                    {
                        try
                        {
                            // Links under the machine's name with no description; the sync server
                            // comes from the "server" field, not from "servername".
                            string site = FromCloud(cloud => cloud.LinkInstallationWithCode(Session[LinkingCodeKey] as string, Environment.MachineName));
                            SaveLink(site, request["server"], Environment.MachineName, "");
                            return new JsReturnObject();
                        }
                        catch (CustomException ex)
                        {
                            // Shown above the form: the code itself was fine.
                            return new JsReturnObject { Error = true, Emsg = ex.Message, ReturnValue = "1" };
                        }
                    });
                    break;
                case "confirmunlinkinstallation":
                    // Only keepdata "1" keeps the data; any other value or none stores false.
                    if (posted)
                        Answer(() => SetFlags("IsDeleting = 1, KeepData = @keep", DB.NewDBParameter("@keep", request["keepdata"] == "1")));
                    break;
                case "confirmretryinitialpush":
                    if (posted)
                        Answer(() => SetFlags("IsRetrying = 1"));
                    break;
                case "changeconfigserver":
                    // Reads "serverName" rather than "servername"; only a server whose checks all
                    // passed becomes the sync server.
                    Answer(() => Passed(request["serverName"] ?? "") ? SetFlags("ScanningServerName = @server", DB.NewDBParameter("@server", request["serverName"]))
                        : ConfigActions.Failed("The scanning server has not passed the checks."));
                    break;
                case "showrefreshtokenpopup":
                    Answer(() =>
                    {
                        // Reads the first link by id; with no link the answer is ShowToken false,
                        // status 0 and empty feedback rather than an error.
                        DataTable link = DB.ExecuteDataset("SELECT TOP 1 ShowRefreshTokenPopup, Status, FeedbackMessage FROM tblCloudConfiguration ORDER BY CloudConfigurationId");
                        if (link.Rows.Count == 0) return new JsReturnObject { ReturnValues = new { ShowToken = false, CloudConfigStatus = 0, CloudConfigFeedback = "" } };
                        return new JsReturnObject
                        {
                            ReturnValues = new
                            {
                                ShowToken = Convert.ToBoolean(link.Rows[0]["ShowRefreshTokenPopup"]), CloudConfigStatus = Convert.ToInt32(link.Rows[0]["Status"]),
                                CloudConfigFeedback = link.Rows[0]["FeedbackMessage"].ToString()
                            }
                        };
                    });
                    break;
                case "disablerefreshtokenpopup":
                    Answer(() => SetFlags("ShowRefreshTokenPopup = 0"));
                    break;
                case "refreshLicenseToken":
                    Answer(() => SetFlags("RefreshLicenseToken = 1"));
                    break;
            }
            // Answer ends the response, so this is reached only when no action wrote an answer.
            return model;
        }

        /// <summary>The sync server chosen in the checks' dialog, once it passed them.</summary>
        private static JsReturnObject ChooseSyncServer(string server)
        {
            // A missing server is refused before its checks are read.
            if (string.IsNullOrEmpty(server)) return ConfigActions.Failed("Choose a sync server.");
            if (!Passed(server)) return ConfigActions.Failed("The scanning server has not passed the checks.");
            return new JsReturnObject { ReturnValue = server };
        }

        /// <summary>Links the installation with the site chosen after signing in, under the name given.</summary>
        private static JsReturnObject AddConfiguration(HttpRequest request, string server)
        {
            string name = (request.Form["displayName"] ?? "").Trim(), description = (request.Form["description"] ?? "").Trim();
            if (name == "") return ConfigActions.Failed(EmptyName);
            if (string.IsNullOrEmpty(request.Form["sites"])) return ConfigActions.Failed(EmptyField);
            // Comma-separated keys of the duplicate installations to remove, empty entries
            // dropped; an absent field gives an empty array.
            string[] removed = (request.Form["selectedDuplicateSiteKeys"] ?? "").Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
            // Uses the token stored at sign-in; FromCloud turns a network failure into the
            // CloudUnreachable message.
            string site = FromCloud(cloud => cloud.LinkInstallation(Session[TokenKey] as string, request.Form["sites"], name, description, removed));
            SaveLink(site, server, name, description);
            return new JsReturnObject();
        }

        /// <summary>The link that the platform registered: the sync server's service pushes the installation's data from now on.</summary>
        private static void SaveLink(string site, string server, string name, string description)
        {
            // The row starts as Registered, and a null server is stored as "".
            DB.ExecuteNonQuery(@"INSERT INTO tblCloudConfiguration (ClientName, Status, ScanningServerName, InstallationName, InstallationDescription)
                VALUES (@site, @status, @server, @name, @description)", DB.NewDBParameter("@site", site), DB.NewDBParameter("@status", (int)CloudConfigurationStatus.Registered),
                DB.NewDBParameter("@server", server ?? ""), DB.NewDBParameter("@name", name), DB.NewDBParameter("@description", description));
        }

        /// <summary>Sets flags of the link for the sync server's service.</summary>
        private static JsReturnObject SetFlags(string assignments, params IDbDataParameter[] parameters)
        {
            // Refused while no link exists; otherwise the assignments apply to every row of
            // tblCloudConfiguration, as the update has no WHERE.
            if (Controller.GetConfiguration("", false) == null) return ConfigActions.Failed(NotLinked);
            return Done(DB.ExecuteNonQuery("UPDATE tblCloudConfiguration SET " + assignments, parameters));
        }

        /// <summary>
        /// Each call gets a new AuthenticationManager; a WebException is logged here and rethrown
        /// as a CustomException, which ConfigActions.Answer reports without logging it again.
        /// </summary>
        private static T FromCloud<T>(Func<AuthenticationManager, T> call)
        {
            try
            {
                return call(new AuthenticationManager());
            }
            catch (System.Net.WebException ex)
            {
                ErrorLogging.LogToFile(ex);
                throw new CustomException(CloudUnreachable);
            }
        }

        private static DataTable Checks(string server)
        {
            // Only the cloud checks of one server, in Number order.
            return DB.ExecuteDataset("SELECT Number, State FROM tsysPrerequisiteChecks WHERE Servername = @server AND Type = @type ORDER BY Number",
                DB.NewDBParameter("@server", server), DB.NewDBParameter("@type", (int)PrerequisitesType.Cloud));
        }

        private static List<int> States(string server)
        {
            return Checks(server).Rows.Cast<DataRow>().Select(r => Convert.ToInt32(r["State"])).ToList();
        }

        /// <summary>
        /// Both conditions are needed: a server with a missing row or a waiting (-1) or failed row
        /// does not pass, so one with four passed rows out of five known checks fails.
        /// </summary>
        private static bool Passed(string server)
        {
            List<int> states = States(server);
            return states.Count == CloudPrerequisite.All.Count && states.All(s => s == 0);
        }

        /// <summary>Asks the server's service to run the checks again.</summary>
        private static int StartChecks(string server)
        {
            // Old rows are deleted first, then one waiting (-1) row is inserted per known check;
            // the 0 returned lets callers hand the result to Done.
            DB.ExecuteNonQuery("DELETE FROM tsysPrerequisiteChecks WHERE Servername = @server AND Type = @type", DB.NewDBParameter("@server", server),
                DB.NewDBParameter("@type", (int)PrerequisitesType.Cloud));
            foreach (PrerequisiteObject check in CloudPrerequisite.All)
                DB.ExecuteNonQuery("INSERT INTO tsysPrerequisiteChecks (Servername, Type, Number, State) VALUES (@server, @type, @number, -1)", DB.NewDBParameter("@server", server),
                    DB.NewDBParameter("@type", (int)PrerequisitesType.Cloud), DB.NewDBParameter("@number", check.Number));
            return 0;
        }

        private static JsReturnObject Done(int rows)
        {
            return new JsReturnObject();
        }

        /// <summary>
        /// Writes the JSON answer and then ends the response, so nothing after the action's case
        /// runs for that request.
        /// </summary>
        private static void Answer(Func<JsReturnObject> action)
        {
            ConfigActions.Answer(action);
            HttpContext.Current.Response.End();
        }
    }
}
