/*
 * Dispatches one request of the knowledge base options by its action: form posts add a category or
 * save an article, and the other actions update colour, sort order, user access, name or team
 * permissions, or delete a category or article. Each handled action then refreshes the category
 * cache, stores the current user's categories in the session, writes the JsReturnObject as JSON
 * and ends the response. A GET of a form action, or an unknown action, returns before that shared
 * tail without writing anything. Failed validation sets the object's error flag and message
 * instead of throwing.
 */
using System;
using System.Linq;
using System.Web;
using LS.Controllers.Helpdesk;
using LS.Models.Helpdesk;
using LS.WS.Exclude;
using Newtonsoft.Json.Linq;

namespace LS.CF
{
    /// <summary>
    /// The knowledge base options' actions (Knowledgebase/KnowledgebaseOptions/KnowledgebaseActions.aspx): saving the
    /// category and article forms that the page's markup draws (a POST of addkbcategory, addkbarticle, editkbarticle),
    /// a category's colour, order, user access, name and team permissions, the articles' order, and deleting a category
    /// or article from the option tables. Each answers with a <see cref="JsReturnObject"/>; a GET of a form is left to the
    /// markup.
    /// </summary>
    public static class KnowledgebaseActions
    {
        public static void Load(object sender, EventArgs e)
        {
            HttpContext context = HttpContext.Current;
            HttpRequest request = context.Request;
            var ret = new JsReturnObject();
            switch (request["action"])
            {
                case "addkbcategory":
                    // Returning here skips the cache refresh, the session update and the JSON
                    // answer, and leaves the response unended.
                    if (request.HttpMethod != "POST") return;
                    AddCategory(request, ret);
                    break;
                case "addkbarticle":
                case "editkbarticle":
                    if (request.HttpMethod != "POST") return;
                    SaveArticle(request, ret);
                    break;
                case "changekbcolor":
                    // The id is read from the query string only, while the colour may come from
                    // any request collection.
                    Execute("UPDATE htblknowledgebasecategories SET color = @value WHERE kbcatid = @id", request["color"], int.Parse(request.QueryString["id"]));
                    break;
                case "catsort":
                case "artsort":
                    // The string holds the table, the SET clause and the key column, so the loop
                    // only appends the id comparison: for artsort with ids "7,3" it runs sortorder
                    // = 0 WHERE kbid = 7, then sortorder = 1 WHERE kbid = 3.
                    string table = request["action"] == "catsort" ? "htblknowledgebasecategories SET sortorder = @value WHERE kbcatid" : "htblknowledgebase SET sortorder = @value WHERE kbid";
                    // Empty entries are dropped, so a missing or empty ids value makes no updates;
                    // ToArray parses every entry first, so a non-numeric entry throws before any
                    // row changes.
                    int[] ids = (request["ids"] ?? "").Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries).Select(int.Parse).ToArray();
                    // The position becomes the sort value and the id goes to @id, matching
                    // Execute's parameter order.
                    for (int i = 0; i < ids.Length; i++) Execute("UPDATE " + table + " = @id", i, ids[i]);
                    break;
                case "kbteampermissions":
                    // {"teamid": "11"}: the team sees the category (first digit), may edit its articles (second)
                    int kbcatid = int.Parse(request.Form["id"]);
                    // All of the category's team rows are deleted and rebuilt from the posted
                    // object: {"5":"11","6":"10","7":"00"} inserts team 5 with edit access, team 6
                    // without it and nothing for team 7, which loses access.
                    DB.ExecuteNonQuery("DELETE FROM htblknowledgebaseteams WHERE kbcatid = @id", DB.NewDBParameter("@id", kbcatid));
                    foreach (JProperty team in JObject.Parse(request.Form["teams"]).Properties().Where(team => team.Value.ToString().StartsWith("1")))
                        DB.ExecuteNonQuery("INSERT INTO htblknowledgebaseteams (kbcatid, teamid, editaccess) VALUES (@kbcatid, @teamid, @edit)",
                            DB.NewDBParameter("@kbcatid", kbcatid), DB.NewDBParameter("@teamid", int.Parse(team.Name)), DB.NewDBParameter("@edit", team.Value.ToString() == "11"));
                    break;
                case "editcategories":
                    string name = (request.Form["value"] ?? "").Trim();   // the edited cell; the table shows the answer's first row
                    if (name == "") Fail(ret, Tr.Do("The title can't be empty"));
                    else
                    {
                        Execute("UPDATE htblknowledgebasecategories SET name = @value WHERE kbcatid = @id", name, int.Parse(request.Form["categoryid"]));
                        // Only the new title goes back, HTML-encoded.
                        ret.AddedRows.Add(new object[] { HttpUtility.HtmlEncode(name) });
                    }
                    break;
                case "CHKeditcategories":
                    // The checkbox counts as checked only when useraccess is exactly "1"; any
                    // other value, missing included, stores false.
                    Execute("UPDATE htblknowledgebasecategories SET useraccess = @value WHERE kbcatid = @id", request.Form["useraccess"] == "1", int.Parse(request.Form["categoryid"]));
                    break;
                case "delCat":
                    int category = int.Parse(request.Form["categoryid"]);
                    // Articles of the category are picked from the controller's cached articles
                    // and deleted one by one through the controller before any category row is
                    // removed.
                    foreach (int kbid in KBArticleController.GetClonedCachedArticles().Values.Where(article => article.Category.KBCatergoryID == category).Select(article => article.KBArticleID))
                        KBArticleController.Delete(kbid);
                    // Team and language rows are deleted before the category row itself.
                    foreach (string categoryTable in new[] { "htblknowledgebaseteams", "htblknowledgebasecategoriesLang", "htblknowledgebasecategories" })
                        DB.ExecuteNonQuery("DELETE FROM " + categoryTable + " WHERE kbcatid = @id", DB.NewDBParameter("@id", category));
                    break;
                case "delkbarticle":
                    KBArticleController.Delete(int.Parse(request.Form["kbid"]));
                    break;
                default:
                    return;
            }
            // This runs after every handled action, so the session's category list reflects the
            // change for the current user.
            KBCategoryController.Refresh();
            context.Session["kbcategories"] = KBCategoryController.GetUserCategories(User.Current());
            context.Response.Write(ret.GetJson());
            // Ending the response keeps anything after the JSON from being written.
            context.Response.End();
        }

