/*
 * Describes a network security group and its rules. SecurityRule extends AzureResource, so a rule
 * also carries an Id and Name for the overview widget. The group's tags are JSON text parsed on
 * each read.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace LS.Models.Azure
{
    /// <summary>A network security group of a resource group (tblAzureNetworkSecurityGroup) with its rules.</summary>
    public class NetworkSecurityGroup
    {
        public int Id;
        public string Name;
        public string Region;
        public string Tags;
        /// <summary>
        /// Parsed anew on each read; empty or null Tags give an empty dictionary, and malformed
        /// JSON throws.
        /// </summary>
        public Dictionary<string, string> TagsCollection => string.IsNullOrEmpty(Tags)
            ? new Dictionary<string, string>() : JsonConvert.DeserializeObject<Dictionary<string, string>>(Tags);
        /// <summary>
        /// Starts empty, so a group without rules can be iterated safely.
        /// </summary>
        public List<SecurityRule> SecurityRules = new List<SecurityRule>();
    }

    /// <summary>A rule of a network security group (tblAzureSecurityRule).</summary>
    public class SecurityRule : AzureResource
    {
        /// <summary>
        /// In Azure, a rule with a lower priority number is evaluated before rules with higher
        /// numbers.
        /// </summary>
        public int Priority;
        public string Description;
        public string Direction;
        public string RuleType;
        public string Access;
        public string Protocol;
        /// <summary>
        /// Port ranges and address prefixes are kept as text, as stored, and are not parsed into
        /// numbers or networks.
        /// </summary>
        public string DestinationPortRange;
        public string SourcePortRange;
        public string DestinationAddressPrefix;
        public string SourceAddressPrefix;
    }
}
