namespace PrineMex.Domain.Enums
{
    /// <summary>
    /// The state of an asset (tblAssetCustom.State, named in tblState).
    /// </summary>
    public enum AssetCustomStateEnum
    {
        Active = 1,
        Normal = Active,
        NotActive = 2
    }
}
