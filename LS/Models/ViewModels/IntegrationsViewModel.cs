using System.Collections.Generic;

namespace LS.Models.ViewModels
{
    /// <summary>The integrations page (configuration, Integrations): its cards and whether a cloud site is linked.</summary>
    public class IntegrationsViewModel
    {
        public bool HasCloudConfiguration;
        public List<Integration> Integrations = new List<Integration>();
    }

    /// <summary>An integration's card: its tag, logo, title, description, the page that tells more, and how usable it is here.</summary>
    public class Integration
    {
        public string Tag = "";
        public string Logo = "";
        public string Title = "";
        public string Description = "";
        public string DetailInformationUrl = "";
        public int UsabilityStatus;
    }
}
