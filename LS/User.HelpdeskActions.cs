using System.Collections.Generic;
using System.Linq;
using LS.Enums;

namespace LS
{
    public partial class User
    {
        /// <summary>The Windows groups whose web roles the user has: none, a Windows login is refused on this server.</summary>
        public List<string> MappedWindowsGroups = new List<string>();

        /// <summary>The permissions of the user's web role.</summary>
        public List<Permission> WebRoles
        {
            get { return Rights.Select(right => (Permission)right).ToList(); }
        }

        /// <summary>The report editor's query builders that the user's pages hold open.</summary>
        public AqbIdStore AqbIdStore = new AqbIdStore();
    }
}
