namespace PrineMex.Domain.Enums
{
    /// <summary>
    /// The state that an asset's custom fields (AssetCustom) hold, as tblState names it.
    /// </summary>
    public enum AssetCustomState
    {
        Active = 1,
        InActive = 2
    }
}
