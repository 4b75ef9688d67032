namespace PrineMex.Domain.ActiveDirectory
{
    /// <summary>
    /// A directory object as stored (tblADObjects): its account name in its domain.
    /// </summary>
    public class AdObject
    {
        public int ADObjectID { get; set; }
        public string SamAccountName { get; set; }
        public string Domain { get; set; }
    }
}
