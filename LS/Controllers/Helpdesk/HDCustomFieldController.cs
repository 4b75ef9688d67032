using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using LS.Enums;
using LS.Models.Helpdesk;

namespace LS.Controllers.Helpdesk
{
    /// <summary>The custom ticket fields (htblcustomfields) with their list values (htblcustomfieldvalues).</summary>
    public static class HDCustomFieldController
    {
        public static Dictionary<int, HDCustomField> GetClonedCachedCustomFields()
        {
            Dictionary<int, HDCustomField> fields = DB.ExecuteDataset("SELECT fieldid, name, type FROM htblcustomfields ORDER BY name").Rows.Cast<DataRow>()
                .Select(row => new HDCustomField { FieldID = Convert.ToInt32(row["fieldid"]), Name = row["name"].ToString(), Type = (CustomFieldType)Convert.ToInt32(row["type"]) })
                .ToDictionary(field => field.FieldID);
            foreach (DataRow row in DB.ExecuteDataset("SELECT fieldvalueid, fieldid, name FROM htblcustomfieldvalues ORDER BY name").Rows)
            {
                HDCustomField field;
                if (fields.TryGetValue(Convert.ToInt32(row["fieldid"]), out field))
                    field.Values[Convert.ToInt32(row["fieldvalueid"])] = new CustomFieldValue { FieldValueID = Convert.ToInt32(row["fieldvalueid"]), Name = row["name"].ToString() };
            }
            return fields;
        }

        public static bool ExistsInCache(int fieldId)
        {
            return Convert.ToInt32(DB.ExecuteScalar("SELECT COUNT(*) FROM htblcustomfields WHERE fieldid = @fieldId", DB.NewDBParameter("@fieldId", fieldId))) > 0;
        }
    }
}
