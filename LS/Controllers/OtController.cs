using LS.DAL;
using LS.Models.Ot;

namespace LS.Controllers
{
    /// <summary>The OT (operational technology) modules and buses of the assets.</summary>
    public class OtController
    {
        private readonly OtRepository _repository;

        public OtController(OtRepository repository)
        {
            _repository = repository;
        }

        /// <summary>The bus the asset's module sits in (DBNull for a module in no bus).</summary>
        public object GetBusConfigIdByAssetId(int assetId)
        {
            return _repository.GetBusConfigIdByAssetId(assetId);
        }

        public OtScannedBy GetScannedBy(int assetId)
        {
            return RowMapper.MapFirst<OtScannedBy>(_repository.GetScannedBy(assetId));
        }
    }
}
