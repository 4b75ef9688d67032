namespace PrineMex.Domain.ActiveDirectory
{
    /// <summary>
    /// A stored directory group (tblADGroups) with its directory object.
    /// </summary>
    public class AdGroup
    {
        public int ADObjectID { get; set; }
        public string Name { get; set; }
        public AdObject AdObject { get; set; }
    }
}
