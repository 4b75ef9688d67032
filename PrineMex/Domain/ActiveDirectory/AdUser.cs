namespace PrineMex.Domain.ActiveDirectory
{
    /// <summary>
    /// A stored directory user (tblADusers).
    /// </summary>
    public class AdUser
    {
        public int ADObjectID { get; set; }
        public string Username { get; set; }
        public string Userdomain { get; set; }
    }
}
