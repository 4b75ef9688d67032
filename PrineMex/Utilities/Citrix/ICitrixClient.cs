using System;
using PrineMex.BL;
using PrineMex.Domain.Citrix;

namespace PrineMex.Utilities.Citrix
{
    /// <summary>
    /// The XenServer management API client: logs on to the host at the address and reads its pool.
    /// </summary>
    public interface ICitrixClient
    {
        CitrixPool ScanCitrix(string ip, string username, string password, MacAddressBlackListFilter macAddressBlackListFilter, DateTime started, ref CitrixConnectionResult connectionResult);
    }
}
