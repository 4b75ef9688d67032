using System.ComponentModel;

namespace LS.Enums
{
    /// <summary>
    /// The kinds of a directory object's extra values (tblADObjectProperties.TypeId, as the scanning service stores them):
    /// the phone numbers and the fifteen extension attributes of an account.
    /// </summary>
    public enum AdPropertyType
    {
        Telephone = 1,
        [Description("Home phone")] Homephone = 2,
        Mobile = 3,
        [Description("IP phone")] IpPhone = 4,
        Fax = 5,
        Pager = 6,
        ExtensionAttribute1 = 101,
        ExtensionAttribute2,
        ExtensionAttribute3,
        ExtensionAttribute4,
        ExtensionAttribute5,
        ExtensionAttribute6,
        ExtensionAttribute7,
        ExtensionAttribute8,
        ExtensionAttribute9,
        ExtensionAttribute10,
        ExtensionAttribute11,
        ExtensionAttribute12,
        ExtensionAttribute13,
        ExtensionAttribute14,
        ExtensionAttribute15
    }
}
