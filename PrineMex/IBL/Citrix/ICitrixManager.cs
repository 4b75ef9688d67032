/*
 * Declares how scanned XenServer pools are looked up, saved and marked as tried or failed, all
 * through the caller's database context.
 */
using System.Collections.Generic;
using Ralvorix.EF.Toolkit;
using PrineMex.Domain.Citrix;
using PrineMex.ISA;

namespace PrineMex.IBL.Citrix
{
    /// <summary>
    /// The stored XenServer pools (tblCitrixPool, tblCitrixHost, tblCitrixPhysicalInterface).
    /// </summary>
    public interface ICitrixManager
    {
        CitrixPool GetOldPool(string assetId, string mac, string ipAddress, IDbContext dbContext);
        /// <summary>
        /// Takes the stored pool, such as the one GetOldPool returns, beside the new one.
        /// </summary>
        void SavePool(CitrixPool oldPool, CitrixPool newPool, string ipAddress, string thisServer, string serviceVersion, ITsysIpLocations tsysIpLocations, bool isAssetExcluded, IDbContext dbContext);
        void NoMaster(int assetId, IDbContext dbContext);
        /// <summary>
        /// Two overloads: one by pool with the credentials that failed, one by IP address alone.
        /// </summary>
        void SetPoolLastTried(CitrixPool pool, IDbContext dbContext, List<string> failedCredentials);
        void SetPoolLastTried(string ipAddress, IDbContext dbContext);
        void CannotCreatePool(int assetId, IDbContext dbContext, List<string> failedCredentials);
    }
}
