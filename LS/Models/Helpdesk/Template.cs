using System.Collections.Generic;
using LS.Enums;

namespace LS.Models.Helpdesk
{
    /// <summary>A ticket template (htbltemplates): a text an agent puts into a note, in a category.</summary>
    public class Template
    {
        public int TemplateID { get; set; }
        public string Name { get; set; }
        public string Text { get; set; }
        public TemplateCategory Category { get; set; }

        /// <summary>The name in other languages: none, the names are kept in one language.</summary>
        public Dictionary<Language, string> NameTranslations { get; set; } = new Dictionary<Language, string>();

        public string GetNameTranslation(Language? language = null)
        {
            return Name;
        }
    }
}
