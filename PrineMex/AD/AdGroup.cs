using System.Collections.Generic;
using System.DirectoryServices;

namespace PrineMex.AD
{
    /// <summary>
    /// A directory group, stored in tblADGroups. Its members include the accounts that have it as
    /// primary group, which the member attribute leaves out; managedBy is its manager.
    /// </summary>
    public class AdGroup : ADObject
    {
        private static readonly HashSet<string> Properties = new HashSet<string>
        {
            "sAMAccountName", "distinguishedName", "cn", "description", "mail", "groupType", "managedBy", "whenCreated", "whenChanged"
        };

        private static readonly List<AdField> Fields = new List<AdField>
        {
            new AdField("cn", "Name", 300), new AdField("description", "Description", 500), new AdField("mail", "Email", 300),
            new AdField("groupType", "GroupType"), new AdField("OU", "OU", 300), new AdField("whenCreated", "WhenCreated"), new AdField("whenChanged", "WhenChanged")
        };

        public AdGroup(DirectoryEntry directoryEntry, string domain) : base(directoryEntry, domain)
        {
            Manager = AdValues.TryGetValue("managedBy", out var manager) ? manager as string : null;
            Children.AddRange(GetPrimaryMembers(directoryEntry));
        }

        protected override List<AdField> SubtypeDict => Fields;

        public override string SubtypeTableName => "tblADGroups";

        protected override HashSet<string> PropertiesToLoad => Properties;
    }
}
