namespace LS.Controllers.ChromeOs
{
    /// <summary>The Chrome OS devices of the assets.</summary>
    public class ChromeOsController
    {
        private readonly LS.DAL.ChromeOsRepository _repository;

        public ChromeOsController(LS.DAL.ChromeOsRepository repository)
        {
            _repository = repository;
        }
    }
}
