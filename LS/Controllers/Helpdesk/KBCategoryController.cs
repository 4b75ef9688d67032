using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using LS.Enums;
using LS.Models.Helpdesk;

namespace LS.Controllers.Helpdesk
{
    /// <summary>
    /// The knowledge base categories, read from the database when first asked for and kept for the application's
    /// life; the cache item <see cref="CacheItem.KBCategories"/> is the lock around them.
    /// </summary>
    public static class KBCategoryController
    {
        private static Dictionary<int, KBCategory> categories;

        /// <summary>The categories by id in the knowledge base's own order, then by name, each a copy of the cached one.</summary>
        public static Dictionary<int, KBCategory> GetClonedCachedKbCategories()
        {
            lock (CacheController.GetFromCache(CacheItem.KBCategories))
            {
                if (categories == null) categories = Load();
                return categories.Values.ToDictionary(category => category.KBCatergoryID, category => category.Clone());
            }
        }

        /// <summary>The category of the id; null where there is none.</summary>
        public static KBCategory GetCachedKbCategory(int kbcatid)
        {
            KBCategory category;
            GetClonedCachedKbCategories().TryGetValue(kbcatid, out category);
            return category;
        }

        /// <summary>Reads the categories anew when next asked for, after one was saved or an article moved.</summary>
        internal static void Refresh()
        {
            lock (CacheController.GetFromCache(CacheItem.KBCategories)) categories = null;
            KBArticleController.Refresh();
        }

        /// <summary>
        /// The categories the user may read (Session["kbcategories"]), each with whether he may add articles to it: all of them
        /// for one who configures the knowledge base, else those open to every user, to read.
        /// </summary>
        public static Dictionary<int, bool> GetUserCategories(User user)
        {
            bool all = user.IsInRole(Permission.KB_OPTIONS);
            return GetClonedCachedKbCategories().Values.Where(category => all || category.UserAccess).ToDictionary(category => category.KBCatergoryID, category => all);
        }

        private static Dictionary<int, KBCategory> Load()
        {
            var result = new Dictionary<int, KBCategory>();
            foreach (DataRow row in DB.ExecuteDataset(@"SELECT kbcatid, name, useraccess, color, (SELECT COUNT(*) FROM htblknowledgebase
                WHERE htblknowledgebase.kbcatid = htblknowledgebasecategories.kbcatid) AS articles FROM htblknowledgebasecategories ORDER BY sortorder, name").Rows)
                result[Convert.ToInt32(row["kbcatid"])] = new KBCategory
                {
                    KBCatergoryID = Convert.ToInt32(row["kbcatid"]),
                    Name = row["name"].ToString(),
                    Color = row["color"].ToString(),
                    UserAccess = Convert.ToBoolean(row["useraccess"]),
                    ArticleCount = Convert.ToInt32(row["articles"])
                };
            foreach (DataRow row in DB.ExecuteDataset("SELECT kbcatid, teamid, editaccess FROM htblknowledgebaseteams").Rows)
                result[Convert.ToInt32(row["kbcatid"])].TeamAccess[Convert.ToInt32(row["teamid"])] = Convert.ToBoolean(row["editaccess"]);
            foreach (DataRow row in DB.ExecuteDataset("SELECT kbcatid, [language], name FROM htblknowledgebasecategoriesLang").Rows)
                result[Convert.ToInt32(row["kbcatid"])].NameTranslations[(Language)Convert.ToInt32(row["language"])] = row["name"].ToString();
            return result;
        }
    }
}
