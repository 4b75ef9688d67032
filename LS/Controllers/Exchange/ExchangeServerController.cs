using LS.DAL;
using LS.Models.Exchange;

namespace LS.Controllers.Exchange
{
    /// <summary>The scanned Exchange servers.</summary>
    public class ExchangeServerController
    {
        private readonly ExchangeServerRepository _repository;

        public ExchangeServerController(ExchangeServerRepository repository)
        {
            _repository = repository;
        }

        /// <summary>The server that runs on the asset; null where the asset is no scanned Exchange server.</summary>
        public ExchangeServer GetExchangeServer(int assetId)
        {
            return RowMapper.MapFirst<ExchangeServer>(_repository.GetExchangeServer(assetId));
        }
    }
}
