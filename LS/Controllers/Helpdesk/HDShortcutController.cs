using System.Collections.Generic;
using System.Data;
using LS.Enums;
using LS.Models.Helpdesk;

namespace LS.Controllers.Helpdesk
{
    /// <summary>The helpdesk keyboard shortcuts (htblshortcuts), kept in the cache (CacheItem.Shortcuts) from the start.</summary>
    public static class HDShortcutController
    {
        public static Dictionary<int, HDShortcut> Load()
        {
            var shortcuts = new Dictionary<int, HDShortcut>();
            foreach (DataRow row in DB.ExecuteDataset("SELECT ShortcutID, Code FROM htblshortcuts ORDER BY ShortcutID").Rows)
                shortcuts[(int)row["ShortcutID"]] = new HDShortcut { ShortcutID = (int)row["ShortcutID"], Code = row["Code"].ToString() };
            return shortcuts;
        }

        /// <summary>A copy of the cached shortcuts (the caller locks the cached ones).</summary>
        public static Dictionary<int, HDShortcut> GetClonedCachedShortcuts()
        {
            var cached = (Dictionary<int, HDShortcut>)CacheController.GetFromCache(CacheItem.Shortcuts);
            var clone = new Dictionary<int, HDShortcut>();
            foreach (KeyValuePair<int, HDShortcut> shortcut in cached)
                clone[shortcut.Key] = new HDShortcut { ShortcutID = shortcut.Value.ShortcutID, Code = shortcut.Value.Code };
            return clone;
        }
    }
}
