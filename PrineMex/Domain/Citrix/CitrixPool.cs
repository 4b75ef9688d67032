using System.Collections.Generic;
using System.Linq;
using PrineMex.Utilities.Validation.Mac;

namespace PrineMex.Domain.Citrix
{
    /// <summary>
    /// A XenServer pool: its hosts, as stored (tblCitrixPool) or as returned by the pool master.
    /// </summary>
    public class CitrixPool
    {
        /// <summary>
        /// The stored row's key; 0 for a pool returned by the API and not stored yet.
        /// </summary>
        public int PoolID { get; set; }

        public List<CitrixHost> Hosts { get; } = new List<CitrixHost>();

        /// <summary>
        /// The hosts with a physical interface of this MAC, whatever its separators or case.
        /// </summary>
        public IEnumerable<CitrixHost> GetHostsByMac(string mac)
        {
            var wanted = MacAddressValidator.Normalize(mac);
            if (wanted == null)
            {
                return Enumerable.Empty<CitrixHost>();
            }
            return Hosts.Where(h => h.PhysicalInterfaces.Any(i => MacAddressValidator.Normalize(i.Mac) == wanted));
        }
    }
}
