/*
 * Holds the scanning credentials read from the database, keyed by domain or workgroup, by address
 * and by IPv4 range, and hands out KeyRings that list them in the order to try. Load refills the
 * domain, address and range maps under the shared lock, and the Get methods copy from them under
 * the same lock, so a ring or list already handed out does not change when the maps do.
 * SetCorrectCredentialForDomain reorders a domain's stored list itself.
 * SetCorrectCredentialForIpMacAddress only records ids, which GetAllCredentialsForIp moves to the
 * front when it builds its list. Load does not clear those ids, so they carry over a reload.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using PrineMex.Logging;
using PrineMex.Utilities.Data;
using PrineMex.Utilities.Strings;

namespace PrineMex.Utilities.Credentials
{
    /// <summary>
    /// The scanning credentials mapped to each domain, address and IP range. The credential that last
    /// worked for a domain and family is tried first from then on.
    /// </summary>
    public class CredentialManager
    {
        /// <summary>
        /// Guards every collection below; each public method takes it around its reads and changes.
        /// </summary>
        private readonly object locker = new object();
        /// <summary>
        /// Keys compare without case, so "CORP" and "corp" share one list; each list starts in
        /// Priority order as Load read it.
        /// </summary>
        private readonly Dictionary<string, List<ICredential>> credentialsPerDomain = new Dictionary<string, List<ICredential>>(StringComparer.OrdinalIgnoreCase);
        private readonly Dictionary<string, List<ICredential>> credentialsPerIp = new Dictionary<string, List<ICredential>>(StringComparer.OrdinalIgnoreCase);
        /// <summary>
        /// Each entry holds an inclusive range as numbers from Number (start, end) and its
        /// credentials; range rows with the same bounds share one entry.
        /// </summary>
        private readonly List<Tuple<long, long, List<ICredential>>> credentialsPerRange = new List<Tuple<long, long, List<ICredential>>>();
        /// <summary>
        /// Credential ids that worked, per MAC or address, latest first, each id once per list.
        /// </summary>
        private readonly Dictionary<string, List<int>> correctPerIpMac = new Dictionary<string, List<int>>(StringComparer.OrdinalIgnoreCase);
        /// <summary>
        /// This and the next map are keyed by target id; their getters hand out copies of the
        /// lists.
        /// </summary>
        private readonly Dictionary<int, List<IApiCredential>> credentialsPerVMwareWorkspaceOneUemTarget = new Dictionary<int, List<IApiCredential>>();
        private readonly Dictionary<int, List<IGoogleCredential>> credentialsPerChromeOsTarget = new Dictionary<int, List<IGoogleCredential>>();

        /// <summary>
        /// A null domain is looked up as the empty string and an unknown one gives an empty
        /// KeyRing. The KeyRing copies the list, so a later SetCorrectCredentialForDomain does not
        /// reorder a ring already handed out.
        /// </summary>
        public KeyRing GetAllCredentialsForDomain(string domain, LogSection logSection = LogSection.Main)
        {
            lock (locker)
            {
                return new KeyRing(credentialsPerDomain.TryGetValue(domain ?? string.Empty, out var credentials) ? credentials : Enumerable.Empty<ICredential>());
            }
        }

        /// <summary>
        /// The credentials of an IP scan of the address: the one that worked before for the MAC
        /// or address first.
        /// </summary>
        public KeyRing GetAllCredentialsForIp(string ipAddress, LogSection logSection, string mac)
        {
            lock (locker)
            {
                // Starts from a copy of the address's own list, so the additions and moves below
                // never touch the stored one.
                var all = credentialsPerIp.TryGetValue(ipAddress ?? string.Empty, out var credentials) ? credentials.ToList() : new List<ICredential>();
                long number = Number(ipAddress);
                // Adds the credentials of every range that holds the address, in the order the
                // ranges were loaded; a non-IPv4 address gives -1, below every range built from
                // valid addresses.
                foreach (var range in credentialsPerRange.Where(r => number >= r.Item1 && number <= r.Item2))
                {
                    all.AddRange(range.Item3.Where(c => !all.Contains(c)));
                }
                // The MAC is handled first and the address last, so the address's remembered
                // credentials end up in front. Example: all = [A, B, C], the MAC remembers C and
                // the address B: after the MAC [C, A, B], after the address [B, C, A].
                foreach (var key in new[] { mac, ipAddress })
                {
                    if (!string.IsNullOrEmpty(key) && correctPerIpMac.TryGetValue(key, out var correct))
                    {
                        // Matching is by Id, and the moved credentials keep their order in all,
                        // not the order of the remembered ids.
                        var found = all.Where(c => correct.Contains(c.Id)).ToList();
                        all.RemoveAll(found.Contains);
                        all.InsertRange(0, found);
                    }
                }

                return new KeyRing(all);
            }
        }

        /// <summary>
        /// Remembers the credential that worked for a MAC or address, per family.
        /// </summary>
        public void SetCorrectCredentialForIpMacAddress(string ipOrMac, CredentialFamily family, int credentialId)
        {
            lock (locker)
            {
                // A null key is kept under the empty string, which GetAllCredentialsForIp never
                // looks up.
                if (!correctPerIpMac.TryGetValue(ipOrMac ?? string.Empty, out var correct))
                {
                    correctPerIpMac[ipOrMac ?? string.Empty] = correct = new List<int>();
                }

                // Removing before inserting keeps one copy of the id and makes it the latest: [5,
                // 7] with 7 gives [7, 5].
                correct.Remove(credentialId);
                correct.Insert(0, credentialId);
            }
        }

        /// <summary>
        /// Reads the credentials that the web console maps to domains or workgroups, addresses and IP ranges
        /// (tsysCredentials, tsysCredentialMappings), each target's in the order they are to be tried.
        /// </summary>
        public void Load(IDbConnection connection, IDB db)
        {
            // The query runs before the lock is taken, so lookups go on using the old maps
            // meanwhile. The ORDER BY puts each target's rows in Priority order, MappingID
            // breaking ties, and appending below keeps that order.
            DataTable rows = db.ExecuteDataset(connection, "SELECT m.MappingType, m.Target, c.CredID, c.Credname, c.Credtype, c.Username, c.Password, c.Password2, c.AuthenticationDigest, c.PrivacyProtocol, c.Context, r.Ipstart, r.Ipend " +
                "FROM tsysCredentialMappings m INNER JOIN tsysCredentials c ON c.CredID = m.CredID LEFT JOIN tsysIPScanRanges r ON m.MappingType = 5 AND r.IprangeID = m.Target " +
                "ORDER BY m.MappingType, m.Target, m.Priority, m.MappingID");
            lock (locker)
            {
                // The three maps are cleared and refilled under one lock, so no reader sees a
                // half-loaded set.
                credentialsPerDomain.Clear();
                credentialsPerIp.Clear();
                credentialsPerRange.Clear();
                foreach (DataRow row in rows.Rows)
                {
                    ICredential credential = Stored(row);
                    if (credential == null) continue;
                    string target = row["Target"].ToString();
                    switch (Convert.ToInt32(row["MappingType"]))
                    {
                        case 1: // a domain or workgroup
                            Add(credentialsPerDomain, target, credential);
                            break;
                        case 4: // an address
                            Add(credentialsPerIp, target, credential);
                            break;
                        case 5: // an IP range (tsysIPScanRanges)
                            long start = Number(row["Ipstart"].ToString()), end = Number(row["Ipend"].ToString());
                            // Two range rows with the same bounds feed one entry, so their
                            // credentials form one list.
                            var range = credentialsPerRange.FirstOrDefault(r => r.Item1 == start && r.Item2 == end);
                            if (range == null) credentialsPerRange.Add(range = Tuple.Create(start, end, new List<ICredential>()));
                            range.Item3.Add(credential);
                            break;
                    }
                }
            }
        }

        /// <summary>The credential of a row, an SNMPv3 one (type 3) with its encryption key, protocols and context, or null for the kinds that no domain or IP scan uses (the cloud APIs').</summary>
        private static ICredential Stored(DataRow row)
        {
            CredentialFamily family;
            CredentialType type;
            // Credtype is read twice: this switch picks family and type, the check below picks the
            // class, so types 2 and 3 both map to SNMP but only 3 gets the SNMPv3 fields.
            switch (Convert.ToInt32(row["Credtype"]))
            {
                case 1: family = CredentialFamily.Windows; type = CredentialType.Windows; break;
                case 2:
                case 3: family = CredentialFamily.Snmp; type = CredentialType.SNMP; break;
                case 4: family = CredentialFamily.Device; type = CredentialType.SSH; break;
                case 5:
                case 6: family = CredentialFamily.Device; type = CredentialType.VMWARE; break;
                case 7: family = CredentialFamily.Device; type = CredentialType.VCENTER; break;
                case 10: family = CredentialFamily.Device; type = CredentialType.Citrix; break;
                default: return null;
            }
            // Type 3 rows need numbers in AuthenticationDigest and PrivacyProtocol, since
            // Convert.ToInt32 throws on a null column; a null Password2 or Context becomes an
            // empty string.
            StoredCredential credential = Convert.ToInt32(row["Credtype"]) != 3 ? new StoredCredential() : new StoredSnmpV3Credential
            {
                PrivacyPassword = MyStrings.StringToSecureString(row["Password2"] as string ?? string.Empty), Context = row["Context"] as string ?? string.Empty,
                AuthenticationDigest = (SnmpSharpNet.AuthenticationDigests)Convert.ToInt32(row["AuthenticationDigest"]), PrivacyProtocol = (SnmpSharpNet.PrivacyProtocols)Convert.ToInt32(row["PrivacyProtocol"])
            };
            credential.Id = Convert.ToInt32(row["CredID"]);
            credential.Family = family;
            credential.Type = type;
            credential.DisplayName = row["Credname"].ToString();
            credential.Username = row["Username"].ToString();
            credential.Password = MyStrings.StringToSecureString(row["Password"] as string ?? string.Empty);
            return credential;
        }

        private static void Add(Dictionary<string, List<ICredential>> credentials, string key, ICredential credential)
        {
            if (!credentials.TryGetValue(key, out var list)) credentials[key] = list = new List<ICredential>();
            list.Add(credential);
        }

        /// <summary>An IPv4 address as a number, -1 where it is none.</summary>
        private static long Number(string address)
        {
            // Anything that does not parse, and any IPv6 address, gives -1.
            if (!System.Net.IPAddress.TryParse(address ?? string.Empty, out var ip) || ip.AddressFamily != System.Net.Sockets.AddressFamily.InterNetwork) return -1;
            byte[] b = ip.GetAddressBytes();
            return ((long)b[0] << 24) | ((long)b[1] << 16) | ((long)b[2] << 8) | b[3];
        }

        public List<IApiCredential> GetCredentialsForVMwareWorkspaceOneUemTarget(int targetId)
        {
            lock (locker)
            {
                // Returns a copy, so callers may change it; an unknown id gives an empty list.
                return credentialsPerVMwareWorkspaceOneUemTarget.TryGetValue(targetId, out var credentials) ? credentials.ToList() : new List<IApiCredential>();
            }
        }

        public List<IGoogleCredential> GetCredentialsForChromeOsTarget(int targetId)
        {
            lock (locker)
            {
                return credentialsPerChromeOsTarget.TryGetValue(targetId, out var credentials) ? credentials.ToList() : new List<IGoogleCredential>();
            }
        }

        public void SetCorrectCredentialForDomain(string domain, CredentialFamily family, int credentialId)
        {
            lock (locker)
            {
                // Only a credential already mapped to the domain, matching both family and id, is
                // moved; an unknown domain or no match leaves the order as it is. The stored list
                // is reordered, so later rings for the domain start with it.
                if (!credentialsPerDomain.TryGetValue(domain ?? string.Empty, out var credentials))
                {
                    return;
                }

                var correct = credentials.FirstOrDefault(c => c.Family == family && c.Id == credentialId);
                if (correct != null)
                {
                    credentials.Remove(correct);
                    credentials.Insert(0, correct);
                }
            }
        }
    }
}
