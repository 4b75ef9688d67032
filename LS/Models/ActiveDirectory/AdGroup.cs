namespace LS.Models.ActiveDirectory
{
    /// <summary>An Active Directory group (tblADGroups) with its kind as the directory's group type names it.</summary>
    public class AdGroup
    {
        public int AdObjectId;
        public string Name;
        public string Type;
        public string Description;
    }
}
