/*
 * Builds the knowledge base views from the cached articles and categories, limited to the
 * categories listed in the user's session. Load picks a view from the query string in this order:
 * a search (srch plus a search stored in the session), one category (catid), or one article (kbid)
 * together with its attachments. With none of these, kbData keeps the value passed in.
 * UserCategories is the permission filter that both Load and KBArticle apply, and Search with Mark
 * produces the matching articles with a highlighted name and snippet.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text.RegularExpressions;
using System.Web;
using LS.Controllers.Helpdesk;
using LS.Models.Helpdesk;

namespace LS.WS
{
    /// <summary>
    /// The knowledge base as its pages show it (Knowledgebase/Default.aspx, KBArticle.aspx): the categories the user may
    /// read (Session["kbcategories"]) and their articles, one article with its attachments, or the articles that match the
    /// user's search (Session["kbsrch"]).
    /// </summary>
    public static class HelpdeskKnowledgebase
    {
        public static void Load(object sender, EventArgs e, ref Dictionary<int, KBArticle> kbData, ref Dictionary<int, KBCategory> kbcategories,
            ref DataTable files, ref DataRow kben, ref int maxkbarticles)
        {
            HttpContext context = HttpContext.Current;
            HttpRequest request = context.Request;
            // The settings row comes from application state that must already hold the hdsetup
            // table. The article limit is read from that row.
            kben = ((DataTable)context.Application["hdsetup"]).Rows[0];
            maxkbarticles = Convert.ToInt32(kben["maxkbarticles"]);
            kbcategories = UserCategories();
            Dictionary<int, KBCategory> readable = kbcategories;
            // Only articles in a readable category are kept, and every view below works on this
            // set. A catid or kbid outside it finds nothing.
            Dictionary<int, KBArticle> articles = KBArticleController.GetClonedCachedArticles()
                .Where(article => readable.ContainsKey(article.Value.Category.KBCatergoryID)).ToDictionary(article => article.Key, article => article.Value);

            // The search view needs both the srch key in the URL and a search text stored in the
            // session; the words themselves come only from the session. The text is URL-decoded
            // first and then HTML-decoded.
            if (request["srch"] != null && context.Session["kbsrch"] != null)
                kbData = Search(articles.Values, HttpUtility.HtmlDecode(HttpUtility.UrlDecode(context.Session["kbsrch"].ToString())));
            else if (request["catid"] != null)
            {
                // A non-numeric catid makes int.Parse throw. An unknown or unreadable category
                // gives an empty dictionary.
                int kbcatid = int.Parse(request["catid"]);
                kbData = articles.Where(article => article.Value.Category.KBCatergoryID == kbcatid).ToDictionary(article => article.Key, article => article.Value);
            }
            else if (request["kbid"] != null)
            {
                int kbid = int.Parse(request["kbid"]);
                // Response.Redirect(string) ends the response, so the lookup on the next line runs
                // only for a readable article.
                if (!articles.ContainsKey(kbid)) context.Response.Redirect(General.PathPrefix() + "Knowledgebase/Default.aspx");
                kbData = new Dictionary<int, KBArticle> { { kbid, articles[kbid] } };
                // an attachment shown in the text itself (an inline image, src="cid:...") isn't listed again
                files = DB.ExecuteDataset(@"SELECT htblfiles.uid, htblknowledgebaseattachments.filename, htblknowledgebaseattachments.contentid, 0 AS dontshow
                    FROM htblknowledgebaseattachments INNER JOIN htblfiles ON htblfiles.fileid = htblknowledgebaseattachments.fileid
                    WHERE htblknowledgebaseattachments.kbid = @kbid ORDER BY htblknowledgebaseattachments.filename", DB.NewDBParameter("@kbid", kbid));
                // The dontshow column is made writable so that the loop below can set it to 1 on
                // inline attachments.
                files.Columns["dontshow"].ReadOnly = false;
                string message = articles[kbid].GetMessageTranslation();
                // An attachment counts as inline when it has a content id and the article's
                // translated text contains "cid:" followed by that id. For example, content id
                // img1 matches src="cid:img1".
                foreach (DataRow file in files.Rows)
                    if (file["contentid"].ToString() != "" && message.Contains("cid:" + file["contentid"])) file["dontshow"] = 1;
            }
        }

        /// <summary>One article (KBArticle.aspx?kbid=), where the user may read its category.</summary>
        public static void KBArticle(object sender, EventArgs e, ref Dictionary<int, KBArticle> kbData)
        {
            int kbid;
            // A missing or non-numeric kbid, an id the cache doesn't return, or an article in a
            // category the user may not read all leave kbData untouched. kbData must already be a
            // dictionary.
            KBArticle article = int.TryParse(HttpContext.Current.Request["kbid"], out kbid) ? KBArticleController.GetCachedArticle(kbid) : null;
            if (article != null && UserCategories().ContainsKey(article.Category.KBCatergoryID)) kbData[kbid] = article;
        }

        /// <summary>The categories the user may read, in the knowledge base's order.</summary>
        internal static Dictionary<int, KBCategory> UserCategories()
        {
            // Without the session entry the user may read no category, so every article is
            // filtered out. Only the keys count, so an entry whose value is false still allows its
            // category.
            var allowed = HttpContext.Current.Session["kbcategories"] as Dictionary<int, bool> ?? new Dictionary<int, bool>();
            return KBCategoryController.GetClonedCachedKbCategories().Where(category => allowed.ContainsKey(category.Key))
                .ToDictionary(category => category.Key, category => category.Value);
        }

        /// <summary>
        /// The articles whose name or text holds every word of the search (case aside), each with its name and the part of
        /// its text around the first match, HTML-encoded with the words marked.
        /// </summary>
        internal static Dictionary<int, KBArticle> Search(IEnumerable<KBArticle> articles, string search)
        {
            // Words are split on spaces only. An empty or null search gives no words and returns
            // no articles rather than all of them.
            string[] words = (search ?? "").Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
            var found = new Dictionary<int, KBArticle>();
            if (words.Length == 0) return found;
            foreach (KBArticle article in articles)
            {
                string name = article.GetNameTranslation();
                // Tags are replaced by spaces before entities are decoded. This keeps words in
                // neighbouring elements apart and means matching runs against the visible text.
                string text = HttpUtility.HtmlDecode(Regex.Replace(article.GetMessageTranslation(), "<[^>]*>", " "));
                // Each word may match in either the name or the text, not necessarily the same
                // one. The space between them keeps a word from matching across the join.
                if (!words.All(word => (name + " " + text).IndexOf(word, StringComparison.OrdinalIgnoreCase) >= 0)) continue;
                // first is the earliest position in the text of any word. It is -1 when every word
                // matched only in the name, and then the snippet is empty.
                int first = words.Select(word => text.IndexOf(word, StringComparison.OrdinalIgnoreCase)).Where(index => index >= 0).DefaultIfEmpty(-1).Min();
                article.HighlightName = Mark(name, words);
                // The snippet starts up to 80 characters before the first match and is at most 200
                // characters long, cut at the end of the text. With a 500-character text: first 30
                // gives start 0 and length 200; first 300 gives start 220 and length 200; first
                // 450 gives start 370 and length 130.
                article.Highlight = first < 0 ? "" : "..." + Mark(text.Substring(Math.Max(0, first - 80), Math.Min(200, text.Length - Math.Max(0, first - 80))), words) + "...";
                // Results are keyed by article id, so an article given twice appears once.
                found[article.KBArticleID] = article;
            }
            return found;
        }

        /// <summary>
        /// Encodes the text and then wraps every case-insensitive occurrence of any word in a
        /// highlight span. Each word is HTML-encoded before it is regex-escaped so that it matches
        /// the encoded text; for example, the word a&amp;b is searched for as a&amp;amp;b.
        /// </summary>
        private static string Mark(string text, string[] words)
        {
            string pattern = "(" + string.Join("|", words.Select(word => Regex.Escape(HttpUtility.HtmlEncode(word)))) + ")";
            return Regex.Replace(HttpUtility.HtmlEncode(text), pattern, "<span class=\"highlight\">$1</span>", RegexOptions.IgnoreCase);
        }
    }
}
