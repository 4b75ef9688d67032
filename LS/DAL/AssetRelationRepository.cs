namespace LS.DAL
{
    /// <summary>The relations between assets (tblAssetRelations).</summary>
    public class AssetRelationRepository
    {
    }
}
