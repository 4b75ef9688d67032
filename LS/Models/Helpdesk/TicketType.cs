using LS.Enums;

namespace LS.Models.Helpdesk
{
    /// <summary>
    /// A ticket type (htbltickettypes) and what its new-ticket form asks of a client: whether he gives the description
    /// (1 required, 2 optional, 3 not asked), may choose the priority and add CC users, and sees the extra ticket options
    /// (1 everyone, 2 agents only, 3 nobody). A client who picks the type is given <see cref="ReplacementID"/> instead
    /// where it is set.
    /// </summary>
    public class TicketType
    {
        public int TicketTypeID { get; set; }
        public string Name { get; set; }
        public string Icon { get; set; }
        public string Color { get; set; }
        public bool Enabled { get; set; }
        public int ReplacementID { get; set; }
        public int Initialdescription { get; set; }
        public bool Initialpriority { get; set; }
        public bool Addccusers { get; set; }
        public int Extraticketoptions { get; set; }

        /// <summary>The name in other languages: none, the names are kept in one language.</summary>
        public System.Collections.Generic.Dictionary<Language, string> NameTranslations { get; set; } = new System.Collections.Generic.Dictionary<Language, string>();

        /// <summary>The type's name; the names are kept in one language.</summary>
        public string GetNameTranslation(Language? language = null)
        {
            return Name;
        }

        public TicketType Clone()
        {
            return (TicketType)MemberwiseClone();
        }

        public override string ToString()
        {
            return ModelText.Of(this);
        }
    }
}
