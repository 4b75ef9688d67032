using LS.Enums;

namespace LS.Models.Helpdesk
{
    /// <summary>A team of agents (htblteams).</summary>
    public class Team
    {
        public int TeamID { get; set; }
        public string Name { get; set; }
        public string Color { get; set; }

        /// <summary>The name in other languages: none, the names are kept in one language.</summary>
        public System.Collections.Generic.Dictionary<Language, string> NameTranslations { get; set; } = new System.Collections.Generic.Dictionary<Language, string>();

        /// <summary>The team's name; the names are kept in one language.</summary>
        public string GetNameTranslation(Language? language = null)
        {
            return Name;
        }

        public override string ToString()
        {
            return ModelText.Of(this);
        }
    }
}
