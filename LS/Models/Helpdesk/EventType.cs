using LS.Enums;

namespace LS.Models.Helpdesk
{
    /// <summary>A type of calendar event (htbleventtypes), shown in its colour.</summary>
    public class EventType
    {
        public int EventTypeID { get; set; }
        public string Name { get; set; }
        public string Color { get; set; }
        public bool IsDefault { get; set; }

        /// <summary>The type's name; the names are kept in one language.</summary>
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
