namespace LS.Models
{
    /// <summary>A Windows keyboard layout (tsysKeyboardLayouts) by its identifier (the scanned layout, "00000409").</summary>
    public class KeyboardLayout
    {
        public string Identifier;
        public string DisplayName;
        public string Variant;
        /// <summary>The layout's driver file without its extension ("kbdus").</summary>
        public string FileName;
    }
}
