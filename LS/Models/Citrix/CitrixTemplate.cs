namespace LS.Models.Citrix
{
    /// <summary>A template of a XenServer pool (tblCitrixPoolTemplate).</summary>
    public class CitrixTemplate
    {
        public string Name;
        public string Description;
    }
}
