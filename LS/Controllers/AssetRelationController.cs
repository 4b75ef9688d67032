using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using LS.DAL;
using LS.Enums;
using LS.Models.Assets;

namespace LS.Controllers
{
    /// <summary>The relations of an asset with other assets and with users.</summary>
    public partial class AssetRelationController
    {
        private readonly AssetRelationRepository _repository;

        public AssetRelationController(AssetRelationRepository repository)
        {
            _repository = repository;
        }

        /// <summary>The relation types that relations of the kind can take: asset and user relations share tsysAssetRelationTypes.</summary>
        public List<AssetRelationType> GetAssetRelationTypes(RelationType relationType)
        {
            return RowMapper.MapAll<AssetRelationType>(_repository.GetAssetRelationTypes());
        }

        public List<AssetRelation> GetParentRelations(int assetId)
        {
            return WithTypes(RowMapper.MapAll<AssetRelation>(_repository.GetParentRelations(assetId)), (x, t) => x.Type = t, x => x.TypeId);
        }

        public List<AssetRelation> GetChildRelations(int assetId)
        {
            return WithTypes(RowMapper.MapAll<AssetRelation>(_repository.GetChildRelations(assetId)), (x, t) => x.Type = t, x => x.TypeId);
        }

        /// <summary>The asset's user relations of the relation type <paramref name="relationType"/>, every type for -1.
        /// <paramref name="includeEnded"/> false leaves out those that ended; <paramref name="user"/> ("domain\name"), where
        /// given, keeps those of that user.</summary>
        public List<AssetUserRelation> GetAssetUserRelations(int assetId, RelationType relationType, bool includeEnded, string user)
        {
            IEnumerable<AssetUserRelation> relations = RowMapper.MapAll<AssetUserRelation>(_repository.GetAssetUserRelations(assetId, (int)relationType));
            if (!includeEnded) relations = relations.Where(x => x.EndDate == null || x.EndDate > DateTime.Now);
            if (!string.IsNullOrEmpty(user)) relations = relations.Where(x => string.Equals(x.Userdomain + "\\" + x.Username, user, StringComparison.OrdinalIgnoreCase));
            return WithTypes(relations.ToList(), (x, t) => x.Type = t, x => x.TypeId);
        }

        /// <summary>
        /// Every relation of the asset as asset.aspx's summary lists them: its parents (the type's reverse name), its
        /// children and its users; one that hasn't started or has ended is greyed.
        /// </summary>
        public DataTable GetCombinedRelations(int assetId)
        {
            var table = new DataTable();
            foreach (string column in new[] { "greyed", "startDate", "EndDate", "iconType", "Type", "isuser", "Ou", "AdObjectId", "AdGroupName", "IsLocalUser",
                "udom", "uname", "upn", "displayName", "assetname", "icon", "otherassetid", "Comments" })
                table.Columns.Add(column, column == "startDate" || column == "EndDate" ? typeof(DateTime) : typeof(object));
            Func<DateTime?, DateTime?, int> greyed = (start, end) => (start > DateTime.Now || end < DateTime.Now) ? 1 : 0;

            foreach (AssetRelation relation in GetParentRelations(assetId))
                table.Rows.Add(greyed(relation.StartDate, relation.EndDate), (object)relation.StartDate ?? DBNull.Value, (object)relation.EndDate ?? DBNull.Value,
                    relation.Type.RelationTypeIcon16, relation.Type.ReverseName, 0, null, null, null, 0, null, null, null, null,
                    relation.ParentAssetName, relation.IconParent, relation.ParentAssetId, relation.Comments);
            foreach (AssetRelation relation in GetChildRelations(assetId))
                table.Rows.Add(greyed(relation.StartDate, relation.EndDate), (object)relation.StartDate ?? DBNull.Value, (object)relation.EndDate ?? DBNull.Value,
                    relation.Type.RelationTypeIcon16, relation.Type.Name, 0, null, null, null, 0, null, null, null, null,
                    relation.ChildAssetName, relation.IconChild, relation.ChildAssetId, relation.Comments);
            foreach (AssetUserRelation relation in GetAssetUserRelations(assetId, unchecked((RelationType)(-1)), true, ""))
                table.Rows.Add(greyed(relation.StartDate, relation.EndDate), (object)relation.StartDate ?? DBNull.Value, (object)relation.EndDate ?? DBNull.Value,
                    relation.Type.RelationTypeIcon16, relation.Type.Name, 1, relation.Ou, relation.AdObjectId, relation.AdGroupName, relation.IsLocalUser ? 1 : 0,
                    relation.Userdomain, relation.Username, (object)relation.Upn ?? DBNull.Value, (object)relation.AzureAdDisplayName ?? DBNull.Value,
                    relation.User, null, null, relation.Comments);
            return table;
        }

        /// <summary>True where the asset stands in a location (a parent of asset type 66).</summary>
        public bool HasLocation(int assetId)
        {
            return _repository.GetLocationRelations(assetId).Rows.Count > 0;
        }

        /// <summary>Gives each relation its type (an unknown type id gets an empty type).</summary>
        private List<T> WithTypes<T>(List<T> relations, Action<T, AssetRelationType> set, Func<T, int> typeId)
        {
            Dictionary<int, AssetRelationType> types = GetAssetRelationTypes(RelationType.Undefined).ToDictionary(x => x.RelationTypeId);
            foreach (T relation in relations)
                set(relation, types.TryGetValue(typeId(relation), out AssetRelationType type) ? type : new AssetRelationType { Name = "", ReverseName = "", RelationTypeIcon16 = "" });
            return relations;
        }
    }
}
