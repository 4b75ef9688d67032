using System.ComponentModel;

namespace LS.Enums
{
    /// <summary>The edition of the installation's licence (License.Edition); without a key, Free.</summary>
    public enum LicenseType
    {
        [Description("Freeware")] Free = 0,
        Typesecurity = 11
    }
}
