/*
 * Maps an asset's scan error rows to AssetError objects and derives each error's message from its
 * configuration name.
 */
using System.Collections.Generic;
using LS.DAL;
using LS.Models.Assets;

namespace LS.Controllers
{
    /// <summary>The scan errors of the assets.</summary>
    public class AssetErrorController
    {
        private readonly AssetErrorRepository _repository;

        public AssetErrorController(AssetErrorRepository repository)
        {
            _repository = repository;
        }

        public List<AssetError> GetAll(int assetId)
        {
            List<AssetError> errors = RowMapper.MapAll<AssetError>(_repository.GetAll(assetId));
            // ErrorMsg is replaced on every error by what Strings.CamelCaseSplit makes of CfgName,
            // whatever the row held.
            foreach (AssetError error in errors) error.ErrorMsg = Strings.CamelCaseSplit(error.CfgName);
            return errors;
        }
    }
}
