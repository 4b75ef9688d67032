using System.Collections.Generic;

namespace LS.Models.WidgetBuilder
{
    /// <summary>A node of a widget's tree (the Azure overview): its text and icon, an asset or report it links to, and its children.</summary>
    public class DisplayPrintItem
    {
        public string Name;
        public string Text;
        public string IconPath;
        /// <summary>Shown at first; else hidden until its parent opens.</summary>
        public bool Show;
        /// <summary>Its children shown at first.</summary>
        public bool IsToggleOpen;
        public bool IsAsset;
        public int AssetId;
        public string ReportName;
        public string ReportTitle;
        public string ReportVariable;
        public string ReportValue;
        public List<DisplayPrintItem> Children = new List<DisplayPrintItem>();
    }
}
