using System.Collections.Generic;

namespace PrineMex.Domain.Citrix
{
    /// <summary>
    /// A host of a XenServer pool (tblCitrixHost) and its physical network interfaces.
    /// </summary>
    public class CitrixHost
    {
        public bool IsMaster { get; set; }

        public List<CitrixPhysicalInterface> PhysicalInterfaces { get; } = new List<CitrixPhysicalInterface>();
    }
}
