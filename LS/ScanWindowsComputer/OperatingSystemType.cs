namespace LS.ScanWindowsComputer
{
    /// <summary>
    /// The kind of system an asset's inventory came from, by its asset type: a Windows computer's hardware inventory is -1.
    /// </summary>
    public enum OperatingSystemType
    {
        HardwareInventory = -1
    }
}
