/*
 * Defines license tiers as explicit integers 0 to 10, each carrying a Description attribute with
 * its display text.
 */
using System.ComponentModel;

namespace Ralvorix.GatherLogs.Enums
{
    internal enum LicenseType
    {
        /// <summary>
        /// The display text can differ from the member name, as here and on the last member, so
        /// labels should be read from the attribute.
        /// </summary>
        [Description("Freeware")]
        Unlicensed = 0,

        [Description("Trial")]
        Trial = 1,

        [Description("Standard")]
        Standard = 2,

        [Description("Professional")]
        Professional = 3,

        [Description("Premium")]
        Premium = 4,

        [Description("Consultant")]
        Consultant = 5,

        [Description("Enterprise")]
        Enterprise = 6,

        [Description("NetworkSupport")]
        NetworkSupport = 7,

        [Description("Ultimate")]
        Ultimate = 8,

        [Description("Corporate")]
        Corporate = 9,

        [Description("Ralvorix")]
        AssetsLimited = 10
    }
}
