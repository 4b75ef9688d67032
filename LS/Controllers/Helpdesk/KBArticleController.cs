using System;
using System.Collections.Generic;
using System.Data;
using LS.Enums;
using LS.Models.Helpdesk;

namespace LS.Controllers.Helpdesk
{
    /// <summary>The knowledge base articles, read from the database when first asked for and kept for the application's life.</summary>
    public static class KBArticleController
    {
        private static Dictionary<int, KBArticle> articles;

        /// <summary>The article of the id; null where there is none.</summary>
        public static KBArticle GetCachedArticle(int kbid)
        {
            lock (CacheController.GetFromCache(CacheItem.KBCategories))
            {
                if (articles == null) articles = Load();
                KBArticle article;
                articles.TryGetValue(kbid, out article);
                return article;
            }
        }

        private static Dictionary<int, KBArticle> Load()
        {
            Dictionary<int, KBCategory> categories = KBCategoryController.GetClonedCachedKbCategories();
            var result = new Dictionary<int, KBArticle>();
            foreach (DataRow row in DB.ExecuteDataset("SELECT kbid, kbcatid, name, message, createdby, added, alteredby, altered FROM htblknowledgebase").Rows)
                result[Convert.ToInt32(row["kbid"])] = new KBArticle
                {
                    Category = categories[Convert.ToInt32(row["kbcatid"])],
                    Name = row["name"].ToString(),
                    Message = row["message"].ToString(),
                    CreatedBy = Utils.FixDbNull<int>(row["createdby"]),
                    Added = Utils.FixDbNull<DateTime>(row["added"]),
                    AlteredBy = Utils.FixDbNull<int>(row["alteredby"]),
                    Altered = Utils.FixDbNull<DateTime>(row["altered"])
                };
            foreach (DataRow row in DB.ExecuteDataset("SELECT kbid, [language], name, message FROM htblknowledgebaseLang").Rows)
            {
                KBArticle article = result[Convert.ToInt32(row["kbid"])];
                article.NameTranslations[(Language)Convert.ToInt32(row["language"])] = row["name"].ToString();
                article.MessageTranslations[(Language)Convert.ToInt32(row["language"])] = row["message"].ToString();
            }
            return result;
        }
    }
}
