/*
 * Reads the language list from the database into a map keyed by language id, and finds the default
 * language by reading its id and then loading the whole list again to look it up.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using LS.Models;

namespace LS.Controllers
{
    /// <summary>The languages of the web console (tsysLanguages): which are enabled, and the default one.</summary>
    public static class TranslationController
    {
        public static Dictionary<int, LanguageModel> GetAllLanguages()
        {
            // Ids come from a unique key of the map, so a repeated LanguageId would make
            // ToDictionary throw.
            return DB.ExecuteDataset("SELECT LanguageId, Name, Enabled, Code FROM tsysLanguages ORDER BY LanguageId").Rows.Cast<DataRow>()
                .ToDictionary(row => Convert.ToInt32(row["LanguageId"]), row => new LanguageModel
                {
                    Id = Convert.ToInt32(row["LanguageId"]),
                    Name = row["Name"].ToString(),
                    Enabled = Convert.ToBoolean(row["Enabled"]),
                    Code = row["Code"].ToString()
                });
        }

        public static LanguageModel GetDefaultLanguage()
        {
            // Should the query yield null, Convert.ToInt32 gives 0, and the lookup below then
            // needs a language with id 0.
            int id = Convert.ToInt32(DB.ExecuteScalar("SELECT LanguageId FROM tsysLanguages WHERE IsDefault = 1"));
            return GetAllLanguages()[id];
        }
    }
}
