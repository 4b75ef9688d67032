using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.UI;
using LS.Controllers;
using LS.Controllers.Helpdesk;
using LS.Enums;
using LS.Models;
using LS.Models.Helpdesk;

namespace LS.CF
{
    /// <summary>
    /// The translation popup of helpdesk items (configuration/HdConfigActions.aspx?action=alteritemlanguages&amp;type=&amp;id=):
    /// opened, it gives each language's values (langdata) under the column names (cols); posted back, it saves the values
    /// that its form sends as lang{language id} and answers the item's new name for its row. A knowledge base category
    /// (type kbcategory) keeps its English name in htblknowledgebasecategories and its other names in
    /// htblknowledgebasecategoriesLang.
    /// </summary>
    public static class HdConfigActions
    {
        public static void Load(object sender, EventArgs e, ref Dictionary<int, string[]> langdata, ref List<string> cols)
        {
            var request = ConfigActions.Request;
            if (request["type"] == "kb")
            {
                // a knowledge base article's title and text (altertextlanguages, the options page's articles): the markup shows
                // them, a save is kept as the knowledge base page keeps it; the row gets the title and "last changed by|||last changed"
                cols = new List<string> { "Title", "Text" };
                if (((Page)sender).IsPostBack) ConfigActions.Answer(() =>
                {
                    WS.KnowledgebasePageActions.SaveTranslations(request);
                    KBArticle article = KBArticleController.GetCachedArticle(int.Parse(request["id"]));
                    Client alterer = ClientController.GetCachedClient(article.AlteredBy);
                    bool altered = article.Added != article.Altered && article.Altered != Utils.FixDbNull<DateTime>(null);
                    return ConfigActions.Row(HttpUtility.HtmlEncode(article.Name), "", altered ? HttpUtility.HtmlEncode(alterer == null ? "" : alterer.Name) + "|||" + article.Altered.ToString(User.Current().DateTimeFormat) : "|||");
                });
                return;
            }
            if (request["type"] != "kbcategory") throw new ArgumentException("No translations for the type " + request["type"]);
            int id = int.Parse(request["id"]);
            if (((Page)sender).IsPostBack)
            {
                ConfigActions.Answer(() => SaveKbCategory(id, request.Form));
                return;
            }
            cols = new List<string> { "Name" };
            langdata = DB.ExecuteDataset("SELECT 1 AS [language], name FROM htblknowledgebasecategories WHERE kbcatid = @id UNION ALL SELECT [language], name FROM htblknowledgebasecategoriesLang WHERE kbcatid = @id",
                DB.NewDBParameter("@id", id)).Rows.Cast<DataRow>().ToDictionary(row => Convert.ToInt32(row["language"]), row => new[] { row["name"].ToString() });
        }

        private static WS.Exclude.JsReturnObject SaveKbCategory(int id, System.Collections.Specialized.NameValueCollection form)
        {
            string name = (form["lang1"] ?? "").Trim();
            if (name == "") return ConfigActions.Failed("The name can't be empty.");
            DB.ExecuteNonQuery("UPDATE htblknowledgebasecategories SET name = @name WHERE kbcatid = @id", DB.NewDBParameter("@name", name), DB.NewDBParameter("@id", id));
            foreach (int language in ((Dictionary<int, LanguageModel>)CacheController.GetFromCache(CacheItem.EnabledLanguages)).Where(x => x.Value.Enabled && x.Key != 1).Select(x => x.Key))
            {
                DB.ExecuteNonQuery("DELETE FROM htblknowledgebasecategoriesLang WHERE kbcatid = @id AND [language] = @language", DB.NewDBParameter("@id", id), DB.NewDBParameter("@language", language));
                string translation = (form["lang" + language] ?? "").Trim();
                if (translation != "")
                    DB.ExecuteNonQuery("INSERT INTO htblknowledgebasecategoriesLang (kbcatid, [language], name) VALUES (@id, @language, @name)",
                        DB.NewDBParameter("@id", id), DB.NewDBParameter("@language", language), DB.NewDBParameter("@name", translation));
            }
            KBCategoryController.Refresh();
            return ConfigActions.Row(HttpUtility.HtmlEncode(name), "");
        }
    }
}
