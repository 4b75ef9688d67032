using System.Collections.Generic;
using LS.Models.Oid;

namespace LS.Models.ViewModels.Oid
{
    /// <summary>The OID scanning targets listed on Scanning/CustomOidScanning/OidTargets.aspx.</summary>
    public class OidTargetsViewModel
    {
        public List<OIDTarget> Targets = new List<OIDTarget>();
    }
}
