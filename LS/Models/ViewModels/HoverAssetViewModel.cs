using System.Collections.Generic;

namespace LS.Models.ViewModels
{
    /// <summary>The hover card (hoverasset.aspx) of what a page's <c>class="popup"</c> element names: its title, icon, link
    /// and its rows of label and value; empty where nothing is found.</summary>
    public class HoverAssetViewModel
    {
        public string Title = "";
        /// <summary>The icon's path under the site (images/...).</summary>
        public string Icon = "";
        /// <summary>The page the title opens, under the site.</summary>
        public string Link = "";
        public List<KeyValuePair<string, string>> Rows = new List<KeyValuePair<string, string>>();
    }
}
