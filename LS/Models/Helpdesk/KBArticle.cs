using System;
using System.Collections.Generic;
using LS.Enums;

namespace LS.Models.Helpdesk
{
    /// <summary>A knowledge base article (htblknowledgebase): English title and text, the other languages beside them.</summary>
    public class KBArticle
    {
        public int KBArticleID { get; set; }
        public KBCategory Category { get; set; }
        public string Name { get; set; }
        public string Message { get; set; }
        public int CreatedBy { get; set; }
        public DateTime Added { get; set; }
        public int AlteredBy { get; set; }
        public DateTime Altered { get; set; }

        /// <summary>Title and text in the languages other than English (htblknowledgebaseLang).</summary>
        public Dictionary<Language, string> NameTranslations { get; set; } = new Dictionary<Language, string>();
        public Dictionary<Language, string> MessageTranslations { get; set; } = new Dictionary<Language, string>();

        /// <summary>Where the article matched a search: the name and a part of the text with the found words marked, else empty.</summary>
        public string HighlightName { get; set; } = "";
        public string Highlight { get; set; } = "";

        /// <summary>The title in the language (the user's where none is given); the English one where it has no translation.</summary>
        public string GetNameTranslation(Language? language = null)
        {
            return Translation(NameTranslations, language, Name);
        }

        public string GetMessageTranslation(Language? language = null)
        {
            return Translation(MessageTranslations, language, Message);
        }

        public KBArticle Clone()
        {
            var clone = (KBArticle)MemberwiseClone();
            clone.NameTranslations = new Dictionary<Language, string>(NameTranslations);
            clone.MessageTranslations = new Dictionary<Language, string>(MessageTranslations);
            return clone;
        }

        internal static string Translation(Dictionary<Language, string> translations, Language? language, string english)
        {
            string text;
            return translations.TryGetValue(language ?? User.Current().Lang, out text) && text != "" ? text : english;
        }

        public override string ToString()
        {
            return ModelText.Of(this);
        }
    }
}
