using System;
using System.Data;
using System.Linq;
using LS.Enums;

namespace LS.Controllers.Helpdesk
{
    public static partial class HDCustomFieldController
    {
        /// <summary>The kinds a custom ticket field can be (typeid, typename), from <see cref="CustomFieldType"/>.</summary>
        public static DataTable LoadCustomFieldTypes()
        {
            var types = new DataTable();
            types.Columns.Add("typeid", typeof(int));
            types.Columns.Add("typename");
            foreach (CustomFieldType type in Enum.GetValues(typeof(CustomFieldType)).Cast<CustomFieldType>().Distinct())
                types.Rows.Add((int)type, type.ToString());
            return types;
        }
    }
}
