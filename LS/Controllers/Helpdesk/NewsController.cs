/*
 * Reads every helpdesk news message in one query and returns a new dictionary keyed by news id on
 * each call.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using LS.Models.Helpdesk;

namespace LS.Controllers.Helpdesk
{
    /// <summary>The helpdesk's news messages (htblnews).</summary>
    public static class NewsController
    {
        public static Dictionary<int, News> GetClonedCachedNews()
        {
            // A NULL text becomes an empty string, but type and enabled are converted without a
            // NULL check, so a NULL there throws; a repeated newsid makes ToDictionary throw.
            return DB.ExecuteDataset("SELECT newsid, text, type, enabled FROM htblnews ORDER BY sort, newsid").Rows.Cast<DataRow>()
                .Select(row => new News { NewsID = Convert.ToInt32(row["newsid"]), Text = row["text"] == DBNull.Value ? "" : row["text"].ToString(), Type = Convert.ToInt32(row["type"]), Enabled = Convert.ToBoolean(row["enabled"]) })
                .ToDictionary(news => news.NewsID);
        }
    }
}
