using System;
using System.Collections.Generic;
using System.Data;
using System.DirectoryServices.Protocols;
using PrineMex.AD;
using PrineMex.IBL.DatabaseCache;

namespace PrineMex.Domain.ActiveDirectory
{
    /// <summary>
    /// One OU's search results of one kind (groups or users) with what ParseGroups/ParseUsers need
    /// to save them: the domain, the server settings, the open connection, the list the saved
    /// objects go to and the list that collects the failures per entry.
    /// </summary>
    public class AdsiSearchAndResultModel
    {
        public string AdsiPath { get; set; }
        public List<SearchResultEntry> AdsiEntriesFound { get; set; }
        public string DomainNetBiosName { get; set; }
        public Dictionary<string, object> ExtraParameters { get; set; }
        public Utilities.BaseClasses.Domain LsDomain { get; set; }
        public List<ADObject> OuContents { get; set; }
        public string PreferredDcOrDomainDnsName { get; set; }
        public ITsysASServersCachedRow ServerSettings { get; set; }
        public IDbConnection SqlConnection { get; set; }
        public List<Tuple<string, Exception>> Exceptions { get; set; }
    }
}
