using System.Collections.Generic;

namespace LS.Models.ActiveDirectory
{
    /// <summary>A directory user's address (tblADusers); the postal address is kept one line a line.</summary>
    public class AdUserAddress
    {
        public string Street;
        public string PostOfficeBox;
        public string City;
        public string State;
        public string Zip;
        public string Country;
        public string CountryCode;
        public string C;
        public List<string> PostalAddress = new List<string>();
    }
}
