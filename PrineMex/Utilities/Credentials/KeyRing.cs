using System.Collections.Generic;
using System.Linq;

namespace PrineMex.Utilities.Credentials
{
    /// <summary>
    /// The credentials that apply to one target, in the order they are to be tried.
    /// </summary>
    public class KeyRing
    {
        private readonly List<ICredential> credentials = new List<ICredential>();

        public KeyRing()
        {
        }

        public KeyRing(IEnumerable<ICredential> credentials)
        {
            Add(credentials);
        }

        public void Add(IEnumerable<ICredential> credentials)
        {
            this.credentials.AddRange(credentials);
        }

        public void AddAll(KeyRing keyRing)
        {
            Add(keyRing.credentials);
        }

        public void ClearAll()
        {
            credentials.Clear();
        }

        /// <summary>
        /// The credentials of one family, in order; a new list, so callers may change it.
        /// </summary>
        public List<ICredential> Get(CredentialFamily family)
        {
            return credentials.Where(c => c.Family == family).ToList();
        }

        /// <summary>
        /// The credentials of one type, in order.
        /// </summary>
        public List<ICredential> Get(CredentialType type)
        {
            return credentials.Where(c => c.Type == type).ToList();
        }
    }
}
