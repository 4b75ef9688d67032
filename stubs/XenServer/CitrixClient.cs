// Stand-in for the XenServer management API client (a remote hypervisor's XML-RPC API, which can't
// be had here). Every connection fails as one to an unreachable host does: ClientFailure, no pool.
using System;
using PrineMex.BL;
using PrineMex.Domain.Citrix;

namespace PrineMex.Utilities.Citrix
{
    public class CitrixClient : ICitrixClient
    {
        public CitrixPool ScanCitrix(string ip, string username, string password, MacAddressBlackListFilter macAddressBlackListFilter, DateTime started, ref CitrixConnectionResult connectionResult)
        {
            connectionResult = CitrixConnectionResult.ClientFailure;
            return null;
        }
    }
}
