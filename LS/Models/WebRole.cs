using System.Collections.Generic;

namespace LS.Models
{
    /// <summary>A role of the web console (tsysroles): its permissions and the Windows groups and users whose members hold it.</summary>
    public class WebRole
    {
        public int RoleID;
        public string Name;
        public List<string> Members = new List<string>();
    }
}
