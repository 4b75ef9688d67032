using System.Collections.Generic;
using LS.Models.Oid;
using LS.Models.WidgetBuilder;

namespace LS.Models.ViewModels
{
    /// <summary>What the custom OID scanning actions (CustomOidScanningActions.aspx) load for their forms.</summary>
    public class CustomOidScanningActionsViewModel
    {
        public License License;
        /// <summary>The edited target; null in the add form.</summary>
        public OIDTarget Target;
        public List<OIDTargetType> Types = new List<OIDTargetType>();
        public List<string> Manufacturers = new List<string>();
        public List<string> Models = new List<string>();
        /// <summary>OIDs handed to the add form, such as the MIB tree's "add to new target".</summary>
        public List<OidObject> OidObjects = new List<OidObject>();
        public List<OIDTarget> ImportExportTargets;
        public string ImportOidError;
        public List<DisplayPrintItem> MibNodesUpload;
        public bool MibShowInaccessible;
        public List<string> DefinitionZipFiles;
        public string ApiUrl;
        public string ApiKey;
    }
}
