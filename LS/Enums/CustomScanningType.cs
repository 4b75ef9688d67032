namespace LS.Enums
{
    /// <summary>The tabs of the custom scanning page (Scanning/CustomScanning/?type=).</summary>
    public enum CustomScanningType
    {
        Windows,
        Linux
    }
}
