using System.Data;

namespace LS.Models
{
    /// <summary>A computer's local user account (tblUSERS), shown where no directory user has the name.</summary>
    public class LocalUser
    {
        public int? AssetId;
        public string Name;
        public string Fullname;
        public string Sid;
        public string Status;
        public bool? Disabled;
        public bool? Lockout;
        public bool? PasswordChangeable;
        public bool? PasswordExpires;
        public bool? PasswordRequired;
        public bool BuildInAdmin;
        public DataTable LastComputerLogons = new DataTable();
    }
}
