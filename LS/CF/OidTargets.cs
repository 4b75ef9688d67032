using LS.Controllers;
using LS.Models.ViewModels.Oid;

namespace LS.CF
{
    /// <summary>Loads the OID scanning targets with their OIDs for the targets list.</summary>
    public static class OidTargets
    {
        public static OidTargetsViewModel Load()
        {
            return new OidTargetsViewModel { Targets = new OIDTargetController().RetrieveAllOidTargetsWithOidKeys(null) };
        }
    }
}
