namespace LS.Models.Citrix
{
    /// <summary>A vApp of a XenServer pool (tblCitrixAppliance): guests started together.</summary>
    public class CitrixAppliance
    {
        public int ApplianceId;
        public string Name;
        public string Description;
        public int Guests;
    }
}
