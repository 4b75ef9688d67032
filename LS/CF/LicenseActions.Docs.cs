using System;
using System.IO;
using System.Linq;
using System.Web;
using LS.WS.Exclude;

namespace LS.CF
{
    public static partial class LicenseActions
    {
        /// <summary>The documents of the three license tabs (adddoc's to: none for a software license, os, sql): the table, its
        /// license column, the tab's open and delete actions, and the delete link's posted cell, which holds the document's link.</summary>
        private static readonly string[][] DocTabs =
        {
            new[] { "", "tblSqlLicenseDocs", "SqlLicenseId", "getdocfile", "deldoc", "LicensesubdocID" },
            new[] { "os", "tblOsLicenseDocs", "OSLicenseId", "getosdocfile", "delosdoc", "LicensesubdocID" },
            new[] { "sql", "tblSqlLicenseDocs", "SqlLicenseId", "getsqldocfile", "delsqldoc", "LicensedocID" }
        };

        /// <summary>The folder of the site that keeps a license document's file (its link names it), beside the asset documents' folders.</summary>
        private static string DocFolder(HttpContext context, string link)
        {
            return context.Server.MapPath("~/assetdocs/licenses/" + link);
        }

        /// <summary>adddoc: the posted file (fileupload) kept as the asset documents keep theirs, with its name (docname) and
        /// comment (doccomment), answered as the tab's new row.</summary>
        private static JsReturnObject AddDoc(HttpContext context, string[] tab, int id)
        {
            HttpPostedFile posted = context.Request.Files["fileupload"];
            string name = (context.Request.Form["docname"] ?? "").Trim(), comment = (context.Request.Form["doccomment"] ?? "").Trim();
            if (posted == null || posted.ContentLength == 0) return ConfigActions.Failed("Please select a file.");
            if (name == "") return ConfigActions.Failed("Please enter a document name.");
            string link = Guid.NewGuid().ToString("N");
            WS.AssetActions.SaveDoc(posted, DocFolder(context, link));
            DB.ExecuteNonQuery("INSERT INTO " + tab[1] + " (" + tab[2] + ", Docname, Doclink, comments) VALUES (@id, @name, @link, @comments)",
                DB.NewDBParameter("@id", id), DB.NewDBParameter("@name", name), DB.NewDBParameter("@link", link), DB.NewDBParameter("@comments", comment));
            return ConfigActions.Row("<a href=\"" + General.PathPrefix() + "Software/licenses/LicenseActions.aspx?action=" + tab[3] + "&id=" + link + "\">"
                + HttpUtility.HtmlEncode(name) + "</a>", link, HttpUtility.HtmlEncode(comment));
        }

        /// <summary>getdocfile, getosdocfile, getsqldocfile: the file of the document with the given link.</summary>
        private static void SendDoc(HttpContext context, string[] tab, string link)
        {
            string folder = DocFolder(context, link);
            if (DB.ExecuteScalar("SELECT DocID FROM " + tab[1] + " WHERE Doclink = @link", DB.NewDBParameter("@link", link ?? "")) == null || !Directory.Exists(folder))
                throw new HttpException(404, Tr.Do("File not found"));
            string file = Directory.GetFiles(folder).First();
            context.Response.Clear();
            context.Response.ContentType = MimeMapping.GetMimeMapping(file);
            context.Response.AddHeader("Content-Disposition", "attachment; filename=\"" + Path.GetFileName(file).Replace("\"", "") + "\"");
            context.Response.WriteFile(file);
        }

        /// <summary>deldoc, delosdoc, delsqldoc: the document's row and its file.</summary>
        private static JsReturnObject DeleteDoc(HttpContext context, string[] tab, string link)
        {
            string folder = DocFolder(context, link);
            if (DB.ExecuteNonQuery("DELETE FROM " + tab[1] + " WHERE Doclink = @link", DB.NewDBParameter("@link", link ?? "")) > 0 && Directory.Exists(folder))
                Directory.Delete(folder, true);
            return new JsReturnObject();
        }
    }
}
