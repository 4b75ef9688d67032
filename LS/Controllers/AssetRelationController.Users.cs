using System;
using System.Collections.Generic;
using LS.DAL;
using LS.Models.Assets;

namespace LS.Controllers
{
    public partial class AssetRelationController
    {
        /// <summary>
        /// The asset relations of a user (directly, through its OU or one of its directory groups); one that hasn't started or
        /// has ended is greyed.
        /// </summary>
        public List<AssetUserRelation> GetAssetUserRelations(string username, string userdomain, string ou, List<int> adObjectIds, string upn)
        {
            List<AssetUserRelation> relations = RowMapper.MapAll<AssetUserRelation>(_repository.GetAssetUserRelations(username, userdomain, ou, adObjectIds, upn));
            foreach (AssetUserRelation relation in relations)
                relation.Greyed = relation.StartDate > DateTime.Now || relation.EndDate < DateTime.Now;
            return WithTypes(relations, (x, t) => x.Type = t, x => x.TypeId);
        }
    }
}
