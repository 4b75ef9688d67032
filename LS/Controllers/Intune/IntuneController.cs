using LS.DAL;
using LS.Models.Intune;

namespace LS.Controllers.Intune
{
    /// <summary>The Intune devices of the assets.</summary>
    public class IntuneController
    {
        private readonly IntuneRepository _repository;

        public IntuneController(IntuneRepository repository)
        {
            _repository = repository;
        }

        public IntuneDevice GetIntuneDeviceForDeviceId(int id)
        {
            return RowMapper.MapFirst<IntuneDevice>(_repository.GetIntuneDevice(id));
        }
    }
}
