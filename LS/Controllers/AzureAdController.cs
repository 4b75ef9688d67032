/*
 * Supplies the shared repository, given at construction, that the user lookups in the other part
 * of this partial class query.
 */
namespace LS.Controllers
{
    /// <summary>The Azure AD objects.</summary>
    public partial class AzureAdController
    {
        private readonly LS.DAL.AzureAdRepository _repository;

        public AzureAdController(LS.DAL.AzureAdRepository repository)
        {
            _repository = repository;
        }
    }
}
