using System;
using System.Collections.Generic;
using System.Data;

namespace LS.Models.ActiveDirectory
{
    /// <summary>
    /// A directory user (tblADusers) as the user page's tabs show it, with its groups and the computers it last logged on to
    /// (tblCPlogoninfo, newest first).
    /// </summary>
    public class AdUser
    {
        public int AdUserId;
        public string Username;
        public string Userdomain;
        public string Name;
        public string DisplayName;
        public string FirstName;
        public string LastName;
        public string Initials;
        public string Email;
        public string Upn;
        public string Description;
        public string HomeDirectory;
        public string LogonScript;
        public string ProfilePath;
        public string Ou;
        public string ObjectSid;
        public string Picture;
        public DateTime? WhenCreated;
        public DateTime? WhenChanged;
        public DateTime? LastChanged;
        public List<string> WebPages = new List<string>();
        public List<AdGroup> AdGroups = new List<AdGroup>();
        public DataTable LastComputerLogons = new DataTable();
    }
}
