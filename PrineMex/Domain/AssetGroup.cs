using System.Collections.Generic;

namespace PrineMex.Domain
{
    /// <summary>
    /// An asset group with its assets.
    /// </summary>
    public class AssetGroup
    {
        public int Id { get; set; }
        public List<Asset> Assets { get; set; }
    }
}
