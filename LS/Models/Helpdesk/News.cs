using LS.Enums;

namespace LS.Models.Helpdesk
{
    /// <summary>A news message (htblnews) that the helpdesk's start page shows while it is enabled; its type picks its icon.</summary>
    public class News
    {
        public int NewsID { get; set; }
        public string Text { get; set; }
        public int Type { get; set; }
        public bool Enabled { get; set; }

        /// <summary>The message; the texts are kept in one language.</summary>
        public string GetTextTranslation(Language? language = null)
        {
            return Text;
        }

        public override string ToString()
        {
            return ModelText.Of(this);
        }
    }
}
