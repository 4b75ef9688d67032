using System.Collections.Generic;
using System.Linq;
using LS.Enums;

namespace LS.Models.Helpdesk
{
    /// <summary>
    /// A custom ticket field (htblcustomfields) and, for the list types, the values to choose from. On a ticket type
    /// (htbltickettypecustomfield, <see cref="TypeCustomFieldID"/>) it has its place, whether it must be filled in,
    /// and is <see cref="Linked"/> where it shows only under a value of another field of the type; <see cref="Data"/>
    /// is a ticket's value.
    /// </summary>
    public class HDCustomField
    {
        public int HDCustomFieldID { get; set; }
        public string Name { get; set; }
        public CustomFieldType Type { get; set; }
        public string LabelText { get; set; } = "";
        public Dictionary<int, CustomFieldValue> Values { get; set; } = new Dictionary<int, CustomFieldValue>();
        public int TypeCustomFieldID { get; set; }
        public int OrderIndex { get; set; }
        public bool Required { get; set; }
        public bool RequiredOnClosing { get; set; }
        public bool AgentsOnly { get; set; }
        public bool Linked { get; set; }
        public string Data { get; set; } = "";

        /// <summary>The name and label in other languages: none, the names are kept in one language.</summary>
        public Dictionary<Language, string> NameTranslations { get; set; } = new Dictionary<Language, string>();
        public Dictionary<Language, string> LabelTextTranslations { get; set; } = new Dictionary<Language, string>();

        /// <summary>The field's name; the names are kept in one language.</summary>
        public string GetNameTranslation(Language? language = null)
        {
            return Name;
        }

        public HDCustomField Clone()
        {
            var clone = (HDCustomField)MemberwiseClone();
            clone.Values = Values.ToDictionary(value => value.Key, value => value.Value.Clone());
            return clone;
        }

        public override string ToString()
        {
            return ModelText.Of(this);
        }
    }
}
