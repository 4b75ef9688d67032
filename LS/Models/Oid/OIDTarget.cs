using System.Collections.Generic;

namespace LS.Models.Oid
{
    /// <summary>A custom OID scanning target (tsysOIDTargets): what is scanned (an asset, asset group, asset type, IP range or report) and the OIDs read from it.</summary>
    public class OIDTarget
    {
        public int TargetID;
        public int TargetTypeID;
        public string TargetTypeName;
        public string Icon;
        public string Target;
        /// <summary>The name of what Target holds the id of (an asset's, asset type's, group's, range's or report's), as the list shows it.</summary>
        public string TargetName;
        public string Manufacturer;
        public string Model;
        public bool Enabled;
        public bool DeleteOnRescan;
        public string Description;
        public List<OIDKey> OidKeys = new List<OIDKey>();
    }
}
