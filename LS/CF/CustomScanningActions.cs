/*
 * Handles the custom scanning page's requests by action name. The three add forms insert a row and
 * send back the new table row's cells with its key. The edits, check boxes and deletes change one
 * column or one row by its key. The two exports replace the page with a tab separated download of
 * the enabled rows. A failed check in Required or against RootKeys is returned in place of the
 * write, so nothing is stored for that request. Add forms act only on postback, while the other
 * actions act on any request.
 */
using System;
using System.Collections.Specialized;
using System.Data;
using System.Linq;
using System.Text;
using System.Web;
using System.Web.UI;
using LS.Controllers.CustomFileScanning;
using LS.DAL.CustomFileScanning;
using LS.WS.Exclude;

namespace LS.CF
{
    /// <summary>
    /// The actions of the custom scanning page (CustomScanningActions.aspx): the add forms of a file (tsysFiles), a registry
    /// value (tsysRegistry) and a Linux file or directory (tsysLinuxFileScanning) posted back, each table's in-place edits,
    /// check boxes and deletes, and the files and registry values as the tab separated lists that LsPush reads.
    /// </summary>
    public static class CustomScanningActions
    {
        /// <summary>
        /// The only root keys accepted, matched exactly and case-sensitively, both when adding and
        /// when changing a registry row; AddRegistry also lists them in this order as the options
        /// of the returned row's select.
        /// </summary>
        private static readonly string[] RootKeys = { "HKEY_LOCAL_MACHINE", "HKEY_CURRENT_USER", "HKEY_USERS", "HKEY_CURRENT_CONFIG", "HKEY_CLASSES_ROOT" };

