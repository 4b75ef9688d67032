using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using LS.Models.Helpdesk;

namespace LS.Controllers.Helpdesk
{
    /// <summary>The helpdesk's keyboard shortcuts (htblshortcuts).</summary>
    public static class HDShortcutController
    {
        public static Dictionary<int, HDShortcut> GetClonedCachedShortcuts()
        {
            return DB.ExecuteDataset("SELECT ShortcutID, Code FROM htblshortcuts ORDER BY ShortcutID").Rows.Cast<DataRow>()
                .Select(row => new HDShortcut { ShortcutID = Convert.ToInt32(row["ShortcutID"]), Code = row["Code"].ToString() })
                .ToDictionary(shortcut => shortcut.ShortcutID);
        }
    }
}
