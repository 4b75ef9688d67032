using LS.Controllers;
using LS.DAL;
using LS.Models.ViewModels;

namespace LS.WS
{
    /// <summary>
    /// The integrations page. Its cards are the maker's online catalogue of integrations, which this installation
    /// can't reach: none are listed, only the banner while no cloud site is linked.
    /// </summary>
    public static class Integrations
    {
        public static IntegrationsViewModel Load()
        {
            return new IntegrationsViewModel { HasCloudConfiguration = new CloudConfigurationController(new CloudConfigurationRepository()).GetHasCloudConfiguration() };
        }
    }
}
