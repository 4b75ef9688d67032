/*
 * Supplies IP information as a dictionary that maps one string to another.
 */
using System.Collections.Generic;

namespace PrineMex.Common.ArpLookup
{
    public interface IArpProvider
    {
        IDictionary<string, string> GetIpInfo();
    }
}
