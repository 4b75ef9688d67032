using System.Collections.Generic;
using LS.DAL;
using LS.Models.Cloud;

namespace LS.Controllers
{
    public partial class CloudConfigurationController
    {
        private readonly CloudConfigurationRepository repository;

        public CloudConfigurationController(CloudConfigurationRepository repository)
        {
            this.repository = repository;
        }

        public List<CloudConfiguration> GetConfigurations()
        {
            return repository.GetConfigurations();
        }

        /// <summary>The links with the cloud site of that name; all of them where the name is empty.</summary>
        public List<CloudConfiguration> GetConfigurations(string clientName)
        {
            return repository.GetConfigurations().FindAll(c => string.IsNullOrEmpty(clientName) || c.ClientName == clientName);
        }

        /// <summary>True where the installation is linked with a cloud site.</summary>
        public bool GetHasCloudConfiguration()
        {
            return repository.GetConfigurations().Count > 0;
        }

        /// <summary>The name of the linked cloud site, null where there is none.</summary>
        public string GetCloudSiteName()
        {
            List<CloudConfiguration> configurations = repository.GetConfigurations();
            return configurations.Count > 0 ? configurations[0].ClientName : null;
        }

        public bool GetHasOtInstall()
        {
            return repository.GetHasOtInstall();
        }
    }
}