        public static void Load(object sender, EventArgs e)
        {
            NameValueCollection form = ConfigActions.Request.Form;
            bool posted = ((Page)sender).IsPostBack;
            switch (ConfigActions.Action)
            {
                case "frmaddTsysfiles":
                    // A check box is posted only when it is checked, so a missing fEnabled field
                    // means the file is added disabled.
                    if (posted) ConfigActions.Answer(() => AddFile(form["txtfilename"], form["fEnabled"] != null));
                    break;
                case "frmaddTsysregistry":
                    if (posted) ConfigActions.Answer(() => AddRegistry(form["Rrootkey"], form["txtRegpath"], form["txtRegvalue"], form["REnabled"] != null));
                    break;
                case "formaddlinuxfilescanning":
                    // The Linux table bears the add form's name: its in-place edits post this action too, with the row's cells.
                    if (posted && form["linuxFilePath"] != null) ConfigActions.Answer(() => AddLinuxFile(form["linuxFilePath"], form["isEnabled"] != null));
                    else if (form["FileId"] != null)
                    {
                        // Reached when no linuxFilePath was posted, so it is an in-place edit.
                        // Required returns null for a filled value, which lets ?? go on to the
                        // update; a blank value stops at the failure.
                        ConfigActions.Answer(() => Required(form["value"], "Fill in a file or directory.") ??
                            ConfigActions.Update("tsysLinuxFileScanning", "FilePath", form["value"].Trim(), "Id", Convert.ToInt32(form["FileId"])));
                        // Ends the response after the answer, so none of the page's markup follows
                        // it.
                        HttpContext.Current.Response.End();
                    }
                    break;
                case "editTsysfiles":
                    // Trim can't meet a null here, because Required has already turned a null or
                    // blank value into a failure.
                    ConfigActions.Answer(() => Required(form["value"], "Fill in a file name.") ??
                        ConfigActions.Update("tsysFiles", "Searchfile", form["value"].Trim(), "VersionID", Convert.ToInt32(form["VersionID"])));
                    break;
                case "editTsysregistry":
                    ConfigActions.Answer(() =>
                    {
                        // Finds which of the two registry columns the edit is for; any other
                        // column, or none, gets "Nothing to change." and no write.
                        string cell = ConfigActions.EditedColumn("RegPath", "Regvalue");
                        if (cell == null) return ConfigActions.Failed("Nothing to change.");
                        // Only the path must be filled; a value can be cleared, with a missing one
                        // stored as an empty string.
                        return (cell == "RegPath" ? Required(form["value"], "Fill in a registry path.") : null) ??
                            ConfigActions.Update("tsysRegistry", cell, (form["value"] ?? "").Trim(), "RegID", Convert.ToInt32(form["RegID"]));
                    });
                    break;
                case "CHKeditTsysfiles":
                    // The box counts as checked only for exactly "1"; any other value, or none,
                    // stores false.
                    ConfigActions.Answer(() => ConfigActions.Update("tsysFiles", "Enabled", form["Enabled"] == "1", "VersionID", Convert.ToInt32(form["VersionID"])));
                    break;
                case "CHKeditTsysregistry":
                    ConfigActions.Answer(() => ConfigActions.Update("tsysRegistry", "Enabled", form["Enabled"] == "1", "RegID", Convert.ToInt32(form["RegID"])));
                    break;
                case "CHKformaddlinuxfilescanning":
                    ConfigActions.Answer(() => ConfigActions.Update("tsysLinuxFileScanning", "Enabled", form["Enabled"] == "1", "Id", Convert.ToInt32(form["FileId"])));
                    break;
                case "SELECTeditTsysregistry":
                    ConfigActions.Answer(() => !RootKeys.Contains(form["Rootkey"]) ? ConfigActions.Failed("Choose a root key.")
                        : ConfigActions.Update("tsysRegistry", "Rootkey", form["Rootkey"], "RegID", Convert.ToInt32(form["RegID"])));
                    break;
                case "delTsysfiles":
                    ConfigActions.Answer(() => ConfigActions.Delete("tsysFiles", "VersionID", Convert.ToInt32(form["VersionID"])));
                    break;
                case "delTsysregistry":
                    ConfigActions.Answer(() => ConfigActions.Delete("tsysRegistry", "RegID", Convert.ToInt32(form["RegID"])));
                    break;
                case "deletelinuxfilescanning":
                    ConfigActions.Answer(() => ConfigActions.Delete("tsysLinuxFileScanning", "Id", Convert.ToInt32(form["FileId"])));
                    break;
                case "exportfilesTSV":
                    // Only enabled rows are exported, so an unchecked file is left out of the
                    // list.
                    Export("files.tsv", DB.ExecuteDataset("SELECT Searchfile FROM tsysFiles WHERE Enabled = 1 ORDER BY Searchfile"));
                    break;
                case "exportregistryTSV":
                    Export("registry.tsv", DB.ExecuteDataset("SELECT Rootkey, RegPath, Regvalue FROM tsysRegistry WHERE Enabled = 1 ORDER BY Rootkey, RegPath"));
                    break;
            }
        }

        /// <summary>
        /// Gives a failure for null, empty or whitespace-only input and null otherwise, so callers
        /// can chain it with ?? or test it with an is pattern.
        /// </summary>
        private static JsReturnObject Required(string value, string message)
        {
            return string.IsNullOrWhiteSpace(value) ? ConfigActions.Failed(message) : null;
        }

        /// <summary>
        /// The markup of a new row's first cell; the checked attribute appears only when the row is
        /// enabled.
        /// </summary>
        private static string Box(bool enabled)
        {
            return "<input title=\"Enabled\" type=\"checkbox\"" + (enabled ? " checked='checked'" : "") + " />";
        }

