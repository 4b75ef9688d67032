using System.Collections.Generic;

namespace PrineMex.Domain
{
    /// <summary>
    /// An asset group with its assets.
    /// </summary>
    public class AssetGroup
    {
        public int Id { get; set; }
        /// <summary>The group's id (tblAssetGroups.AssetGroupID) as the performance counter targets name it.</summary>
        public int AssetGroupId => Id;
        /// <summary>Whether the group's members follow from its criteria rather than a list.</summary>
        public bool? Dynamic { get; set; }
        public List<Asset> Assets { get; set; }
    }
}
