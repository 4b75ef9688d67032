using LS.Models.Cloud;

namespace LS.Controllers
{
    public partial class CloudConfigurationController
    {
        /// <summary>The link with the cloud site of that name (any where the name is empty), null where the installation is not linked.</summary>
        public CloudConfiguration GetConfiguration(string clientName, bool useCache = true)
        {
            return repository.GetConfiguration(clientName, useCache);
        }
    }
}
