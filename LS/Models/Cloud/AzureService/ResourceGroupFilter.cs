using System.Collections.Generic;

namespace LS.Models.Cloud.AzureService
{
    /// <summary>The Azure resource groups that an Azure scanning target is limited to.</summary>
    public class ResourceGroupFilter
    {
        public List<string> Filters = new List<string>();
    }
}
