using System;
using System.Collections.Specialized;

namespace LS
{
    /// <summary>
    /// An organizational unit of a directory tree as the OU widgets build it from the distinguished names of a domain's
    /// computers or users: its children keyed by themselves, one OU per name under a parent (equal by <see cref="Displayname"/>).
    /// </summary>
    public class OU
    {
        public string Displayname = "";
        public string Total = "";
        public string Fullpath = "";
        public string Domain = "";
        public int Level;
        public OrderedDictionary Children = new OrderedDictionary();

        public override bool Equals(object obj)
        {
            return obj is OU other && string.Equals(Displayname, other.Displayname, StringComparison.OrdinalIgnoreCase);
        }

        public override int GetHashCode()
        {
            return StringComparer.OrdinalIgnoreCase.GetHashCode(Displayname ?? "");
        }
    }
}
