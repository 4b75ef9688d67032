using LS.Enums;

namespace LS.Models.Helpdesk
{
    /// <summary>A ticket priority (htblpriorities).</summary>
    public class Priority
    {
        public int PriorityID { get; set; }
        public string Name { get; set; }
        public string Color { get; set; }
        public bool IsDefault { get; set; }

        /// <summary>The priority's name; the names are kept in one language.</summary>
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
