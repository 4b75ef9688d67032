using System.Collections.Generic;

namespace LS.Models.WidgetBuilder
{
    /// <summary>A checkbox of a widget's edit panel (the Azure overview) with the checkboxes of the levels below it.</summary>
    public class ConfigurationPrintItem
    {
        public string Name;
        public string Text;
        public string IconPath;
        public bool IsChecked;
        public List<ConfigurationPrintItem> Children = new List<ConfigurationPrintItem>();
    }
}
