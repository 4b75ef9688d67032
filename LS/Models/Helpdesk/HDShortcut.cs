namespace LS.Models.Helpdesk
{
    /// <summary>A helpdesk keyboard shortcut: the key code and the action it starts.</summary>
    public class HDShortcut
    {
        public int ShortcutID;
        public string Code;

        /// <summary>What the main master's script does on each shortcut (by ShortcutID).</summary>
        private static readonly string[] Effects =
        {
            "", "Go to the dashboard", "Go to the tickets", "Go to the calendar", "Go to the knowledge base", "New ticket", "Show the keyboard shortcuts",
            "Go to the previous tab", "Go to the next tab", "Close the ticket", "Edit the ticket's details", "Go to a ticket number"
        };

        /// <summary>The key: the character of the key code (e.which) for a letter or digit, else the code.</summary>
        public string Key
        {
            get
            {
                int code;
                return int.TryParse(Code, out code) && (code >= 48 && code <= 57 || code >= 65 && code <= 90) ? ((char)code).ToString() : Code;
            }
        }

        public string GetEffectTranslation()
        {
            return Tr.Do(ShortcutID > 0 && ShortcutID < Effects.Length ? Effects[ShortcutID] : "");
        }

        public override string ToString()
        {
            return ModelText.Of(this);
        }
    }
}
