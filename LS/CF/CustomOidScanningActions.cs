/*
 * Serves the custom OID scanning page's actions, chosen by ConfigActions.Action: target forms and
 * saves, flag updates, deletes, and an export and import round trip. An export takes two requests
 * that share the session: ExportOIDs stores the chosen target|key pairs under ExportOIDs, and
 * ExportOIDXml reads them back and writes the XML file. An import parses the uploaded file into
 * the view model for review. LoadImportOIDs then rebuilds each checked row under the add form's
 * field names, so SaveTarget stores it exactly like a target added by hand.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Data;
using System.Linq;
using System.Web;
using System.Xml;
using LS.Controllers;
using LS.Enums;
using LS.Models.Oid;
using LS.Models.ViewModels;
using LS.WS.Exclude;

namespace LS.CF
{
    /// <summary>
    /// The posted actions of the custom OID scanning page (CustomOidScanningActions.aspx): the add and edit form of a
    /// target (tsysOIDTargets) with its OID mappings (tsysOIDTargetKeys), its Enabled and DeleteOnRescan check boxes, the
    /// delete of the selected targets, and their export and import: the OIDs chosen in the export form are written as a
    /// .ls.oid file (ExportOIDXml), an XML of the fields the import form shows, which the import reads back for review and
    /// adds as targets.
    /// </summary>
    public class CustomOidScanningActions
    {
        /// <summary>
        /// Actions that answer JSON go through ConfigActions.Answer, and the add, edit and import
        /// views return their own models. Every other path reaches the license-only model at the
        /// end.
        /// </summary>
        public CustomOidScanningActionsViewModel Load(bool isPostBack)
        {
            NameValueCollection form = ConfigActions.Request.Form;
            string tid = ConfigActions.Request["tid"];
            switch (ConfigActions.Action)
            {
                case "AddTarget":
                case "EditTarget":
                    // A GET of AddTarget or EditTarget returns the form's model, with the target
                    // filled in when tid is given.
                    if (isPostBack) ConfigActions.Answer(() => SaveTarget(tid, form));
                    else return TargetForm(tid);
                    break;
                case "TargetEnabled":
                    // Only "1" counts as on, and any other value or none stores false. int.Parse
                    // throws when tid is missing or not a number.
                    ConfigActions.Answer(() => ConfigActions.Update("tsysOIDTargets", "Enabled", ConfigActions.Request["enabled"] == "1", "TargetID", int.Parse(tid)));
                    break;
                case "TargetDeleteOnRescan":
                    ConfigActions.Answer(() => ConfigActions.Update("tsysOIDTargets", "DeleteOnRescan", ConfigActions.Request["delete"] == "1", "TargetID", int.Parse(tid)));
                    break;
                case "DeleteTargets":
                    // The ids may arrive as targets[] or as targets, comma separated;
                    // DeleteTargets skips the empty entries that a trailing comma leaves.
                    if (isPostBack) ConfigActions.Answer(() => DeleteTargets((form["targets[]"] ?? form["targets"] ?? "").Split(',')));
                    break;
                case "ExportOIDs":
                    if (isPostBack) ConfigActions.Answer(() =>
                    {
                        // Only the selection is stored here. The file itself is produced by the
                        // next request, ExportOIDXml, which reads the selection back from the
                        // session.
                        HttpContext.Current.Session["ExportOIDs"] = form["selectedTargets"] ?? "";
                        return new JsReturnObject();
                    });
                    break;
                case "ExportOIDXml":
                    // A missing session value exports an empty OidTargets document.
                    Export(HttpContext.Current.Session["ExportOIDs"] as string ?? "");
                    break;
                case "ImportOIDs":
                    // The import view reuses the form model so it has the target types against
                    // which the file's TargetType ids are resolved.
                    CustomOidScanningActionsViewModel import = TargetForm(null);
                    import.ImportExportTargets = Import(ConfigActions.Request.Files.Count == 0 ? null : ConfigActions.Request.Files[0], import.Types);
                    return import;
                case "LoadImportOIDs":
                    if (isPostBack) ConfigActions.Answer(() => AddImported(form));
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
            // The column is one of the literals TargetForm passes; the query returns that column's
            // distinct non-empty values in sorted order.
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
            // An empty tid means a new target; otherwise tid must parse as an integer.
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
                // The new target's id is read back as the highest TargetID, and the OID rows below
                // are attached to it.
                id = DB.ExecuteScalar("SELECT MAX(TargetID) FROM tsysOIDTargets");
            }
            else
            {
                DB.ExecuteNonQuery(@"UPDATE tsysOIDTargets SET TargetTypeID = @type, Target = @target, Manufacturer = @manufacturer, Model = @model,
                    Enabled = @enabled, DeleteOnRescan = @delete, Description = @description WHERE TargetID = @id", values.Concat(new[] { DB.NewDBParameter("@id", id) }).ToArray());
                // On an edit, the old OID rows are deleted and the posted ones inserted afresh, so
                // a row removed from the form disappears.
                DB.ExecuteNonQuery("DELETE FROM tsysOIDTargetKeys WHERE TargetID = @id", DB.NewDBParameter("@id", id));
            }
            int count;
            // A missing or non-numeric counter means 0, and the target is saved with no OIDs.
            // Numbering starts at 1: with a counter of 3 and field 2 blank, only mappings 1 and 3
            // are stored.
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

        /// <summary>Writes the targets of the OIDs chosen ("target|key", comma separated) with those OIDs as a .ls.oid file.</summary>
        private static void Export(string selected)
        {
            // Each entry is "targetId|keyId", and entries without exactly one bar are dropped, so
            // "12|40,12|41,bad" yields two pairs for target 12.
            List<string[]> oids = selected.Split(',').Select(s => s.Split('|')).Where(s => s.Length == 2).ToList();
            var xml = new XmlDocument();
            XmlNode root = xml.AppendChild(xml.CreateElement("OidTargets"));
            // Each target is fetched once per distinct id. With no pairs, the file holds only the
            // empty root.
            if (oids.Count > 0)
                foreach (OIDTarget target in new OIDTargetController().RetrieveAllOidTargetsWithOidKeys(string.Join(",", oids.Select(o => o[0]).Distinct())))
                {
                    XmlElement element = Element(root, "OidTarget", "Description", target.Description, "TargetType", target.TargetTypeID.ToString(), "Target", target.Target,
                        "Manufacturer", target.Manufacturer, "Model", target.Model);
                    // A key is written only when its own target id and key id appear together in
                    // one pair.
                    foreach (OIDKey key in target.OidKeys.Where(k => oids.Any(o => o[0] == target.TargetID.ToString() && o[1] == k.OIDKeyID.ToString())))
                        Element(element, "Oid", "Label", key.Label, "Key", key.Key);
                }
            // The response is cleared so that only the XML is sent, as an attachment named
            // OidTargets.ls.oid.
            HttpResponse response = HttpContext.Current.Response;
            response.Clear();
            response.ContentType = "application/xml";
            response.AddHeader("Content-Disposition", "attachment; filename=OidTargets.ls.oid");
            response.Write(xml.OuterXml);
            response.End();
        }

        /// <summary>
        /// The attributes come as name and value pairs and need an even count; a null value is
        /// written as an empty string.
        /// </summary>
        private static XmlElement Element(XmlNode parent, string name, params string[] attributes)
        {
            XmlElement element = (XmlElement)parent.AppendChild(parent.OwnerDocument.CreateElement(name));
            for (int i = 0; i < attributes.Length; i += 2) element.SetAttribute(attributes[i], attributes[i + 1] ?? "");
            return element;
        }

        /// <summary>The targets of an exported .ls.oid file, for the import form; null where the file is none or can't be read.</summary>
        private static List<OIDTarget> Import(HttpPostedFile file, List<OIDTargetType> types)
        {
            // Only a file whose name ends in .ls.oid, in any case, is read.
            if (file == null || !file.FileName.EndsWith(".ls.oid", StringComparison.OrdinalIgnoreCase)) return null;
            var xml = new XmlDocument();
            try
            {
                xml.Load(file.InputStream);
            }
            catch (XmlException)
            {
                // Unreadable XML gives null, the same as no file at all.
                return null;
            }
            var targets = new List<OIDTarget>();
            foreach (XmlElement element in xml.SelectNodes("/OidTargets/OidTarget"))
            {
                // TargetType is matched against the known types' ids, and a single unknown type
                // rejects the whole file.
                OIDTargetType type = types.FirstOrDefault(t => t.TargetTypeID.ToString() == element.GetAttribute("TargetType"));
                if (type == null) return null;
                targets.Add(new OIDTarget
                {
                    TargetTypeID = type.TargetTypeID, TargetTypeName = type.Name, Target = element.GetAttribute("Target"), Description = element.GetAttribute("Description"),
                    Manufacturer = element.GetAttribute("Manufacturer"), Model = element.GetAttribute("Model"),
                    OidKeys = element.SelectNodes("Oid").Cast<XmlElement>().Select(k => new OIDKey { Label = k.GetAttribute("Label"), Key = k.GetAttribute("Key") }).ToList()
                });
            }
            // A file with no OidTarget elements also gives null.
            return targets.Count == 0 ? null : targets;
        }

        /// <summary>
        /// Adds the targets checked in the import form (oidtargetcount rows: cbN, targettypeN, its target, descriptionN,
        /// manufacturerN, modelN) with their checked OIDs (oidkeycountN of them: cbN|K, oidkeylabelN|K, oidkeyN|K), as the add form saves one.
        /// </summary>
        private static JsReturnObject AddImported(NameValueCollection form)
        {
            int count;
            int.TryParse(form["oidtargetcount"], out count);
            for (int n = 1; n <= count; n++)
            {
                // Unchecked rows are skipped.
                if (form["cb" + n] == null) continue;
                // Each checked row becomes a form under the add form's field names. oidenabled is
                // always on, and oiddeleteonrescan is absent, so the target is saved with
                // DeleteOnRescan false.
                var target = new NameValueCollection
                {
                    { "oidtargettype", form["targettype" + n] }, { "selectedsnmpoidasset", form["selectedsnmpoidasset" + n] }, { "typeselection", form["typeselection" + n] },
                    { "oidmanufacturer", form["manufacturer" + n] }, { "oidmodel", form["model" + n] }, { "oidenabled", "on" }, { "oiddescription", form["description" + n] },
                    { "snmpoidmappingsteller", form["oidkeycount" + n] }
                };
                int keys;
                int.TryParse(form["oidkeycount" + n], out keys);
                for (int k = 1; k <= keys; k++)
                    if (form["cb" + n + "|" + k] != null)
                    {
                        // Checked OIDs keep their original numbers, while snmpoidmappingsteller is
                        // the full count. SaveTarget then skips each unchecked number because its
                        // OID field is missing.
                        target.Add("snmpoidlabel" + k, form["oidkeylabel" + n + "|" + k]);
                        target.Add("snmpoidmapping" + k, form["oidkey" + n + "|" + k]);
                    }
                JsReturnObject saved = SaveTarget(null, target);
                // The first target that fails stops the loop and answers its error; targets saved
                // before it stay saved.
                if (saved.Error) return saved;
            }
            return new JsReturnObject();
        }

        private static JsReturnObject DeleteTargets(string[] targets)
        {
            // The key rows are deleted before their target. A non-numeric id makes int.Parse throw
            // after the ids before it in the list have already been deleted.
            foreach (string tid in targets.Where(t => t != ""))
            {
                DB.ExecuteNonQuery("DELETE FROM tsysOIDTargetKeys WHERE TargetID = @id", DB.NewDBParameter("@id", int.Parse(tid)));
                DB.ExecuteNonQuery("DELETE FROM tsysOIDTargets WHERE TargetID = @id", DB.NewDBParameter("@id", int.Parse(tid)));
            }
            return new JsReturnObject();
        }
    }
}
