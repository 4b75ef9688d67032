/*
 * Handles the template actions. selecttemplate answers a template's text with the client's and
 * agent's details filled in, then its files. addnewtemplate and edittemplate write the row and
 * then its files, and deltemplate removes both. A template's files exist only as names in the
 * attachments folder that begin with its id and an underscore, so TemplateFiles is the only link
 * between a template and its files. SaveTemplateFiles later copies the files that selecttemplate
 * listed into a note, checking each name against that prefix again.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Web;
using LS.WS.Exclude;

namespace LS.WS
{
    public static partial class HelpdeskActions
    {
        /// <summary>
        /// The ticket templates (htbltemplates): one put into a note (selecttemplate: its text with the user's and the
        /// agent's details, and its files), added, edited or deleted. A template's files lie in the attachments folder
        /// named after it (its id, _ and the file's name).
        /// </summary>
        private static void Templates(string action, HttpRequest request, User user, JsReturnObject ret)
        {
            // The folder is resolved once for every action, because the file steps of each case
            // all use it.
            string folder = Enums.FolderMethods.GetPath(Enums.LSFolder.Attachments);
            switch (action)
            {
                case "selecttemplate":
                    int id = int.Parse(request.Form["templateid"] ?? "0");
                    DataTable template = DB.ExecuteDataset("SELECT categoryid, text FROM htbltemplates WHERE templateid = @id", Id(id));
                    if (template.Rows.Count == 0)
                    {
                        Error(ret, Tr.Do("Please select a template"));
                        return;
                    }
                    HttpContext.Current.Session["hdtemplatescategory"] = template.Rows[0]["categoryid"].ToString();
                    // The text first has its images handled, then its placeholders filled for the
                    // client posted as clientid.
                    ret.AddedRows.Add(new object[] { FillIn(CF.Helpdesk.TicketTemplateActions.ParseImagesInText(template.Rows[0]["text"].ToString(), id), request.Form["clientid"], user) });
                    List<string> files = TemplateFiles(folder, id);
                    // The first item is the length of the id prefix, so the script can cut it from
                    // each name it shows: for template 12 it is 3, and "12_manual.pdf" shows as
                    // "manual.pdf".
                    ret.AddedRows.Add(new object[] { (id + "_").Length }.Concat(files).ToArray());
                    // The icons come in the same order as the names in the row before.
                    ret.AddedRows.Add(files.Select(file => (object)FileIcon(file)).ToArray());
                    break;
                case "addnewtemplate":
                case "edittemplate":
                    string name = (request.Form["name"] ?? "").Trim();
                    if (name == "")
                    {
                        Error(ret, Tr.Do("Please fill in a name"));
                        return;
                    }
                    // The text is read unvalidated because it is HTML that request validation
                    // would reject; the add and edit forms post it and the category under
                    // different field names.
                    string text = request.Unvalidated.Form[action == "addnewtemplate" ? "text" : "templatetext"] ?? "";
                    int category = int.Parse(request.Form[action == "addnewtemplate" ? "category" : "templatecategory"] ?? "0");
                    int template2 = action == "edittemplate" ? int.Parse(request["id"]) : 0;
                    if (template2 == 0)
                    {
                        DB.ExecuteNonQuery("INSERT INTO htbltemplates (name, text, categoryid) VALUES (@name, @text, @category)", DB.NewDBParameter("@name", name),
                            DB.NewDBParameter("@text", text), DB.NewDBParameter("@category", category));
                        // The new template's id is taken as the highest templateid once the insert
                        // is done.
                        template2 = Convert.ToInt32(DB.ExecuteScalar("SELECT MAX(templateid) FROM htbltemplates"));
                    }
                    else DB.ExecuteNonQuery("UPDATE htbltemplates SET name = @name, text = @text, categoryid = @category WHERE templateid = @id", DB.NewDBParameter("@name", name),
                        DB.NewDBParameter("@text", text), DB.NewDBParameter("@category", category), Id(template2));
                    // Creating the folder does nothing when it exists, and it is needed before
                    // uploads can be saved into it.
                    Directory.CreateDirectory(folder);
                    // Only names found among this template's own files are deleted, so a posted
                    // name of any other file is ignored.
                    foreach (string file in (request.Form["filestodelete"] ?? "").Split(new[] { '|', ',' }, StringSplitOptions.RemoveEmptyEntries))
                        if (TemplateFiles(folder, template2).Contains(file)) File.Delete(Path.Combine(folder, file));
                    // Empty uploads are skipped, and Path.GetFileName drops any path the browser
                    // sent, so every file lands directly in the folder under the template's
                    // prefix.
                    for (int i = 0; i < request.Files.Count; i++)
                        if (request.Files[i].ContentLength > 0) request.Files[i].SaveAs(Path.Combine(folder, template2 + "_" + Path.GetFileName(request.Files[i].FileName)));
                    ret.Emsg = template2.ToString();
                    break;
                case "deltemplate":
                    DB.ExecuteNonQuery("DELETE FROM htbltemplates WHERE templateid = @id", Id(request["tempid"]));
                    // The files are still found by their prefix after the row is gone.
                    foreach (string file in TemplateFiles(folder, int.Parse(request["tempid"]))) File.Delete(Path.Combine(folder, file));
                    break;
            }
        }

        private static List<string> TemplateFiles(string folder, int template)
        {
            // The pattern "12_*" matches "12_a.pdf" but not "112_a.pdf" or "1_a.pdf"; a missing
            // folder gives an empty list, so callers need not check for it.
            return Directory.Exists(folder) ? new DirectoryInfo(folder).GetFiles(template + "_*").Select(file => file.Name).ToList() : new List<string>();
        }

        /// <summary>The template's files that a note or new ticket form names (templateattachment1 to templateattachments, as selecttemplate answered them), kept as the note's attachments.</summary>
        internal static void SaveTemplateFiles(int note, HttpRequest request)
        {
            string folder = Enums.FolderMethods.GetPath(Enums.LSFolder.Attachments);
            int count, template;
            // A missing or non-numeric count stays 0, so no file is saved.
            int.TryParse(request.Form["templateattachments"], out count);
            for (int i = 1; i <= count; i++)
            {
                string file = request.Form["templateattachment" + i] ?? "";   // one removed from the form is not posted
                // The part before the first underscore names the template, the name must still be
                // among its files, and the file is saved under the rest: "12_manual.pdf" becomes
                // "manual.pdf". An empty name fails the parse and is skipped.
                if (int.TryParse(file.Split('_')[0], out template) && TemplateFiles(folder, template).Contains(file))
                    SaveFile(note, file.Substring(file.IndexOf('_') + 1), File.ReadAllBytes(Path.Combine(folder, file)));
            }
        }

        /// <summary>A template's text with the variables of the user it answers (clientid) and of the agent filled in.</summary>
        private static string FillIn(string text, string clientId, User user)
        {
            int client;
            // A clientid that is missing or not a number becomes 0.
            int.TryParse(clientId, out client);
            DataTable details = DB.ExecuteDataset("SELECT name, company, email FROM htblusers WHERE userid = @userId", DB.NewDBParameter("@userId", client));
            DataTable agent = DB.ExecuteDataset("SELECT name, email FROM htblusers WHERE userid = @userId", DB.NewDBParameter("@userId", user.UserId));
            // Each value is HTML encoded because the template text is HTML, and a query with no
            // row gives an empty value.
            Func<DataTable, string, string> value = (table, column) => table.Rows.Count == 0 ? "" : HttpUtility.HtmlEncode(table.Rows[0][column]);
            return text.Replace("%USERNAME%", value(details, "name")).Replace("%USERCOMPANY%", value(details, "company")).Replace("%USEREMAIL%", value(details, "email"))
                .Replace("%AGENTNAME%", value(agent, "name")).Replace("%AGENTEMAIL%", value(agent, "email"));
        }
    }
}
