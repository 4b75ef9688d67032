/*
 * Covers computer and user lookups in the directory, domain controller enumeration, checks that a
 * NetBIOS name belongs to a domain, and raw paged LDAP searches. Many calls take a shared
 * Hashtable of unavailable domains, an open database connection and a LogSection. Several return
 * an error text through out or ref string parameters instead of the return value.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.DirectoryServices.Protocols;
using PrineMex.Domain.Scanning;
using PrineMex.Logging;
using PrineMex.BaseClasses;

namespace PrineMex.Interfaces
{
    /// <summary>
    /// Opts the interface out of CLS compliance, so the compiler does not check its members against
    /// CLS rules.
    /// </summary>
    [CLSCompliant(false)]
    public interface IActiveDirectory
    {
        void ComputerLookup(string assetName, string assetDomain, string assetId, Hashtable domainsNotAvailableList, IDbConnection sqlConnection);
        void ComputerLookupAsync(IScanningAsset scanningAsset);
        /// <summary>
        /// extraParameters is passed by ref, so the implementation may replace the caller's
        /// dictionary outright. When omitted, multipleUsers is false and adObjectInfo is null.
        /// </summary>
        void UserLookup(string adUserName, string adUserDomain, Hashtable domainsNotAvailableList, IDbConnection sqlConnection, ref Dictionary<string, object> extraParameters, bool multipleUsers = false, AdObjectStatusInfo adObjectInfo = null);
        /// <summary>
        /// A shorter overload with no unavailable-domain table and no extra parameters.
        /// </summary>
        void UserLookup(string adUsername, string adUserDomain, IDbConnection sqlConnection);
        /// <summary>
        /// error is an out parameter, so it is always assigned when the call returns normally,
        /// whatever it held before.
        /// </summary>
        void EnqueueScheduleUserAdsiPath(string adsiPath, string domainNetbiosName, IDbConnection sqlConnection, out string error);
        List<ActiveScanWindowsInfo> EnumerateDomainControllers(PrineMex.Utilities.BaseClasses.Domain myDomain, out string error, LogSection logSection);
        string GetComputerFqdn(IScanningAsset myScanningAsset, LogSection logSection);
        /// <summary>
        /// error is passed by ref, so the caller must assign it before the call, and the
        /// implementation may overwrite it.
        /// </summary>
        bool ValidateNetbiosForDomainByAssetName(ScanningAsset scanningAsset, ref string error, LogSection logSection);
        bool ValidateNetbiosForDomainByDns(string dns, string netbios, string username, string password, ref string error, LogSection logSection);
        /// <summary>
        /// This overload takes connectionDns alongside dns. Both overloads pass credentials as
        /// plain strings.
        /// </summary>
        bool ValidateNetbiosForDomainByDns(string connectionDns, string dns, string netbios, string username, string password, ref string error, LogSection logSection);
        void GetCurrentDomainInformation(LogSection logSection);
        /// <summary>
        /// Receives the caller's LdapConnection and returns the matching SearchResultEntry objects
        /// as one list.
        /// </summary>
        List<SearchResultEntry> PerformPagedSearch(LdapConnection connection, string baseDN, string filter, string[] attributes, string adsiDomainName, bool checkDomain);
        Dictionary<string, AdObjectStatusInfo> GetADObjectsStatuses(List<string> names, string domain, Hashtable domainsNotAvailableList, LogSection logSection, int throttleTime);
        bool GetDomainCanBeContacted(string netbiosDomain, Hashtable domainsTable, LogSection logSection);
    }
}
