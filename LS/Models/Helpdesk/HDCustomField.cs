using System.Collections.Generic;
using LS.Enums;

namespace LS.Models.Helpdesk
{
    /// <summary>A custom ticket field (htblcustomfields) and, for the list types, the values to choose from.</summary>
    public class HDCustomField
    {
        public int FieldID { get; set; }
        public string Name { get; set; }
        public CustomFieldType Type { get; set; }
        public Dictionary<int, CustomFieldValue> Values { get; set; } = new Dictionary<int, CustomFieldValue>();

        /// <summary>The field's name; the names are kept in one language.</summary>
        public string GetNameTranslation(Language? language = null)
        {
            return Name;
        }

        public HDCustomField Clone()
        {
            var clone = (HDCustomField)MemberwiseClone();
            clone.Values = new Dictionary<int, CustomFieldValue>(Values);
            return clone;
        }
    }
}
