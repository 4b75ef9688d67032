using LS.DAL;
using LS.Models.ChromeOs;

namespace LS.Controllers.ChromeOs
{
    /// <summary>The Chrome OS devices of the assets.</summary>
    public class ChromeOsController
    {
        private readonly ChromeOsRepository _repository;

        public ChromeOsController(ChromeOsRepository repository)
        {
            _repository = repository;
        }

        public ChromeOsEntity GetChromeOsByAssetId(int assetId)
        {
            return RowMapper.MapFirst<ChromeOsEntity>(_repository.GetChromeOsByAssetId(assetId));
        }

        public ChromeOsRecentUser GetChromeOsLastUser(int chromeOsId)
        {
            return RowMapper.MapFirst<ChromeOsRecentUser>(_repository.GetChromeOsLastUser(chromeOsId));
        }
    }
}
