/*
 * Holds the Hyper-V log repository handed to its constructor in a readonly field.
 */
namespace LS.Controllers.HyperV
{
    /// <summary>The Hyper-V logs of the assets.</summary>
    public class HyperVLogController
    {
        private readonly LS.DAL.HyperV.HyperVLogRepository _repository;

        public HyperVLogController(LS.DAL.HyperV.HyperVLogRepository repository)
        {
            _repository = repository;
        }
    }
}
