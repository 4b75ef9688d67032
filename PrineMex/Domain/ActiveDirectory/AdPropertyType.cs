namespace PrineMex.Domain.ActiveDirectory
{
    /// <summary>
    /// The kinds of AdProperty: the phone numbers and the fifteen extension attributes of an
    /// account.
    /// </summary>
    public enum AdPropertyType
    {
        Telephone = 1,
        Homephone,
        Mobile,
        IpPhone,
        Fax,
        Pager,
        ExtensionAttribute1 = 101,
    }
}
