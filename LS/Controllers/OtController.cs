namespace LS.Controllers
{
    /// <summary>The OT (operational technology) modules and buses of the assets.</summary>
    public class OtController
    {
        private readonly LS.DAL.OtRepository _repository;

        public OtController(LS.DAL.OtRepository repository)
        {
            _repository = repository;
        }
    }
}
