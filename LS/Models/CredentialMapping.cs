using System.Collections.Generic;
using LS.Enums;

namespace LS.Models
{
    /// <summary>What credentials are mapped to (a domain, an IP range...), with its credentials in the order they are tried.</summary>
    public class CredentialMapping
    {
        public CredentialMappingType Type;
        /// <summary>The target's key: a domain's name, an address, a range's id...</summary>
        public string ItemID = "";
        /// <summary>The target as the list shows it.</summary>
        public string Mapping = "";
        /// <summary>The credentials by their id, in the order they are tried.</summary>
        public Dictionary<int, MappedCredential> Credentials = new Dictionary<int, MappedCredential>();

        public override string ToString()
        {
            return ModelText.Of(this);
        }
    }

    public class MappedCredential
    {
        public int CredID;
        public string Name = "";
        public CredentialType Type;
        public string Icon = "";
    }
}
