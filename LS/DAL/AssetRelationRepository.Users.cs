/*
 * Lists the asset relations that concern one user and joins each relation to its asset's name and
 * type icon.
 */
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace LS.DAL
{
    public partial class AssetRelationRepository
    {
        /// <summary>
        /// The asset relations of a user: those with the user itself (domain and name, or its UPN), with its OU and with the
        /// directory groups it is a member of; each with its asset.
        /// </summary>
        public DataTable GetAssetUserRelations(string username, string userdomain, string ou, List<int> adObjectIds, string upn)
        {
            // Null inputs become empty strings, so a missing UPN or OU fails the "@upn <> ''" and
            // "@ou <> ''" guards and never matches relations that store an empty UPN or OU.
            var parameters = new List<IDbDataParameter>
            {
                DB.NewDBParameter("@username", username ?? ""), DB.NewDBParameter("@userdomain", userdomain ?? ""),
                DB.NewDBParameter("@upn", upn ?? ""), DB.NewDBParameter("@ou", ou ?? "")
            };
            // Each group id gets its own numbered parameter; for example, ids 12 and 40 become
            // @group0 and @group1, and only these names go into the IN list, never the ids
            // themselves.
            var groups = (adObjectIds ?? new List<int>()).Select((id, i) => { parameters.Add(DB.NewDBParameter("@group" + i, id)); return "@group" + i; }).ToList();
            // With no group ids, the IN clause is left out entirely, because "IN ()" is not valid
            // SQL; a relation that matches several conditions still appears only once.
            return DB.ExecuteDataset(@"SELECT tblAssetUserRelations.RelationID AS RelationId, tblAssetUserRelations.AssetID AS AssetId, tblAssets.AssetName,
    tsysAssetTypes.AssetTypeIcon16, tblAssetUserRelations.Username, tblAssetUserRelations.Userdomain, tblAssetUserRelations.Upn,
    tblAssetUserRelations.AdObjectID AS AdObjectId, tblADGroups.Name AS AdGroupName, tblAssetUserRelations.OU AS Ou, tblAssetUserRelations.IsLocalUser,
    tblAssetUserRelations.Comments, tblAssetUserRelations.StartDate, tblAssetUserRelations.EndDate, tblAssetUserRelations.Type AS TypeId
FROM tblAssetUserRelations
    INNER JOIN tblAssets ON tblAssets.AssetID = tblAssetUserRelations.AssetID
    INNER JOIN tsysAssetTypes ON tsysAssetTypes.AssetType = tblAssets.Assettype
    LEFT OUTER JOIN tblADGroups ON tblADGroups.ADObjectID = tblAssetUserRelations.AdObjectID
WHERE (tblAssetUserRelations.Username = @username AND tblAssetUserRelations.Userdomain = @userdomain)
    OR (@upn <> '' AND tblAssetUserRelations.Upn = @upn) OR (@ou <> '' AND tblAssetUserRelations.OU = @ou)" +
                (groups.Count > 0 ? " OR tblAssetUserRelations.AdObjectID IN (" + string.Join(", ", groups) + ")" : "") + @"
ORDER BY tblAssetUserRelations.StartDate DESC", parameters.ToArray());
        }
    }
}
