/*
 * Passes asset group lookups through to the repository given at construction.
 */
using System.Collections.Generic;
using System.Linq;
using LS.DAL;
using LS.Models.Assets;

namespace LS.Controllers
{
    public class AssetGroupController
    {
        private readonly AssetGroupRepository repository;

        public AssetGroupController(AssetGroupRepository repository)
        {
            this.repository = repository;
        }

        public List<AssetGroup> GetAssetGroups()
        {
            return repository.GetAssetGroups();
        }

        public AssetGroup GetAssetGroup(int assetGroupId)
        {
            // Uses the repository's id overload and takes its first result; when no group matches,
            // the result is the type's default value.
            return repository.GetAssetGroups(assetGroupId).FirstOrDefault();
        }
    }
}
