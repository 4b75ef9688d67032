namespace LS.Controllers.Azure
{
    /// <summary>The Azure resources of the assets.</summary>
    public class AzureController
    {
        private readonly LS.DAL.AzureRepository _repository;

        public AzureController(LS.DAL.AzureRepository repository)
        {
            _repository = repository;
        }
    }
}
