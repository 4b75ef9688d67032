using System;

namespace LS.Models.Assets
{
    /// <summary>A relation between two assets (tblAssetRelations), with the names and type icons of both.</summary>
    public class AssetRelation
    {
        public int RelationId;
        public int ParentAssetId;
        public int ChildAssetId;
        public string ParentAssetName;
        public string ChildAssetName;
        public string IconParent;
        public string IconChild;
        public string Comments;
        public DateTime? StartDate;
        public DateTime? EndDate;
        public int TypeId;
        public AssetRelationType Type;
    }
}
