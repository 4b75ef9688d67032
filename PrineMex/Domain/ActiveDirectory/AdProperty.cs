using System;

namespace PrineMex.Domain.ActiveDirectory
{
    /// <summary>
    /// One extra directory value of an object (a phone number, an extension attribute), a row of
    /// tblADObjectProperties; TypeId is an AdPropertyType.
    /// </summary>
    public class AdProperty
    {
        public int AdObjectId { get; set; }
        public int TypeId { get; set; }
        public string Value { get; set; }
        public DateTime LastChanged { get; set; }
    }
}
