using LS.Enums;

namespace LS.Models.Helpdesk
{
    /// <summary>A ticket state (htblticketstates); state 1 closes a ticket. A client sees a state that has a replacement as that one.</summary>
    public class State
    {
        public int StateID { get; set; }
        public string Name { get; set; }
        public string Color { get; set; }
        public bool IsDefault { get; set; }
        public int ReplacementID { get; set; }

        /// <summary>The state's name; the names are kept in one language.</summary>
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
