namespace PrineMex.Domain
{
    /// <summary>
    /// How often a scanned item is scanned again.
    /// </summary>
    public class ScannedItemInterval
    {
        public ScanItemMode Mode { get; set; }
    }
}