        /// <summary>A new category of the form's title and colour, at the end of the list; the title is required.</summary>
        private static void AddCategory(HttpRequest request, JsReturnObject ret)
        {
            string title = (request.Form["title"] ?? "").Trim();
            // A missing colour defaults to "#000000".
            string color = request.Form["color"] ?? "#000000";
            if (title == "")
            {
                Fail(ret, Tr.Do("The title can't be empty"));
                return;
            }
            // The sort order is the count of existing categories, which puts the new one last:
            // with four categories ordered 0 to 3 it gets 4.
            DB.ExecuteNonQuery(@"INSERT INTO htblknowledgebasecategories (name, color, useraccess, sortorder)
                VALUES (@name, @color, 0, (SELECT COUNT(*) FROM htblknowledgebasecategories))", DB.NewDBParameter("@name", title), DB.NewDBParameter("@color", color));
            // The new id is read as the highest kbcatid after the insert.
            int id = Convert.ToInt32(DB.ExecuteScalar("SELECT MAX(kbcatid) FROM htblknowledgebasecategories"));
            string encoded = HttpUtility.HtmlAttributeEncode(color);
            // The row fills the table's columns: encoded title, id, a colour input whose
            // background and text both show the colour, an unchecked user-access checkbox and two
            // empty cells.
            ret.AddedRows.Add(new object[]
            {
                HttpUtility.HtmlEncode(title), id,
                "<input style=\"width: 20px; background-color: " + encoded + "; color: " + encoded + ";\" type=\"text\" data-id=\"" + id + "\" class=\"kbcolor\"/>",
                "<input type=\"checkbox\" title=\"useraccess\" name=\"useraccess\"/>", "", ""
            });
        }

        /// <summary>
        /// Saves the article form: a new article in the category of the page (addkbarticle, "catid"), or the article of the
        /// id with its chosen category (editkbarticle). The title is required.
        /// </summary>
        private static void SaveArticle(HttpRequest request, JsReturnObject ret)
        {
            bool edit = request["action"] == "editkbarticle";
            // The edit form names its fields name and category, the add form title and catid.
            string title = (request.Form[edit ? "name" : "title"] ?? "").Trim();
            if (title == "")
            {
                Fail(ret, Tr.Do("The title can't be empty"));
                return;
            }
            // A missing or non-numeric category makes int.Parse throw.
            int kbcatid = int.Parse(edit ? request.Form["category"] : request.Form["catid"]);
            // An add passes 0 instead of an id; the id the controller returns is then used to read
            // the saved article back from the cache.
            int kbid = KBArticleController.Save(edit ? int.Parse(request.QueryString["id"]) : 0, kbcatid, title, request.Form["kbtext"], request.Files, request.Form["filestodelete"]);
            KBArticle article = KBArticleController.GetCachedArticle(kbid);
            // Either client may be absent from the cache, which leaves its name cell empty.
            Client creator = ClientController.GetCachedClient(article.CreatedBy), alterer = ClientController.GetCachedClient(article.AlteredBy);
            string format = User.Current().DateTimeFormat;
            // An edit answers with title, category, last alterer and alteration time; an add with
            // title, new id, creator, creation time and five empty cells, both times in the
            // current user's format.
            ret.AddedRows.Add(edit
                ? new object[] { HttpUtility.HtmlEncode(title), kbcatid, alterer == null ? "" : HttpUtility.HtmlEncode(alterer.Name), article.Altered.ToString(format) }
                : new object[] { HttpUtility.HtmlEncode(title), kbid, creator == null ? "" : HttpUtility.HtmlEncode(creator.Name), article.Added.ToString(format), "", "", "", "", "" });
        }

        private static void Execute(string sql, object value, int id)
        {
            DB.ExecuteNonQuery(sql, DB.NewDBParameter("@value", value), DB.NewDBParameter("@id", id));
        }

        /// <summary>
        /// Marks the answer as failed with the message; Load still writes it as JSON.
        /// </summary>
        private static void Fail(JsReturnObject ret, string message)
        {
            ret.Error = true;
            ret.Emsg = message;
        }
    }
}
