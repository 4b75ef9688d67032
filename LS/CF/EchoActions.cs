/*
 * Serves the LsAgent page from one entry point, Load. Load refreshes the group list and the scan
 * servers into the view model and picks the group named by groupId or id before it looks at the
 * action. On a first request the dialog actions only fill the view model and return null. Other
 * actions, and every postback, go to the change switch, which works through the agent repository
 * and answers with a JsReturnObject. GetAssets fills one page of agents for the grid, and both
 * methods share the controllers given to the constructor.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using LS.Controllers;
using LS.Enums;
using LS.Models;
using LS.Models.LsAgent;
using LS.Models.ViewModels;
using LS.WS.Exclude;
using Newtonsoft.Json;

namespace LS.CF
{
    /// <summary>
    /// The LsAgent actions (Scanning/Echo/EchoActions.aspx): for a GET the dialogs that the page draws (a group's
    /// configuration and assets, its servers to add, a group to add or delete, assets to move), posted back the changes
    /// they ask for, and the scripts' other changes to groups, their servers, the agents and the relay. Load answers the
    /// JSON of a change, or null where the page draws a dialog.
    /// </summary>
    public class EchoActions
    {
        private readonly LsAgentController lsAgentController;
        private readonly ScanServerController scanServerController;

        /// <summary>
        /// The repository used for changes is taken from the LsAgent controller on each call to
        /// Load, not here.
        /// </summary>
        public EchoActions(LsAgentController lsAgentController, ScanServerController scanServerController)
        {
            this.lsAgentController = lsAgentController;
            this.scanServerController = scanServerController;
        }

        public JsReturnObject Load(HttpContext context, bool isPostBack, EchoViewModel viewModel)
        {
            HttpRequest request = context.Request;
            var repository = lsAgentController.Repository;
            // Groups and scan servers are loaded on every call, for dialogs and changes alike,
            // because the dialogs and the name checks both use them.
            viewModel.Groups = lsAgentController.GetLsAgentGroups();
            viewModel.Scanservers = DB.ExecuteDataset("SELECT * FROM tsysASServers ORDER BY Servername");
            // groupId is tried before id; a value that is not a GUID, or names no group, leaves
            // group null.
            LsAgentGroup group = Group(viewModel.Groups, request["groupId"] ?? request["id"]);
            viewModel.Group = group;
            string action = request["action"] ?? "";
            // On a first request only the dialog actions are answered here; any other action falls
            // through to the change switch below.
            if (!isPostBack)
            {
                switch (action)
                {
                    case "GroupInfo":
                    case "GroupAssets":
                        // These two dialogs need an existing group and throw otherwise.
                        if (group == null) throw new Exceptions.CustomException("The group does not exist.");
                        viewModel.Schedules = repository.GetSchedules();
                        // Versions are sorted as Version values, not as text, so 9.2 comes before
                        // 10.0.1; a version that does not parse counts as 0.0 and sorts first. The
                        // first and last entries give the lowest and newest version, both null
                        // when no agent of the group has a version.
                        List<string> versions = DB.ExecuteDataset("SELECT e.Version FROM tsysEchoAssets e WHERE e.GroupID = @id AND e.Version IS NOT NULL", DB.NewDBParameter("@id", group.GroupID))
                            .Rows.Cast<System.Data.DataRow>().Select(r => r[0].ToString()).OrderBy(v => Version.TryParse(v, out Version parsed) ? parsed : new Version()).ToList();
                        viewModel.MinVersion = versions.FirstOrDefault();
                        viewModel.CurrentVersion = versions.LastOrDefault();
                        return null;
                    case "AddGroupUrls":
                        // Offers only the scan servers the group does not use yet; with no group,
                        // every server is offered.
                        viewModel.Urls = scanServerController.GetScanServers().Where(s => group == null || group.Urls.All(u => u.ServerName != s.ServerName)).ToList();
                        return null;
                    case "DeleteGroup":
                        // For an existing group its asset list is filled, since deleting a group
                        // that has assets needs a target group.
                        if (group != null) viewModel.GroupAssets = Assets(group);
                        return null;
                    case "DeleteAsset":
                    case "AddGroup":
                    case "MoveToGroup":
                        return null;
                }
            }
            switch (action)
            {
                case "AddGroup":
                case "Tblechogroups":
                    // Adding reads echogroupname and the inline rename reads value; either is
                    // trimmed and must not be blank.
                    string name = ((action == "AddGroup" ? request.Form["echogroupname"] : request.Form["value"]) ?? "").Trim();
                    if (name == "") return Failed("Fill in a group name.");
                    // Names are compared without regard to case, so Laptops clashes with laptops;
                    // the group being renamed is left out, so it may keep its name or change only
                    // its case.
                    if (viewModel.Groups.Any(g => string.Equals(g.Name, name, StringComparison.OrdinalIgnoreCase) && (group == null || g.GroupID != group.GroupID)))
                        return Failed("A group with this name already exists.");
                    if (action == "Tblechogroups")
                    {
                        // The group to rename is taken from the posted groupid, and its GroupName
                        // column is set.
                        repository.SetGroup(Group(viewModel.Groups, request.Form["groupid"]).LsAgentGroupID, "GroupName", name);
                        return Row(HttpUtility.HtmlEncode(name));
                    }
                    repository.AddGroup(name);
                    // The new group's ID is found by reading the groups again and matching the
                    // exact name; the added row carries the encoded name, that ID and 0.
                    LsAgentGroup added = lsAgentController.GetLsAgentGroups().First(g => g.Name == name);
                    return Row(HttpUtility.HtmlEncode(name), added.LsAgentGroupID, 0);
                case "DeleteGroup":
                    // Neither a missing group nor the default group is deleted.
                    if (group == null || group.Default) return Failed("The default group cannot be deleted.");
                    LsAgentGroup replacement = Group(viewModel.Groups, request.Form["newgroupid"]);
                    // A target is needed only when the group has assets, and it must be another
                    // group; a group without assets is deleted even when no target was chosen.
                    if (Assets(group).Count > 0 && (replacement == null || replacement.GroupID == group.GroupID)) return Failed("Choose a group for the assets of this group.");
                    repository.DeleteGroup(group, replacement);
                    return new JsReturnObject();
                case "AddGroupUrls":
                    if (group == null) return Failed("The group does not exist.");
                    var answer = new JsReturnObject();
                    // The servers are named by their name (the list's data-id).
                    foreach (string server in (request.Form["selectedexistingurls"] ?? "").Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries).Where(s => group.Urls.All(u => u.ServerName != s)))
                    {
                        repository.AddUrl(group, server);
                        // The group is read again after each addition, and the filter above uses
                        // this same variable, so later names in the list are checked against the
                        // group as it now is. Each added server comes back as a row holding its
                        // encoded name twice.
                        group = Group(lsAgentController.GetLsAgentGroups(), group.LsAgentGroupID.ToString());
                        answer.AddedRows.Add(new object[] { HttpUtility.HtmlEncode(server), HttpUtility.HtmlEncode(server) });
                    }
                    return answer;
                case "DeleteGroupUrl":
                    // Required throws when the group is missing; an absent echoUrlID is passed as
                    // an empty string.
                    repository.DeleteUrl(Required(group), request["echoUrlID"] ?? "");
                    return new JsReturnObject();
                case "ChangeUrlOrder":
                    // sortings is a JSON object of key to position, such as {"a": 0, "b": 1}, and
                    // each pair is applied in turn; without it the empty object changes nothing.
                    foreach (KeyValuePair<string, int> sorting in JsonConvert.DeserializeObject<Dictionary<string, int>>(request["sortings"] ?? "{}"))
                        repository.SetUrlOrder(Required(group), sorting.Key, sorting.Value);
                    return new JsReturnObject();
                case "EnableGroup":
                    // Only true or 1 enables; any other value, or none, disables. The toggles
                    // below read enabled the same way.
                    repository.SetGroup(Required(group).LsAgentGroupID, "Status", (int)(request["enabled"] == "true" || request["enabled"] == "1" ? LsAgentGroupState.Enabled : LsAgentGroupState.Disabled));
                    return new JsReturnObject();
                case "ChangeGroupSchedule":
                    // A missing, non-numeric, zero or negative scheduleId stores null in
                    // ScheduleID.
                    repository.SetGroup(Required(group).LsAgentGroupID, "ScheduleID", int.TryParse(request["scheduleId"], out int schedule) && schedule > 0 ? (object)schedule : null);
                    return new JsReturnObject();
                case "ChangeGroupExclusivity":
                    repository.SetGroup(Required(group).LsAgentGroupID, "IsExclusive", request["enabled"] == "true" || request["enabled"] == "1");
                    return new JsReturnObject();
                case "ToggleAutoUpdate":
                    repository.SetGroup(Required(group).LsAgentGroupID, "AutoUpdate", request["enabled"] == "true" || request["enabled"] == "1");
                    return new JsReturnObject();
                case "ToggleAllAutoUpdates":
                case "ToggleAllGroups":
                    bool enabled = request["enabled"] == "true" || request["enabled"] == "1";
                    // ToggleAllAutoUpdates sets AutoUpdate on every group, while ToggleAllGroups
                    // sets Status on all groups but the default one, so it never switches the
                    // default group.
                    foreach (LsAgentGroup each in viewModel.Groups.Where(g => action == "ToggleAllAutoUpdates" || !g.Default))
                        repository.SetGroup(each.LsAgentGroupID, action == "ToggleAllGroups" ? "Status" : "AutoUpdate",
                            action == "ToggleAllGroups" ? (object)(int)(enabled ? LsAgentGroupState.Enabled : LsAgentGroupState.Disabled) : enabled);
                    return new JsReturnObject();
                case "EnableAssets":
                    // rel 2 disables the listed assets; any other rel value, or none, enables
                    // them.
                    repository.SetAssets(Ids(request["echoAssetIds"]), "Status", (int)(request["rel"] == "2" ? LsAgentAssetState.Disabled : LsAgentAssetState.Enabled));
                    return new JsReturnObject();
                case "DeleteAsset":
                case "DeleteAssets":
                    // The single-asset dialog posts id and the list action posts echoAssetIds;
                    // both are read as a comma-separated list.
                    repository.DeleteAssets(Ids(request["echoAssetIds"] ?? request["id"]));
                    return new JsReturnObject();
                case "MoveToGroup":
                    LsAgentGroup target = Group(viewModel.Groups, request.Form["targetGroupId"]);
                    if (target == null) return Failed("Choose a group to move the assets to.");
                    // Ok holds a JSON string whose text is the comma-separated ID list, so it is
                    // deserialized before splitting; without Ok the list is empty.
                    repository.SetAssets(Ids(JsonConvert.DeserializeObject<string>(request.Form["Ok"] ?? "\"\"")), "GroupID", target.GroupID);
                    return new JsReturnObject();
                case "EnableRelay":
                    // This server's relay row gets the enabled state and request validation. It
                    // keeps the existing agent key, or a new GUID when there is no relay
                    // configuration yet.
                    repository.SetRelayConfig(WS.FirstRun.ServerName(), Tuple.Create("Enabled", (object)(request["enabled"] == "true" || request["enabled"] == "1")),
                        Tuple.Create("RelayKey", (object)(lsAgentController.GetLsAgentRelayConfig()?.AgentKey ?? Guid.NewGuid()).ToString()), Tuple.Create("RequestValidation", (object)true));
                    return new JsReturnObject();
                case "ChangeRelayCommunicationServer":
                    string relayServer = request["server"] ?? "";
                    // Only the name of a known scan server is accepted before the relay is pointed
                    // at it.
                    if (scanServerController.GetScanServers().All(s => s.ServerName != relayServer)) return Failed("Choose a scanning server.");
                    repository.SetRelayConfig(relayServer, Tuple.Create("Servername", (object)relayServer), Tuple.Create("RequestValidation", (object)true));
                    return new JsReturnObject();
                case "OverrideRelayAccess":
                    repository.SetRelayConfig(WS.FirstRun.ServerName(), Tuple.Create("RequestValidation", (object)true), Tuple.Create("RequestOverride", (object)true));
                    return new JsReturnObject();
                case "GetRelayStatus":
                    LsAgentRelayConfig relay = lsAgentController.GetLsAgentRelayConfig();
                    // the page's script reads the members in camel case (enabled, agentKey, ...)
                    return new JsReturnObject { ReturnValues = Newtonsoft.Json.Linq.JObject.FromObject(relay, JsonSerializer.Create(new JsonSerializerSettings { ContractResolver = new Newtonsoft.Json.Serialization.CamelCasePropertyNamesContractResolver() })) };
            }
            // Reached by any action that neither switch handles, such as GroupInfo when it is
            // posted back.
            return Failed("Unknown action.");
        }

        /// <summary>A page of a group's agents (groupid), or of all, as sort, order and page ask.</summary>
        public void GetAssets(EchoViewModel viewModel, HttpContext context)
        {
            HttpRequest request = context.Request;
            LsAgentGroup group = Group(lsAgentController.GetLsAgentGroups(), request["groupid"]);
            // Defaults are sort column 2, ascending order and page 1. The order is DESC only for
            // desc in any case, and a page below 1 becomes 1. An absent or unknown group lists the
            // agents of all groups.
            viewModel.Sort = int.TryParse(request["sort"], out int sort) ? sort : 2;
            viewModel.Order = string.Equals(request["order"], "desc", StringComparison.OrdinalIgnoreCase) ? "DESC" : "ASC";
            viewModel.Page = int.TryParse(request["page"], out int page) && page > 0 ? page : 1;
            viewModel.Assets = lsAgentController.Repository.GetAssets(group?.GroupID, viewModel.Sort, viewModel.Order == "DESC", viewModel.Page, out viewModel.TotalAssets);
        }

        private static LsAgentGroup Group(List<LsAgentGroup> groups, string id)
        {
            // Accepts only a GUID that matches a group's LsAgentGroupID; anything else, null
            // included, gives null.
            return Guid.TryParse(id ?? "", out Guid guid) ? groups.FirstOrDefault(g => g.LsAgentGroupID == guid) : null;
        }

        private static LsAgentGroup Required(LsAgentGroup group)
        {
            // Makes the change actions throw on a missing group instead of acting on null.
            if (group == null) throw new Exceptions.CustomException("The group does not exist.");
            return group;
        }

        private List<int> Assets(LsAgentGroup group)
        {
            // One entry per asset row of the group. The entries are the rows' positions (0, 1, 2
            // and so on), so the list carries how many assets the group has.
            return DB.ExecuteDataset("SELECT Id FROM tsysEchoAssets WHERE GroupID = @id", DB.NewDBParameter("@id", group.GroupID)).Rows.Cast<System.Data.DataRow>().Select((r, i) => i).ToList();
        }

        private static IEnumerable<string> Ids(string list)
        {
            // Splits on commas, drops empty pieces and trims each ID; null gives an empty
            // sequence.
            return (list ?? "").Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries).Select(id => id.Trim());
        }

        private static JsReturnObject Failed(string message)
        {
            // The failure reply: Error set, with the message in Emsg.
            return new JsReturnObject { Error = true, Emsg = message };
        }

        private static JsReturnObject Row(params object[] cells)
        {
            var answer = new JsReturnObject();
            // One added row whose cells are the values given, in order.
            answer.AddedRows.Add(cells);
            return answer;
        }
    }
}
