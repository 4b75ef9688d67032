namespace LS.BlockManagement
{
    /// <summary>Where an info block is shown (InfoBlock.aspx's type): the scanning pages are 1.</summary>
    public enum InfoBoxTypes
    {
        Scanning = 1
    }
}
