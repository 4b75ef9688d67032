using System.Collections.Generic;
using Newtonsoft.Json;

namespace LS.Models.Azure
{
    /// <summary>An Azure resource group stored as an asset (tblAzureResourceGroup); its tags are kept as a JSON object.</summary>
    public partial class ResourceGroup
    {
        public int Id;
        public int AssetId;
        public string Name;
        public string SubscriptionId;
        public string Region;
        public string Tags;

        public Dictionary<string, object> TagsCollection => string.IsNullOrEmpty(Tags)
            ? new Dictionary<string, object>() : JsonConvert.DeserializeObject<Dictionary<string, object>>(Tags);
    }
}
