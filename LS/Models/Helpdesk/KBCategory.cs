using System.Collections.Generic;
using LS.Enums;

namespace LS.Models.Helpdesk
{
    /// <summary>A category of knowledge base articles (htblknowledgebasecategories).</summary>
    public class KBCategory
    {
        public int KBCatergoryID { get; set; }
        public string Name { get; set; }

        /// <summary>Every user may read the category's articles, not only the agents of its teams.</summary>
        public string Color { get; set; }
        public bool UserAccess { get; set; }
        public int ArticleCount { get; set; }
        /// <summary>The teams whose agents see the category, each with whether they may edit its articles.</summary>
        public Dictionary<int, bool> TeamAccess { get; set; } = new Dictionary<int, bool>();

        /// <summary>The name in the languages other than English (htblknowledgebasecategoriesLang).</summary>
        public Dictionary<Language, string> NameTranslations { get; set; } = new Dictionary<Language, string>();

        /// <summary>The name in the language (the user's where none is given); the English name where it has no translation.</summary>
        public string GetNameTranslation(Language? language = null)
        {
            return KBArticle.Translation(NameTranslations, language, Name);
        }

        public KBCategory Clone()
        {
            var clone = (KBCategory)MemberwiseClone();
            clone.NameTranslations = new Dictionary<Language, string>(NameTranslations);
            clone.TeamAccess = new Dictionary<int, bool>(TeamAccess);
            return clone;
        }

        public override string ToString()
        {
            return ModelText.Of(this);
        }
    }
}
