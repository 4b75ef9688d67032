/*
 * Builds the credential mappings table. All reads every mapping joined with its credential,
 * ordered by type, target and priority, and groups the rows into one CredentialMapping per type
 * and target. IP-range targets are named by their start and end addresses. Load filters that list
 * by type, target text and credential name, sorts and pages it, and hands back the filtered count
 * with the page, keyed by type and target.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Web;
using LS.Enums;
using LS.Models;

namespace LS.CF
{
    /// <summary>
    /// The credentials' mappings (Scanning/Credentials/CredentialsMappings.aspx): what each credential is mapped to
    /// (tsysCredentialMappings), a row per target with its credentials in the order they are tried, filtered (type,
    /// target, credential name), sorted (mappingssort 2 type, 3 target) and paged; Item1 is the number of rows.
    /// </summary>
    public static class CredentialsMappings
    {
        /// <summary>
        /// Page n holds sorted rows n*100 to n*100+99.
        /// </summary>
        private const int PageSize = 100;

        public static void Load(object sender, EventArgs e, ref Tuple<int, Dictionary<string, CredentialMapping>> credentialMappings)
        {
            HttpRequest request = HttpContext.Current.Request;
            List<CredentialMapping> mappings = All();
            // A type of 0, or a missing or non-numeric one, keeps every type.
            if (int.TryParse(request["mappingtypefilter"], out int type) && type != 0) mappings = mappings.Where(m => (int)m.Type == type).ToList();
            // Both filters are URL-decoded and matched as case-insensitive substrings; the target
            // filter looks at the displayed text, so IP ranges are matched by their addresses.
            string target = HttpUtility.UrlDecode(request["mappingtargetfilter"] ?? ""), credential = HttpUtility.UrlDecode(request["mappingcredentialfilter"] ?? "");
            if (target != "") mappings = mappings.Where(m => m.Mapping.IndexOf(target, StringComparison.OrdinalIgnoreCase) >= 0).ToList();
            // A target stays when any one of its credentials' names matches.
            if (credential != "") mappings = mappings.Where(m => m.Credentials.Values.Any(c => c.Name.IndexOf(credential, StringComparison.OrdinalIgnoreCase) >= 0)).ToList();
            // "3" sorts by the displayed target; any other value sorts by the type's enum name as
            // text, then by target.
            IEnumerable<CredentialMapping> sorted = request["mappingssort"] == "3" ? mappings.OrderBy(m => m.Mapping) : mappings.OrderBy(m => m.Type.ToString()).ThenBy(m => m.Mapping);
            // Descending reverses the whole ascending order, ties included.
            if (string.Equals(request["mappingsorder"], "desc", StringComparison.OrdinalIgnoreCase)) sorted = sorted.Reverse();
            // The page defaults to 0, and a negative page is clamped to 0 below.
            int.TryParse(request["page"], out int page);
            var shown = new Dictionary<string, CredentialMapping>();
            // Keyed as type value and target joined by "|", for example "1|7" for type value 1 and
            // target 7.
            foreach (CredentialMapping mapping in sorted.Skip(Math.Max(page, 0) * PageSize).Take(PageSize)) shown[(int)mapping.Type + "|" + mapping.ItemID] = mapping;
            // Item1 counts the filtered rows before paging, so the number of pages can be derived
            // from it.
            credentialMappings = Tuple.Create(mappings.Count, shown);
        }

        /// <summary>Every target with its credentials, by priority.</summary>
        internal static List<CredentialMapping> All()
        {
            // The inner join leaves out mappings whose credential no longer exists; ordering by
            // Priority adds each target's credentials in the order they are tried, with MappingID
            // breaking ties.
            DataTable rows = DB.ExecuteDataset("SELECT m.MappingType, m.Target, m.CredID, c.Credname, c.Credtype FROM tsysCredentialMappings m INNER JOIN tsysCredentials c ON c.CredID = m.CredID " +
                "ORDER BY m.MappingType, m.Target, m.Priority, m.MappingID");
            // Range id to "start - end" text, used as the displayed name of IP-range targets.
            Dictionary<string, string> ranges = DB.ExecuteDataset("SELECT IprangeID, Ipstart, Ipend FROM tsysIPScanRanges").Rows.Cast<DataRow>()
                .ToDictionary(r => r["IprangeID"].ToString(), r => r["Ipstart"] + " - " + r["Ipend"]);
            var mappings = new List<CredentialMapping>();
            foreach (DataRow row in rows.Rows)
            {
                var type = (CredentialMappingType)Convert.ToInt32(row["MappingType"]);
                string target = row["Target"].ToString();
                // Rows of one target arrive together because of the ordering, and this lookup
                // finds the group already started.
                CredentialMapping mapping = mappings.FirstOrDefault(m => m.Type == type && m.ItemID == target);
                if (mapping == null)
                {
                    // An IP-range target whose range no longer exists is shown by its raw id.
                    mapping = new CredentialMapping { Type = type, ItemID = target, Mapping = type == CredentialMappingType.IpRange && ranges.ContainsKey(target) ? ranges[target] : target };
                    mappings.Add(mapping);
                }
                var credentialType = (CredentialType)Convert.ToInt32(row["Credtype"]);
                int id = Convert.ToInt32(row["CredID"]);
                // Keyed by CredID, so a credential mapped twice to the same target keeps a single
                // entry.
                mapping.Credentials[id] = new MappedCredential { CredID = id, Name = row["Credname"].ToString(), Type = credentialType, Icon = CredentialTypeMethods.GetIcon(credentialType) };
            }
            return mappings;
        }
    }
}
