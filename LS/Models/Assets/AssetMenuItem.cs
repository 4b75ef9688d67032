using System.Collections.Generic;

namespace LS.Models.Assets
{
    /// <summary>A tab of the asset page's menu, with its sub-tabs.</summary>
    public class AssetMenuItem
    {
        public string Title;
        public string Image;
        public string Link;
        public string Classname = "";
        public List<AssetMenuItem> Items = new List<AssetMenuItem>();
    }
}
