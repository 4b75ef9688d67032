/*
 * Dispatches on the request's action parameter to change one helpdesk look setting, upload a logo,
 * or delete the logo files. editlook writes one htblhdlook column and then reloads the whole table
 * into Application["hdlook"], so readers of that cached table see the change at once. editlook and
 * deletelogo reply with a JsReturnObject written as JSON. hdlogo instead writes a script that
 * calls closeIframe on window.parent with its result text. Unknown actions, and hdlogo on a GET,
 * write nothing.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Web;
using LS.WS.Exclude;

namespace LS.CF
{
    /// <summary>
    /// The helpdesk look's actions (configuration/HelpdeskLook/HelpdeskLookActions.aspx): a setting of the look
    /// (editlook: the htblhdlook column as id, its value as color), the logo sent by the upload form (hdlogo) and its
    /// removal (deletelogo). The look is kept in Application["hdlook"].
    /// </summary>
    public static class HelpdeskLookActions
    {
        /// <summary>
        /// The column names editlook accepts for text values. The posted id is concatenated into
        /// the UPDATE, so only names in this list or in Switches may reach the SQL.
        /// </summary>
        private static readonly string[] Settings = { "tabcolor", "tabtext", "selectedtabcolor", "selectedtabtext", "colorbg", "colorgradient1", "colorgradient2",
            "colortext", "font", "name" };
        /// <summary>
        /// Columns stored as booleans: the trimmed posted value gives true only when it is exactly
        /// "1".
        /// </summary>
        private static readonly string[] Switches = { "singlebg", "showname", "nameshadow", "customheader" };
        /// <summary>
        /// 4 × 1024 × 1024 = 4,194,304 bytes, the largest logo accepted.
        /// </summary>
        private const int MaxLogoSize = 4 * 1024 * 1024;

        public static void Load()
        {
            HttpContext context = HttpContext.Current;
            HttpRequest request = context.Request;
            string folder = Enums.FolderMethods.GetPath(Enums.LSFolder.HelpdeskLogo);
            var ret = new JsReturnObject();
            switch (request["action"])
            {
                case "editlook":
                    string id = request["id"] ?? "", value = (request["color"] ?? "").Trim();
                    if (!Settings.Contains(id) && !Switches.Contains(id))
                    {
                        ret.Error = true;
                        ret.Emsg = Tr.Do("Unknown setting");
                    }
                    else
                    {
                        // Example: id=showname with color " 1 " trims to "1" and stores true.
                        // id=font stores the trimmed text unchanged. The UPDATE has no WHERE, so
                        // every row of htblhdlook gets the value.
                        DB.ExecuteNonQuery("UPDATE htblhdlook SET " + id + " = @value", DB.NewDBParameter("@value", Switches.Contains(id) ? (object)(value == "1") : value));
                        context.Application["hdlook"] = DB.ExecuteDataset("SELECT * FROM htblhdlook");
                    }
                    break;
                case "deletelogo":
                    // A missing folder means there is no logo to remove. Otherwise every file in
                    // it is deleted, not just one.
                    if (Directory.Exists(folder))
                        foreach (FileInfo file in new DirectoryInfo(folder).GetFiles()) file.Delete();
                    break;
                case "hdlogo":
                    if (request.HttpMethod != "POST") return;
                    HttpPostedFile logo = request.Files["FileLogo"];
                    string answer = "ok";
                    if (logo == null || logo.ContentLength == 0) answer = "error: no file selected";
                    else if (logo.ContentLength > MaxLogoSize) answer = "Error: filesize exeeded";
                    else if (!(logo.ContentType ?? "").StartsWith("image/")) answer = "Error: during uploading script";
                    else
                    {
                        // CreateDirectory does nothing when the folder exists. The old files go
                        // first, so after the save the folder holds only the new logo, kept under
                        // its uploaded name with any client path stripped.
                        Directory.CreateDirectory(folder);
                        foreach (FileInfo file in new DirectoryInfo(folder).GetFiles()) file.Delete();
                        logo.SaveAs(Path.Combine(folder, Path.GetFileName(logo.FileName)));
                    }
                    // The answer is JavaScript-string-encoded so that quotes in it cannot end the
                    // literal inside the script.
                    context.Response.Write("<script type=\"text/javascript\">window.parent.closeIframe('" + HttpUtility.JavaScriptStringEncode(answer) + "');</script>");
                    context.Response.End();
                    return;
                default:
                    return;
            }
            context.Response.Write(ret.GetJson());
            context.Response.End();
        }
    }
}
