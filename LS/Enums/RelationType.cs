namespace LS.Enums
{
    /// <summary>The kind of relation whose types are asked for; (RelationType)(-1) asks for every user relation.</summary>
    public enum RelationType
    {
        Undefined = 0,
        AssetAssetAdd = 1,
        AssetUser = 2
    }
}
