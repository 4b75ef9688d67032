/*
 * Keeps the knowledge base articles in a static map that is loaded on first use and dropped by
 * Refresh. It locks on the object cached under CacheItem.KBCategories, the same lock
 * KBCategoryController uses. Save and Delete write to the database and then call
 * KBCategoryController.Refresh, which clears the categories and, through Refresh here, the
 * articles, so the next read loads both again. Load runs inside the lock and takes the categories
 * under that same lock, which works because Monitor locks are reentrant on one thread.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Security.Cryptography;
using System.Web;
using LS.Enums;
using LS.Models.Helpdesk;

namespace LS.Controllers.Helpdesk
{
    /// <summary>The knowledge base articles, read from the database when first asked for and kept for the application's life.</summary>
    public static class KBArticleController
    {
        /// <summary>
        /// Null until the first read and after each Refresh; it is touched only while the lock is
        /// held.
        /// </summary>
        private static Dictionary<int, KBArticle> articles;

        /// <summary>The article of the id; null where there is none.</summary>
        public static KBArticle GetCachedArticle(int kbid)
        {
            // Returns the cached object itself, not a copy, so a caller that changes it changes
            // the cache.
            lock (CacheController.GetFromCache(CacheItem.KBCategories))
            {
                if (articles == null) articles = Load();
                KBArticle article;
                articles.TryGetValue(kbid, out article);
                return article;
            }
        }

        /// <summary>Copies of all articles, in the knowledge base's own order.</summary>
        public static Dictionary<int, KBArticle> GetClonedCachedArticles()
        {
            lock (CacheController.GetFromCache(CacheItem.KBCategories))
            {
                if (articles == null) articles = Load();
                // Each article is cloned, so callers can change them without touching the cache.
                return articles.ToDictionary(article => article.Key, article => article.Value.Clone());
            }
        }

        /// <summary>Reads the articles anew when next asked for, after one was saved or deleted.</summary>
        internal static void Refresh()
        {
            lock (CacheController.GetFromCache(CacheItem.KBCategories)) articles = null;
        }

        /// <summary>
        /// Saves an article: a new one where <paramref name="kbid"/> is 0, made by the user, else the one of the id, changed
        /// by him. The files posted under the form's file fields are attached to it, those of <paramref name="filesToDelete"/>
        /// (file ids) taken off. Returns the article's id.
        /// </summary>
        internal static int Save(int kbid, int kbcatid, string name, string message, HttpFileCollection files, string filesToDelete)
        {
            User user = User.Current();
            // Built once for whichever of the insert or the update runs below.
            var values = new[]
            {
                DB.NewDBParameter("@kbid", kbid), DB.NewDBParameter("@kbcatid", kbcatid), DB.NewDBParameter("@name", name),
                DB.NewDBParameter("@message", message ?? ""), DB.NewDBParameter("@userId", user.UserId), DB.NewDBParameter("@now", DateTime.Now)
            };
            if (kbid == 0)
            {
                // A new article goes last because its sortorder is the row count before the
                // insert; five existing articles give it 5.
                DB.ExecuteNonQuery(@"INSERT INTO htblknowledgebase (kbcatid, name, message, createdby, added, sortorder)
                    VALUES (@kbcatid, @name, @message, @userId, @now, (SELECT COUNT(*) FROM htblknowledgebase))", values);
                // The new article's id is taken as the highest kbid.
                kbid = Convert.ToInt32(DB.ExecuteScalar("SELECT MAX(kbid) FROM htblknowledgebase"));
            }
            else
            {
                DB.ExecuteNonQuery(@"UPDATE htblknowledgebase SET kbcatid = @kbcatid, name = @name, message = @message, alteredby = @userId, altered = @now
                    WHERE kbid = @kbid", values);
            }
            // File ids are separated by commas or bars; for example, "3|7," detaches files 3 and
            // 7. Only the attachment rows go, while the htblfiles rows remain, and a part that is
            // not a number makes int.Parse throw.
            foreach (string fileId in (filesToDelete ?? "").Split(new[] { ',', '|' }, StringSplitOptions.RemoveEmptyEntries))
                DB.ExecuteNonQuery("DELETE FROM htblknowledgebaseattachments WHERE kbid = @kbid AND fileid = @fileid",
                    DB.NewDBParameter("@kbid", kbid), DB.NewDBParameter("@fileid", int.Parse(fileId)));
            for (int i = 0; files != null && i < files.Count; i++)
            {
                HttpPostedFile file = files[i];
                // An empty upload, such as a file field left blank, is skipped.
                if (file.ContentLength == 0) continue;
                var data = new byte[file.ContentLength];
                file.InputStream.Read(data, 0, data.Length);
                // A new GUID tags the htblfiles row, so the next statement can find the fileid the
                // database gave it.
                string uid = Guid.NewGuid().ToString();
                string hash;
                // The SHA-256 of the bytes is written as upper-case hex without dashes.
                using (var sha = SHA256.Create()) hash = BitConverter.ToString(sha.ComputeHash(data)).Replace("-", "");
                DB.ExecuteNonQuery("INSERT INTO htblfiles (uid, bithash, data) VALUES (@uid, @hash, @data)",
                    DB.NewDBParameter("@uid", uid), DB.NewDBParameter("@hash", hash), DB.NewDBParameter("@data", data));
                // Links the stored file to the article by looking up its row through the GUID;
                // GetFileName keeps only the file's name, without any client path.
                DB.ExecuteNonQuery(@"INSERT INTO htblknowledgebaseattachments (kbid, fileid, filename)
                    SELECT @kbid, fileid, @filename FROM htblfiles WHERE uid = @uid",
                    DB.NewDBParameter("@kbid", kbid), DB.NewDBParameter("@filename", System.IO.Path.GetFileName(file.FileName)), DB.NewDBParameter("@uid", uid));
            }
            // Clears both the categories and the articles, since an article's category count or
            // placement may have changed.
            KBCategoryController.Refresh();
            return kbid;
        }

        /// <summary>Deletes the article with its texts in other languages and its attachments.</summary>
        internal static void Delete(int kbid)
        {
            // The attachment and translation rows are deleted before the article row; the files
            // themselves stay in htblfiles.
            foreach (string table in new[] { "htblknowledgebaseattachments", "htblknowledgebaseLang", "htblknowledgebase" })
                DB.ExecuteNonQuery("DELETE FROM " + table + " WHERE kbid = @kbid", DB.NewDBParameter("@kbid", kbid));
            KBCategoryController.Refresh();
        }

        private static Dictionary<int, KBArticle> Load()
        {
            // Categories come first, so each article holds a copy of its category. An article
            // whose kbcatid has no category makes the indexer throw KeyNotFoundException.
            Dictionary<int, KBCategory> categories = KBCategoryController.GetClonedCachedKbCategories();
            var result = new Dictionary<int, KBArticle>();
            // The order of sortorder, then kbid, is the order in which articles enter the map.
            foreach (DataRow row in DB.ExecuteDataset("SELECT kbid, kbcatid, name, message, createdby, added, alteredby, altered FROM htblknowledgebase ORDER BY sortorder, kbid").Rows)
                result[Convert.ToInt32(row["kbid"])] = new KBArticle
                {
                    KBArticleID = Convert.ToInt32(row["kbid"]),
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
                // A translation row whose kbid has no article throws KeyNotFoundException, and a
                // repeated language overwrites the earlier text.
                KBArticle article = result[Convert.ToInt32(row["kbid"])];
                article.NameTranslations[(Language)Convert.ToInt32(row["language"])] = row["name"].ToString();
                article.MessageTranslations[(Language)Convert.ToInt32(row["language"])] = row["message"].ToString();
            }
            return result;
        }
    }
}
