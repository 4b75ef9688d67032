using System.Collections.Generic;

namespace LS.Models.Powershell
{
    /// <summary>A PowerShell scan item whose results an asset holds, in its menu category.</summary>
    public class PowershellDefinition
    {
        public int PowershellDefinitionId;
        public string Name;
        public string Icon;
        public int CategoryId;
        public string CategoryName;
        public string CategoryIcon;

        /// <summary>The values the item's script returned on the asset, by row.</summary>
        public List<PowershellResult> PowershellResults = new List<PowershellResult>();

        /// <summary>The item's icon, or the category's where it has none.</summary>
        public string GetIcon
        {
            get { return string.IsNullOrEmpty(Icon) ? CategoryIcon : Icon; }
        }
    }
}
