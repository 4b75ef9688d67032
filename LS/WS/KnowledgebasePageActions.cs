/*
 * Dispatches on the "action" request value. Most branches fill a JsReturnObject and leave the
 * switch, after which the object is written as JSON and the response ends. The attachment branch
 * streams the file and ends the response itself. Unknown actions, and GETs of the form actions,
 * return without writing anything, so the page goes on to render normally. Search, category counts
 * and attachments are all limited by Readable to articles in categories the user may read.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Web;
using LS.Controllers;
using LS.Controllers.Helpdesk;
using LS.Enums;
using LS.Models;
using LS.Models.Helpdesk;
using LS.WS.Exclude;

namespace LS.WS
{
    /// <summary>
    /// The knowledge base page's actions (Knowledgebase/KnowledgebasePageActions.aspx): saving its article forms (a POST
    /// of addknowledge, addknowledgebytick, editkbarticle, editkblang), the search, the categories' article counts, an
    /// attachment and deleting an article. A GET of a form or of the menu is left to the page's markup.
    /// </summary>
    public static class KnowledgebasePageActions
    {
        public static void Load(object sender, EventArgs e)
        {
            HttpContext context = HttpContext.Current;
            HttpRequest request = context.Request;
            var ret = new JsReturnObject();
            switch (request["action"])
            {
                case "addknowledge":
                case "addknowledgebytick":
                case "editkbarticle":
                    // For anything other than a POST, nothing is written, so the page's markup
                    // renders the form.
                    if (request.HttpMethod != "POST") return;
                    bool edit = request["action"] == "editkbarticle";
                    // The edit form posts its title as "name", the add forms post it as "title". A
                    // missing field becomes "" and fails the check below.
                    string title = (request.Form[edit ? "name" : "title"] ?? "").Trim();
                    // A blank title returns an error in the JSON and saves nothing.
                    if (title == "")
                    {
                        ret.Error = true;
                        ret.Emsg = Tr.Do("The title can't be empty");
                        break;
                    }
                    // Passes 0 as the id for a new article, while an edit takes kbid from the
                    // query string. int.Parse throws if kbid or category is missing or not a
                    // number. The id that Save returns goes back to the caller.
                    int kbid = KBArticleController.Save(edit ? int.Parse(request.QueryString["kbid"]) : 0, int.Parse(request.Form["category"]), title,
                        request.Form["text"], request.Files, request.Form["filestodelete"]);
                    // The row that goes back holds the HTML-encoded title and the article id.
                    ret.AddedRows.Add(new object[] { HttpUtility.HtmlEncode(title), kbid });
                    break;
                case "editkblang":
                    if (request.HttpMethod != "POST") return;
                    SaveTranslations(request);
                    break;
                case "setkbsearch":
                    // Only stores the search text in the session, so the reply is an empty JSON
                    // object.
                    context.Session["kbsrch"] = request["search"];
                    break;
                case "kbsearchpreview":
                    // Searches only the readable articles and returns at most the first 10 hits as
                    // id and highlighted name.
                    foreach (KBArticle article in HelpdeskKnowledgebase.Search(Readable(), request["search"]).Values.Take(10))
                        ret.AddedRows.Add(new object[] { article.KBArticleID, article.HighlightName });
                    break;
                case "getkbcatamounts":
                    // The readable list is built once, and each category then counts its own
                    // articles in it. For example, category 3 with five readable articles gives
                    // [3, name, 5].
                    List<KBArticle> readable = Readable();
                    foreach (KBCategory category in HelpdeskKnowledgebase.UserCategories().Values)
                        ret.AddedRows.Add(new object[] { category.KBCatergoryID, HttpUtility.HtmlEncode(category.GetNameTranslation()),
                            readable.Count(article => article.Category.KBCatergoryID == category.KBCatergoryID) });
                    break;
                case "getattachment":
                    DataTable file = DB.ExecuteDataset(@"SELECT htblfiles.data, htblknowledgebaseattachments.filename, htblknowledgebaseattachments.kbid FROM htblfiles
                        INNER JOIN htblknowledgebaseattachments ON htblknowledgebaseattachments.fileid = htblfiles.fileid WHERE htblfiles.uid = @uid",
                        DB.NewDBParameter("@uid", request["fileuid"]));
                    // Answers 404 both when no file has this uid and when the file's article is
                    // not readable by the user.
                    if (file.Rows.Count == 0 || !Readable().Any(article => article.KBArticleID == Convert.ToInt32(file.Rows[0]["kbid"])))
                        throw new HttpException(404, Tr.Do("File not found"));
                    // The content type is derived from the file name's extension.
                    context.Response.ContentType = MimeMapping.GetMimeMapping(file.Rows[0]["filename"].ToString());
                    context.Response.AddHeader("Content-Disposition", "attachment; filename=\"" + file.Rows[0]["filename"] + "\"");
                    context.Response.BinaryWrite((byte[])file.Rows[0]["data"]);
                    context.Response.End();
                    // Response.End has already ended the output, and the return keeps the JSON
                    // write below from running.
                    return;
                case "delkbarticle":
                    KBArticleController.Delete(int.Parse(request["kbid"]));
                    break;
                default:
                    // Unknown actions write nothing.
                    return;
            }
            context.Response.Write(ret.GetJson());
            context.Response.End();
        }

        /// <summary>The articles of the categories the user may read.</summary>
        private static List<KBArticle> Readable()
        {
            Dictionary<int, KBCategory> categories = HelpdeskKnowledgebase.UserCategories();
            // Filters the cloned cached articles to those whose category id is among the user's
            // categories.
            return KBArticleController.GetClonedCachedArticles().Values.Where(article => categories.ContainsKey(article.Category.KBCatergoryID)).ToList();
        }

        /// <summary>
        /// Saves the texts of an article ("kb") or a category's name ("kbcategory") in each enabled language ("lang" + the
        /// language's id, the text in "lang" + id + "x"): English, the knowledge base's own language, in its own row, the
        /// others as translations; an empty translation is taken away.
        /// </summary>
        internal static void SaveTranslations(HttpRequest request)
        {
            // int.Parse throws when the form has no numeric "id".
            int id = int.Parse(request.Form["id"]);
            bool category = request.Form["type"] == "kbcategory";
            // The type decides both the table and its key column, and the translations table is
            // that name plus "Lang".
            string table = category ? "htblknowledgebasecategories" : "htblknowledgebase", key = category ? "kbcatid" : "kbid";
            var languages = (Dictionary<int, LanguageModel>)CacheController.GetFromCache(CacheItem.Translations);
            foreach (int language in languages.Where(language => language.Value.Enabled).Select(language => language.Key))
            {
                string name = request.Form["lang" + language];
                // Languages that the form did not post are left as they are.
                if (name == null) continue;
                var values = new[] { DB.NewDBParameter("@id", id), DB.NewDBParameter("@language", language), DB.NewDBParameter("@name", name.Trim()),
                    DB.NewDBParameter("@message", request.Form["lang" + language + "x"] ?? "") };
                // The default language is stored in the main row. A blank name leaves that row
                // unchanged, and categories only update their name because they store no message.
                if (language == TranslationController.GetDefaultLanguage().Id)
                {
                    if (name.Trim() != "")
                        DB.ExecuteNonQuery("UPDATE " + table + " SET name = @name" + (category ? "" : ", message = @message") + " WHERE " + key + " = @id", values);
                    continue;
                }
                // Existing translations are deleted before the insert, so each id and language
                // pair keeps at most one row, and a blank name removes the translation. For
                // example, language 2 with the name "Drucker" deletes the old row for that pair
                // and inserts a new one.
                DB.ExecuteNonQuery("DELETE FROM " + table + "Lang WHERE " + key + " = @id AND [language] = @language", DB.NewDBParameter("@id", id), DB.NewDBParameter("@language", language));
                if (name.Trim() != "")
                    DB.ExecuteNonQuery("INSERT INTO " + table + "Lang (" + key + ", [language], name" + (category ? "" : ", message") + ") VALUES (@id, @language, @name" + (category ? "" : ", @message") + ")", values);
            }
            // Refreshes the category cache once all languages have been written.
            KBCategoryController.Refresh();
        }
    }
}
