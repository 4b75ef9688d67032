namespace LS.Models.ActiveDirectory
{
    /// <summary>A directory user's place in the organization (tblADusers) and its manager (ManagerADObjectId).</summary>
    public class AdUserOrganization
    {
        public string Company;
        public string Division;
        public string Department;
        public string Office;
        public string Title;
        public string EmployeeId;
        public string EmployeeNumber;
        public string EmployeeType;
        public string ManagerUsername;
        public string ManagerUserdomain;
        public string ManagerDisplayname;
    }
}