        private static JsReturnObject AddFile(string name, bool enabled)
        {
            if (Required(name, "Fill in a file name.") is JsReturnObject failed) return failed;
            name = name.Trim();
            DB.ExecuteNonQuery("INSERT INTO tsysFiles (Searchfile, Enabled) VALUES (@name, @enabled)", DB.NewDBParameter("@name", name), DB.NewDBParameter("@enabled", enabled));
            // Replaces the lower-case folder variables with a bare %, so the report matches any
            // folder. For example, "%windir%\system32\a.dll" becomes "%\system32\a.dll".
            // "%programfiles(x86)%" is left whole by the %programfiles% replace and is handled by
            // the third one.
            string decoded = name.Replace("%windir%", "%").Replace("%programfiles%", "%").Replace("%programfiles(x86)%", "%");
            // The report link carries the reduced name as its filter and the name as typed in its
            // title. The ampersands are written as &amp; because the link is HTML.
            return ConfigActions.Row(Box(enabled), HttpUtility.HtmlEncode(name),
                "<a class=\"filereport\" href=\"" + General.PathPrefix() + "Report/report.aspx?det=web50singlefilereport&amp;@name=" + HttpUtility.UrlEncode(decoded) +
                "&amp;title=Scan%20for%20file:%20" + HttpUtility.UrlEncode(name) + "\">Report</a>", DB.ExecuteScalar("SELECT MAX(VersionID) FROM tsysFiles"));
        }

        private static JsReturnObject AddRegistry(string rootKey, string path, string value, bool enabled)
        {
            // The root key is checked before the path, so a form with both wrong reports only the
            // root key.
            if (!RootKeys.Contains(rootKey)) return ConfigActions.Failed("Choose a root key.");
            if (Required(path, "Fill in a registry path.") is JsReturnObject failed) return failed;
            path = path.Trim();
            value = (value ?? "").Trim();
            DB.ExecuteNonQuery("INSERT INTO tsysRegistry (Rootkey, RegPath, Regvalue, Enabled) VALUES (@root, @path, @value, @enabled)",
                DB.NewDBParameter("@root", rootKey), DB.NewDBParameter("@path", path), DB.NewDBParameter("@value", value), DB.NewDBParameter("@enabled", enabled));
            // A select of every root key with the chosen one marked, so the new row can be edited
            // like the rows already shown.
            string select = "<select>" + string.Concat(RootKeys.Select(k => "<option value=\"" + k + "\"" + (k == rootKey ? " selected='selected'" : "") + ">" + k + "</option>")) + "</select>";
            return ConfigActions.Row(Box(enabled), select, HttpUtility.HtmlEncode(path), HttpUtility.HtmlEncode(value),
                "<a class=\"registryreport\" href=\"" + General.PathPrefix() + "Report/report.aspx?det=web50registrysinglekey&amp;@regkey=" + HttpUtility.UrlEncode(rootKey + "\\" + path) +
                "&amp;@regvalue=" + HttpUtility.UrlEncode(value) + "\">Report</a>", DB.ExecuteScalar("SELECT MAX(RegID) FROM tsysRegistry"));
        }

        private static JsReturnObject AddLinuxFile(string path, bool enabled)
        {
            if (Required(path, "Fill in a file or directory.") is JsReturnObject failed) return failed;
            path = path.Trim();
            // The new row's key comes from the controller's Add, not from a MAX query as for the
            // other two tables.
            int id = new LinuxFileScanningController(new LinuxFileScanningRepository()).Add(path, enabled);
            return ConfigActions.Row(Box(enabled), HttpUtility.HtmlEncode(path),
                "<a class=\"filereport\" href=\"" + General.PathPrefix() + "Report/report.aspx?det=web50hwlinuxFileInfoReport&amp;@name=" + HttpUtility.UrlEncode(path) + "\">Report</a>", id);
        }

        /// <summary>Writes the rows as a tab separated file to download in place of the page.</summary>
        private static void Export(string fileName, DataTable rows)
        {
            HttpResponse response = HttpContext.Current.Response;
            // Drops any output already buffered, so the download holds only the rows.
            response.Clear();
            response.ContentType = "text/tab-separated-values";
            response.AddHeader("Content-Disposition", "attachment; filename=" + fileName);
            var text = new StringBuilder();
            // Each row becomes its values joined by tabs and ended by CRLF. For example, Rootkey
            // "HKEY_USERS", RegPath "S\x" and Regvalue "v" give "HKEY_USERS\tS\x\tv\r\n". A
            // database null becomes an empty field.
            foreach (DataRow row in rows.Rows) text.Append(string.Join("\t", row.ItemArray.Select(v => v.ToString()))).Append("\r\n");
            response.Write(text.ToString());
            response.End();
        }
    }
}
