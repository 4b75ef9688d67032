using System.ComponentModel;

namespace LS.Enums.Notification
{
    /// <summary>The sections of the installation status alerts; the menu lists them in this order under their descriptions.</summary>
    public enum Category
    {
        [Description("General")]
        Default = 0,
        [Description("Prerequisites")]
        Prerequisites = 1,
        [Description("Applies to feature")]
        AppliesToFeature = 2,
        [Description("Cloud configuration")]
        CloudConfiguration = 3
    }
}
