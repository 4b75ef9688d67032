namespace LS.Models.Assets
{
    /// <summary>A relation type (tsysAssetRelationTypes): its name read from the parent, its reverse name from the child.</summary>
    public class AssetRelationType
    {
        public int RelationTypeId;
        public string Name;
        public string ReverseName;
        public string RelationTypeIcon10;
        public string RelationTypeIcon16;
    }
}
