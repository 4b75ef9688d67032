using LS.Enums;

namespace LS.Models.ActiveDirectory
{
    /// <summary>
    /// One extra directory value of a user (a phone number, an extension attribute), a row of tblADObjectProperties; TypeId is
    /// an AdPropertyType, EntryAttribute the directory attribute it was read from.
    /// </summary>
    public class AdProperty
    {
        public int TypeId;
        public string Value;
        public string TranslatedValue;

        public AdPropertyType Type
        {
            get { return (AdPropertyType)TypeId; }
        }

        public string EntryAttribute
        {
            get
            {
                switch (Type)
                {
                    case AdPropertyType.Telephone: return "telephoneNumber";
                    case AdPropertyType.Homephone: return "homePhone";
                    case AdPropertyType.Mobile: return "mobile";
                    case AdPropertyType.IpPhone: return "ipPhone";
                    case AdPropertyType.Fax: return "facsimileTelephoneNumber";
                    case AdPropertyType.Pager: return "pager";
                    default: return "extensionAttribute" + (TypeId - (int)AdPropertyType.ExtensionAttribute1 + 1);
                }
            }
        }
    }
}
