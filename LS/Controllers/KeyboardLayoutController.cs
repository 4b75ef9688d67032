/*
 * Lists an asset's keyboard layouts by joining the keyboards' Layout value to the layout table's
 * Identifier. The SELECT text and row reader are shared with the single-identifier lookup.
 */
using System.Collections.Generic;
using System.Data;
using System.Linq;
using LS.Models;

namespace LS.Controllers
{
    /// <summary>The keyboard layouts of the assets' keyboards (tblKeyboard.Layout), named through tsysKeyboardLayouts.</summary>
    public partial class KeyboardLayoutController
    {
        /// <summary>
        /// DISTINCT keeps one row per layout even when an asset has several keyboards with the same
        /// layout; callers append their own JOIN and WHERE clauses to this text.
        /// </summary>
        private const string LayoutSql = "SELECT DISTINCT tsysKeyboardLayouts.Identifier, tsysKeyboardLayouts.DisplayName, tsysKeyboardLayouts.Variant, tsysKeyboardLayouts.FileName FROM tsysKeyboardLayouts";

        public List<KeyboardLayout> GetKeyboardLayouts(int assetId)
        {
            return Read(DB.ExecuteDataset(LayoutSql + " INNER JOIN tblKeyboard ON tblKeyboard.Layout = tsysKeyboardLayouts.Identifier WHERE tblKeyboard.AssetID = @assetId",
                DB.NewDBParameter("@assetId", assetId)));
        }

        private static List<KeyboardLayout> Read(DataTable table)
        {
            return table.Rows.Cast<DataRow>().Select(x => new KeyboardLayout
            {
                Identifier = x["Identifier"].ToString(),
                DisplayName = x["DisplayName"].ToString(),
                Variant = x["Variant"].ToString(),
                FileName = x["FileName"].ToString()
            }).ToList();
        }
    }
}
