using System;

namespace LS.Enums
{
    /// <summary>What a widget of the dashboard is about (tsysWebControls.Category, flags); General is every widget's.</summary>
    [Flags]
    public enum WidgetCategory
    {
        General = 0,
        Assets = 1,
        Users = 2,
        Helpdesk = 4,
        Scanning = 8,
        Cloud = 16
    }
}
