/*
 * Lists an asset's indirect scans by mapping the repository's rows for that asset id into
 * IndirectScan objects with RowMapper.MapAll.
 */
using System.Collections.Generic;
using LS.DAL;
using LS.Models;

namespace LS.Controllers
{
    /// <summary>The indirect scans of the assets.</summary>
    public class IndirectScanController
    {
        private readonly IndirectScanRepository _repository;

        public IndirectScanController(IndirectScanRepository repository)
        {
            _repository = repository;
        }

        public List<IndirectScan> GetAll(int assetId)
        {
            return RowMapper.MapAll<IndirectScan>(_repository.GetAll(assetId));
        }
    }
}
