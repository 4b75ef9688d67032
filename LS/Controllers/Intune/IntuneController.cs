namespace LS.Controllers.Intune
{
    /// <summary>The Intune devices of the assets.</summary>
    public class IntuneController
    {
        private readonly LS.DAL.IntuneRepository _repository;

        public IntuneController(LS.DAL.IntuneRepository repository)
        {
            _repository = repository;
        }
    }
}
