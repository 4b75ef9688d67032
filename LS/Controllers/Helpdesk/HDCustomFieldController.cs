/*
 * Loads every custom ticket field with its list values. The fields are read first and keyed by
 * field id, then each value row is put into its field's Values by value id. Each call makes new
 * objects, which the per-type code in this class then fills with settings and ticket data.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using LS.Enums;
using LS.Models.Helpdesk;

namespace LS.Controllers.Helpdesk
{
    /// <summary>The custom ticket fields (htblcustomfields) with their list values (htblcustomfieldvalues).</summary>
    public static partial class HDCustomFieldController
    {
        public static Dictionary<int, HDCustomField> GetClonedCachedCustomFields()
        {
            Dictionary<int, HDCustomField> fields = DB.ExecuteDataset("SELECT fieldid, name, type, labeltext FROM htblcustomfields ORDER BY name").Rows.Cast<DataRow>()
                .Select(row => new HDCustomField { HDCustomFieldID = Convert.ToInt32(row["fieldid"]), Name = row["name"].ToString(), Type = (CustomFieldType)Convert.ToInt32(row["type"]), LabelText = row["labeltext"].ToString() })
                .ToDictionary(field => field.HDCustomFieldID);
            // Values are read in name order; a value whose fieldid matches no loaded field is
            // skipped.
            foreach (DataRow row in DB.ExecuteDataset("SELECT fieldvalueid, fieldid, value, color1, color2 FROM htblcustomfieldvalues ORDER BY value").Rows)
            {
                HDCustomField field;
                // The indexer is used, so a repeated fieldvalueid replaces the earlier value
                // instead of throwing.
                if (fields.TryGetValue(Convert.ToInt32(row["fieldid"]), out field))
                    field.Values[Convert.ToInt32(row["fieldvalueid"])] = new CustomFieldValue { CustomFieldValueID = Convert.ToInt32(row["fieldvalueid"]), Name = row["value"].ToString(), Color1 = row["color1"].ToString(), Color2 = row["color2"].ToString() };
            }
            return fields;
        }

        public static bool ExistsInCache(int fieldId)
        {
            // Asks the database each time, returning true when one or more htblcustomfields rows
            // have the id.
            return Convert.ToInt32(DB.ExecuteScalar("SELECT COUNT(*) FROM htblcustomfields WHERE fieldid = @fieldId", DB.NewDBParameter("@fieldId", fieldId))) > 0;
        }
    }
}
