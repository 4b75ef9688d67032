/*
 * Adds the user's display name, Windows groups and granted Permission values, both lists starting
 * empty.
 */
using System.Collections.Generic;
using LS.Enums;

namespace LS.Models
{
    public partial class WebUser
    {
        public string Displayname { get; set; }
        public List<string> WindowsGroups { get; set; } = new List<string>();
        public List<Permission> WebRoles { get; set; } = new List<Permission>();
    }
}
