namespace LS.Models.Assets.Hardware
{
    /// <summary>A column of a hardware subsection shown under another name (with a tooltip), or an extra row written through a template ("[0]" stands for the value).</summary>
    public class HardwareFieldSettings
    {
        public string Field;
        public string AlternateName;
        public string Tooltip;
        public string ExtraFieldTemplate;
    }
}
