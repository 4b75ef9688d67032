using LS.Enums;

namespace LS.Models.Helpdesk
{
    /// <summary>Where a ticket came from (htblsource): the web site, e-mail, the phone...</summary>
    public class HDSource
    {
        public int SourceID { get; set; }
        public string Name { get; set; }
        public string Icon { get; set; }
        public string Description { get; set; }

        /// <summary>The source's name; the names are kept in one language.</summary>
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
