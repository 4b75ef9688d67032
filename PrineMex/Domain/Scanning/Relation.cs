namespace PrineMex.Domain.Scanning
{
    /// <summary>
    /// A relation a scan found between the scanned asset and another one (tblAssetRelations).
    /// </summary>
    public class Relation
    {
        public enum RelationDirection
        {
            Both,
            ParentAssetIDToChildAssetID,
            ChildAssetIDToParentAssetID
        }

        public RelationDirection Direction { get; set; }
        public int RelatedAssetId { get; set; }
        public int Type { get; set; }
        public string Comment { get; set; }
    }
}
