using System.Collections.Generic;
using System.Collections.Specialized;
using System.Data;
using System.Linq;
using LS.Controllers;
using LS.Enums;
using LS.Models.ViewModels;
using LS.WS.Exclude;

namespace LS.CF
{
    /// <summary>
    /// The posted actions of the custom OID scanning page (CustomOidScanningActions.aspx): the add and edit form of a
    /// target (tsysOIDTargets) with its OID mappings (tsysOIDTargetKeys), its Enabled and DeleteOnRescan check boxes and
    /// the delete of the selected targets.
    /// </summary>
    public class CustomOidScanningActions
    {
        public CustomOidScanningActionsViewModel Load(bool isPostBack)
        {
            NameValueCollection form = ConfigActions.Request.Form;
            string tid = ConfigActions.Request["tid"];
            switch (ConfigActions.Action)
            {
                case "AddTarget":
                case "EditTarget":
                    if (isPostBack) ConfigActions.Answer(() => SaveTarget(tid, form));
                    else return TargetForm(tid);
                    break;
                case "TargetEnabled":
                    ConfigActions.Answer(() => ConfigActions.Update("tsysOIDTargets", "Enabled", ConfigActions.Request["enabled"] == "1", "TargetID", int.Parse(tid)));
                    break;
                case "TargetDeleteOnRescan":
                    ConfigActions.Answer(() => ConfigActions.Update("tsysOIDTargets", "DeleteOnRescan", ConfigActions.Request["delete"] == "1", "TargetID", int.Parse(tid)));
                    break;
                case "DeleteTargets":
                    if (isPostBack) ConfigActions.Answer(() => DeleteTargets((form["targets[]"] ?? form["targets"] ?? "").Split(',')));
                    break;
            }
            return new CustomOidScanningActionsViewModel { License = (License)CacheController.GetFromCache(CacheItem.License) };
        }

        /// <summary>The add or edit form's target (by tid), its types and the manufacturers and models that targets name, as suggestions.</summary>
        private static CustomOidScanningActionsViewModel TargetForm(string tid)
        {
            var controller = new OIDTargetController();
            return new CustomOidScanningActionsViewModel
            {
                License = (License)CacheController.GetFromCache(CacheItem.License),
                Target = string.IsNullOrEmpty(tid) ? null : controller.RetrieveAllOidTargetsWithOidKeys(int.Parse(tid).ToString()).FirstOrDefault(),
                Types = controller.GetOidTargetTypes(),
                Manufacturers = Suggestions("Manufacturer"),
                Models = Suggestions("Model")
            };
        }

        private static List<string> Suggestions(string column)
        {
            return DB.ExecuteDataset("SELECT DISTINCT " + column + " FROM tsysOIDTargets WHERE " + column + " <> '' ORDER BY " + column).Rows
                .Cast<DataRow>().Select(r => r[0].ToString()).ToList();
        }

        /// <summary>
        /// Saves the form's target: an asset is the selected asset, any other type the value of its selection list. The
        /// OID mappings are the numbered label and OID fields up to snmpoidmappingsteller; rows left without an OID are skipped.
        /// </summary>
        private static JsReturnObject SaveTarget(string tid, NameValueCollection form)
        {
            string type = form["oidtargettype"];
            string target = type == "1" ? form["selectedsnmpoidasset"] : form["typeselection"];
            if (string.IsNullOrWhiteSpace(target)) return ConfigActions.Failed("Select a target.");
            object id = string.IsNullOrEmpty(tid) ? null : (object)int.Parse(tid);
            var values = new[]
            {
                DB.NewDBParameter("@type", int.Parse(type)), DB.NewDBParameter("@target", target),
                DB.NewDBParameter("@manufacturer", form["oidmanufacturer"] ?? ""), DB.NewDBParameter("@model", form["oidmodel"] ?? ""),
                DB.NewDBParameter("@enabled", form["oidenabled"] != null), DB.NewDBParameter("@delete", form["oiddeleteonrescan"] != null),
                DB.NewDBParameter("@description", form["oiddescription"] ?? "")
            };
            if (id == null)
            {
                DB.ExecuteNonQuery(@"INSERT INTO tsysOIDTargets (TargetTypeID, Target, Manufacturer, Model, Enabled, DeleteOnRescan, Description)
                    VALUES (@type, @target, @manufacturer, @model, @enabled, @delete, @description)", values);
                id = DB.ExecuteScalar("SELECT MAX(TargetID) FROM tsysOIDTargets");
            }
            else
            {
                DB.ExecuteNonQuery(@"UPDATE tsysOIDTargets SET TargetTypeID = @type, Target = @target, Manufacturer = @manufacturer, Model = @model,
                    Enabled = @enabled, DeleteOnRescan = @delete, Description = @description WHERE TargetID = @id", values.Concat(new[] { DB.NewDBParameter("@id", id) }).ToArray());
                DB.ExecuteNonQuery("DELETE FROM tsysOIDTargetKeys WHERE TargetID = @id", DB.NewDBParameter("@id", id));
            }
            int count;
            int.TryParse(form["snmpoidmappingsteller"], out count);
            for (int i = 1; i <= count; i++)
            {
                string oid = form["snmpoidmapping" + i];
                if (string.IsNullOrWhiteSpace(oid)) continue;
                DB.ExecuteNonQuery("INSERT INTO tsysOIDTargetKeys (TargetID, OidKey, Label) VALUES (@id, @oid, @label)",
                    DB.NewDBParameter("@id", id), DB.NewDBParameter("@oid", oid.Trim()), DB.NewDBParameter("@label", form["snmpoidlabel" + i] ?? ""));
            }
            return new JsReturnObject();
        }

        private static JsReturnObject DeleteTargets(string[] targets)
        {
            foreach (string tid in targets.Where(t => t != ""))
            {
                DB.ExecuteNonQuery("DELETE FROM tsysOIDTargetKeys WHERE TargetID = @id", DB.NewDBParameter("@id", int.Parse(tid)));
                DB.ExecuteNonQuery("DELETE FROM tsysOIDTargets WHERE TargetID = @id", DB.NewDBParameter("@id", int.Parse(tid)));
            }
            return new JsReturnObject();
        }
    }
}
