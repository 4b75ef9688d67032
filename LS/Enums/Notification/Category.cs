using System.ComponentModel;

namespace LS.Enums.Notification
{
    /// <summary>The sections of the installation status alerts; the menus list them in this order under their
    /// descriptions, and WarningsFeaturesInfo walks the values 1 to 5.</summary>
    public enum Category
    {
        [Description("General")]
        Default = 1,
        [Description("Prerequisites")]
        Prerequisites = 2,
        [Description("Applies to feature")]
        AppliesToFeature = 3,
        [Description("Cloud configuration")]
        CloudConfiguration = 4,
        [Description("Other")]
        Other = 5
    }
}
