using System.Collections.Generic;
using System.Linq;
using LS.Models;

namespace LS.Controllers
{
    /// <summary>The credentials' mappings (tsysCredentialMappings) by their target, "type|target", as the cache page lists them.</summary>
    public static class CredentialMappingsController
    {
        public static Dictionary<string, CredentialMapping> GetClonedCachedCredentialMappings()
        {
            return CF.CredentialsMappings.All().ToDictionary(mapping => (int)mapping.Type + "|" + mapping.ItemID);
        }
    }
}
