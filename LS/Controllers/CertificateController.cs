/*
 * Only keeps the repository handed in at construction for the assets' certificate data.
 */
namespace LS.Controllers
{
    /// <summary>The certificates of the assets.</summary>
    public class CertificateController
    {
        private readonly LS.DAL.CertificateRepository _repository;

        public CertificateController(LS.DAL.CertificateRepository repository)
        {
            _repository = repository;
        }
    }
}
