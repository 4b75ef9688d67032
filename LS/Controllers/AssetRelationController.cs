namespace LS.Controllers
{
    /// <summary>The relations between assets.</summary>
    public class AssetRelationController
    {
        private readonly LS.DAL.AssetRelationRepository _repository;

        public AssetRelationController(LS.DAL.AssetRelationRepository repository)
        {
            _repository = repository;
        }
    }
}
