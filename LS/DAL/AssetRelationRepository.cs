/*
 * Reads relations between assets, relations between assets and users, and the list of relation
 * types. The parent and child lookups share one select whose text ends in WHERE, and each method
 * appends its own condition and ordering. Values are always passed as parameters.
 */
using System.Data;

namespace LS.DAL
{
    /// <summary>The relations between assets (tblAssetRelations) and between assets and users (tblAssetUserRelations), and their types.</summary>
    public partial class AssetRelationRepository
    {
        /// <summary>
        /// tblAssets is joined twice, as Parent and Child, so both asset names appear in one row;
        /// the type joins are outer, so a relation whose asset has no type row still appears, with
        /// a null icon.
        /// </summary>
        private const string AssetRelationSql = @"SELECT tblAssetRelations.RelationID AS RelationId, tblAssetRelations.ParentAssetID AS ParentAssetId,
    tblAssetRelations.ChildAssetID AS ChildAssetId, Parent.AssetName AS ParentAssetName, Child.AssetName AS ChildAssetName,
    ParentType.AssetTypeIcon16 AS IconParent, ChildType.AssetTypeIcon16 AS IconChild, tblAssetRelations.Comments,
    tblAssetRelations.StartDate, tblAssetRelations.EndDate, tblAssetRelations.Type AS TypeId
FROM tblAssetRelations
    INNER JOIN tblAssets Parent ON Parent.AssetID = tblAssetRelations.ParentAssetID
    INNER JOIN tblAssets Child ON Child.AssetID = tblAssetRelations.ChildAssetID
    LEFT OUTER JOIN tsysAssetTypes ParentType ON ParentType.AssetType = Parent.Assettype
    LEFT OUTER JOIN tsysAssetTypes ChildType ON ChildType.AssetType = Child.Assettype
WHERE ";

        /// <summary>The relations in which the asset is the child (its parents).</summary>
        public DataTable GetParentRelations(int assetId)
        {
            // The appended text must begin with a condition, because the constant already ends in
            // "WHERE" followed by a space.
            return DB.ExecuteDataset(AssetRelationSql + "tblAssetRelations.ChildAssetID = @assetId ORDER BY Parent.AssetName", DB.NewDBParameter("@assetId", assetId));
        }

        /// <summary>The relations in which the asset is the parent (its children).</summary>
        public DataTable GetChildRelations(int assetId)
        {
            return DB.ExecuteDataset(AssetRelationSql + "tblAssetRelations.ParentAssetID = @assetId ORDER BY Child.AssetName", DB.NewDBParameter("@assetId", assetId));
        }

        /// <summary>The asset's user relations, of one type or of all (<paramref name="typeId"/> -1).</summary>
        public DataTable GetAssetUserRelations(int assetId, int typeId)
        {
            // When no directory user matches the domain and name, the User column falls back to
            // domain, backslash, name; for example, CORP and jdoe give CORP\jdoe. A typeId of -1
            // switches the type filter off.
            return DB.ExecuteDataset(@"SELECT tblAssetUserRelations.RelationID AS RelationId, tblAssetUserRelations.AssetID AS AssetId, tblAssetUserRelations.Username,
    tblAssetUserRelations.Userdomain, COALESCE(tblADusers.Displayname, tblAssetUserRelations.Userdomain + '\' + tblAssetUserRelations.Username) AS [User],
    tblAssetUserRelations.Upn, tblAssetUserRelations.AdObjectID AS AdObjectId, tblADGroups.Name AS AdGroupName, tblAssetUserRelations.OU AS Ou,
    tblAssetUserRelations.IsLocalUser, tblAssetUserRelations.Comments, tblAssetUserRelations.StartDate, tblAssetUserRelations.EndDate,
    tblAssetUserRelations.Type AS TypeId
FROM tblAssetUserRelations
    LEFT OUTER JOIN tblADusers ON tblADusers.Username = tblAssetUserRelations.Username AND tblADusers.Userdomain = tblAssetUserRelations.Userdomain
    LEFT OUTER JOIN tblADGroups ON tblADGroups.ADObjectID = tblAssetUserRelations.AdObjectID
WHERE tblAssetUserRelations.AssetID = @assetId AND (@typeId = -1 OR tblAssetUserRelations.Type = @typeId)
ORDER BY tblAssetUserRelations.StartDate DESC", DB.NewDBParameter("@assetId", assetId), DB.NewDBParameter("@typeId", typeId));
        }

        /// <summary>
        /// Returns every relation type, sorted by name, with no filter.
        /// </summary>
        public DataTable GetAssetRelationTypes()
        {
            return DB.ExecuteDataset(@"SELECT RelationTypeID AS RelationTypeId, Name, ReverseName, RelationTypeIcon10, RelationTypeIcon16
FROM tsysAssetRelationTypes ORDER BY Name");
        }

        /// <summary>The asset's relations with the location it stands in (parents of asset type 66).</summary>
        public DataTable GetLocationRelations(int assetId)
        {
            // Returns only relation ids, one row for each matching parent relation, and no asset
            // details.
            return DB.ExecuteDataset(@"SELECT tblAssetRelations.RelationID FROM tblAssetRelations INNER JOIN tblAssets ON tblAssets.AssetID = tblAssetRelations.ParentAssetID
WHERE tblAssetRelations.ChildAssetID = @assetId AND tblAssets.Assettype = 66", DB.NewDBParameter("@assetId", assetId));
        }
    }
}
