namespace PrineMex.IBL.DuplicateMerging
{
    /// <summary>
    /// What the duplicate check found for a scanned device before it is saved.
    /// </summary>
    public enum DuplicateCheckResult
    {
        NoDuplicate,
        AssetUniqueChanged,
        OtAssetMatched,
        DeleteScanAssetTypeChanged,
        DeleteScanForAssetTypesInExcludeList,
        InsertErrorFound
    }
}
