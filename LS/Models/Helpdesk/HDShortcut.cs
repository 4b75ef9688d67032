namespace LS.Models.Helpdesk
{
    /// <summary>A helpdesk keyboard shortcut: the key code and the action it starts.</summary>
    public class HDShortcut
    {
        public int ShortcutID;
        public string Code;

        public override string ToString()
        {
            return ModelText.Of(this);
        }
    }
}
