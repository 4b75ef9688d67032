using System.Collections.Generic;
using PrineMex.Utilities.BaseClasses;

namespace PrineMex.Configuration
{
    /// <summary>
    /// The asset types that recognition of scanned assets sorts by.
    /// </summary>
    public static class RecognitionAssetTypes
    {
        /// <summary>The types of the Windows OS family.</summary>
        public static readonly AssetTypes[] Windows = { AssetTypes.Windows };

        /// <summary>Untyped assets, whose type recognition may always set.</summary>
        public static readonly AssetTypes[] Replaceable = { AssetTypes.Unknown };

        /// <summary>Recognized types that say nothing and are never applied.</summary>
        public static readonly AssetTypes[] NotApplied = { AssetTypes.Unknown };
    }
}
