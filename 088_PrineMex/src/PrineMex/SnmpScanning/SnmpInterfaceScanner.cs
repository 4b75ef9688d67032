/*
 * Builds one list of network interfaces for an SNMP agent. It joins the interface table with IP
 * addresses and masks, a default gateway, the MAC addresses learned on each port and VLAN names.
 * GetSnmpInterfaces runs the whole flow. It first walks a VLAN table, then fills three
 * dictionaries that later steps read: MAC forwarding entries per VLAN, formatted MACs keyed by a
 * 48-bit number, and bridge-port-to-interface maps per VLAN. It then builds the interface and IP
 * tables, links each interface to its data, and runs two more VLAN passes. Every walk reduces an
 * OID to its last component and uses that as the row key.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SnmpSharpNet;
using PrineMex.Domain;
using PrineMex.Logging;
using PrineMex.Utilities.BaseClasses;
using System.Globalization;

namespace PrineMex.SnmpScanning
{
    /// <summary>
    /// Holds no state: every member is static and passes its data through parameters, so the
    /// constructor does no work.
    /// </summary>
    public class SnmpInterfaceScanner
    {

        public SnmpInterfaceScanner()
        {
        }

        /// <summary>
        /// Runs the full scan against one agent and returns the interfaces. The steps must run in
        /// this order: the MAC tables have to exist before each interface is visited, and the
        /// single null-named entry that GenerateMacAddressTables may add to associatedVlanIndexes
        /// is what later switches on the fallback VLAN pass.
        /// </summary>
        [CLSCompliant(false)]
        public static List<InterfaceInfo> GetSnmpInterfaces(SnmpProvider provider)
        {
            // The key is the last OID component and the value is the agent's string, so a row at
            // ...1.4.5 with value "data" becomes "5" → "data". A key of "Null" or a null value is
            // handled further down.
            var associatedVlanIndexes = SnmpWalkWrapper(provider, "1.3.6.1.4.1.9.9.46.1.3.1.1.4", "", 20, false);
            var allMacAddresses = new Dictionary<ulong, string>();
            var vlanIndexToManagementDomainByInterfaceDictionary = new Dictionary<string, Dictionary<ulong, string>>();
            var vlanIndexToBridgePortByInterfaceDictionary = new Dictionary<string, Dictionary<string, string>>();
            // Fills the three empty dictionaries in place. If the VLAN walk returned nothing, it
            // also adds a "1" → null entry to associatedVlanIndexes.
            CreateMacAddressTable(provider, associatedVlanIndexes, vlanIndexToManagementDomainByInterfaceDictionary, allMacAddresses, vlanIndexToBridgePortByInterfaceDictionary);

            // Each InterfaceInfo.Index holds the agent's interface index as a string. All later
            // matching compares strings with that Index.
            var interfaces = GetInterfaceTable(provider);

            // The IP entries are read once and filtered per interface below, so the IP table is
            // not walked again for each interface.
            var lIPAddresses = GetIpAddressEntryTable(provider);
            foreach (var snmpInterface in interfaces)
            {
                snmpInterface.connectedDevices = new List<string>();
                snmpInterface.vlans = new List<string>();
                // Only VLANs that received a MAC table are visited. Keys of "Null", and keys whose
                // community check failed, never get one and are skipped here.
                foreach (var vlan in associatedVlanIndexes.Where(x => vlanIndexToManagementDomainByInterfaceDictionary.ContainsKey(x.Key)))
                {
                    foreach (var mac in vlanIndexToManagementDomainByInterfaceDictionary[vlan.Key])
                    {
                        // Each learned MAC in this VLAN is tested against this interface. A MAC
                        // passes only when its bridge port maps to this interface's Index.
                        AssociateMacAddressesAndVlans(vlanIndexToBridgePortByInterfaceDictionary, vlan, allMacAddresses, mac, interfaces, snmpInterface);
                    }
                }
                var associatedIpAddrInterfaceIndexes = lIPAddresses.Where(x => x.GetInterfaceIndex() == snmpInterface.Index);
                snmpInterface.IpAddress = String.Join(";", associatedIpAddrInterfaceIndexes.Select(static e => e.GetAddress()));
                snmpInterface.Mask = String.Join(";", associatedIpAddrInterfaceIndexes.Select(e => e.GetMask()));

                // Runs once per interface, so the two route walks inside are repeated for every
                // interface.
                FetchDefaultGateway(provider, snmpInterface);
            }

            // Only does work when the first VLAN walk came back empty, which leaves the single "1"
            // → null placeholder.
            CheckIfCiscoMacTableHasAdded(provider, interfaces, associatedVlanIndexes);

            // Runs in every case and adds VLANs reported per port on top of those found so far.
            // Names already in an interface's list are not added twice.
            CheckForVlanMembersOnSwitch(provider, interfaces, associatedVlanIndexes);

            return interfaces;
        }

        /// <summary>
        /// mac.Key is the MAC packed into a ulong. mac.Value is the forwarding-table value, which
        /// is used as a key into the bridge-port map for this VLAN; that map's value is an
        /// interface index. All four lookups must succeed before anything is added, so the indexer
        /// reads inside cannot throw.
        /// </summary>
        private static void AssociateMacAddressesAndVlans(Dictionary<string, Dictionary<string, string>> vlanIndexToBridgePortByInterfaceDictionary, KeyValuePair<string, string> vlan, Dictionary<ulong, string> allMacAddresses, KeyValuePair<ulong, string> mac, List<InterfaceInfo> interfaces, InterfaceInfo snmpInterface)
        {
            if (
                vlanIndexToBridgePortByInterfaceDictionary.ContainsKey(vlan.Key) &&
                vlanIndexToBridgePortByInterfaceDictionary[vlan.Key].ContainsKey(mac.Value) &&
                allMacAddresses.ContainsKey(mac.Key) &&
                vlanIndexToBridgePortByInterfaceDictionary[vlan.Key][mac.Value] == snmpInterface.Index
            )
            {
                // MACs that belong to one of the device's own interfaces are left out, so only
                // other devices count as connected. The Contains check keeps each MAC once even
                // when it is learned in several VLANs.
                if (!interfaces.Exists(x => x.PhysAddress == allMacAddresses[mac.Key]) && !snmpInterface.connectedDevices.Contains(allMacAddresses[mac.Key]))
                {
                    snmpInterface.connectedDevices.Add(allMacAddresses[mac.Key]);
                }
                // In the fallback path the VLAN value is null, so the MAC is linked but no VLAN
                // name is recorded.
                if (vlan.Value != null && !snmpInterface.vlans.Contains(vlan.Value))
                {
                    snmpInterface.vlans.Add(vlan.Value);
                }
            }
        }

        /// <summary>
        /// Sets DefaultGateway when a default-route row points at this interface. Any failure is
        /// logged at debug level and the gateway stays as it was.
        /// </summary>
        private static void FetchDefaultGateway(SnmpProvider provider, InterfaceInfo snmpInterface)
        {
            try
            {
                var lIpRouteObjects1 = SnmpWalkWrapper(provider, "1.3.6.1.2.1.4.24.4.1.5.0.0.0.0", "", 20, false);
                var lIpRouteObjects2 = SnmpWalkWrapper(provider, "1.3.6.1.2.1.4.21.1.2.0.0.0.0", "", 20, false);
                // The second route table takes priority. If it has any rows at all, the first
                // table is ignored, even when none of its rows match this interface.
                if (lIpRouteObjects2.Count >= 1)
                {
                    foreach (var lIpRouteObjectValue in lIpRouteObjects2.Where(x => x.Value == snmpInterface.Index))
                    {
                        // The gateway is the first value of a separate walk, not a value taken
                        // from the matching row. Several matching rows therefore write the same
                        // value again.
                        var defaultGateway = provider.Walk("1.3.6.1.2.1.4.21.1.7.0.0.0.0", "", 20);
                        if (defaultGateway.Count > 0)
                        {
                            snmpInterface.DefaultGateway = defaultGateway.First().Value.ToString();
                        }
                    }
                }
                else if (lIpRouteObjects1.Count >= 1)
                {
                    foreach (var lIpRouteObjectValue in lIpRouteObjects1.Where(x => x.Value == snmpInterface.Index))
                    {
                        var defaultGateway = provider.Walk("1.3.6.1.2.1.4.24.4.1.4.0.0.0.0", "", 20);
                        if (defaultGateway.Count > 0)
                        {
                            snmpInterface.DefaultGateway = defaultGateway.First().Value.ToString();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Swallowing the exception keeps one agent's route failure from stopping the rest
                // of the interface scan.
                Logger.DBG(ex, "Could not scan ipRoute Next Hop");
            }
        }

        /// <summary>
        /// Fills VLAN membership from port bitmaps and from a second per-VLAN table. It runs only
        /// when associatedVlanIndexes is exactly the one null-valued placeholder.
        /// </summary>
        private static void CheckIfCiscoMacTableHasAdded(SnmpProvider provider, List<InterfaceInfo> interfaces, Dictionary<string, string> associatedVlanIndexes)
        {
            // If the Cisco vlan table has returned vlans then skip vlan member scan
            if (associatedVlanIndexes.Count != 1 || associatedVlanIndexes.Values.First() != null)
            {
                // A single entry with a real name, or any count other than one, means the first
                // VLAN walk found data.
                return;
            }
            try
            {
                // Replacing the parameter only changes the local reference. The caller keeps its
                // own dictionary with the placeholder, and that is the one
                // CheckForVlanMembersOnSwitch receives.
                associatedVlanIndexes = SnmpWalkWrapper(provider, "1.3.6.1.2.1.17.7.1.4.3.1.1", "", 20, false);
                // Each value is a space-separated hex byte string in which each set bit marks one
                // port. The key, the last OID component, is used to look up the VLAN name.
                var lvtpVlanStateValues = SnmpWalkWrapper(provider, "1.3.6.1.2.1.17.7.1.4.2.1.4.0", "", 20, false);
                foreach (var lVtpVlanStateValue in lvtpVlanStateValues)
                {
                    // Each bitmap row is decoded on its own. A bad byte only skips that byte and
                    // does not end the loop.
                    AssociateVlanMemberWithInterface(associatedVlanIndexes, lVtpVlanStateValue, interfaces);
                }
            }
            catch (Exception ex)
            {
                Logger.DBG(ex, "Could not scan vlan membership 1");
            }
            try
            {
                // Runs in its own try, so a failure in the bitmap pass above does not stop this
                // pass.
                var lDot1qVlanFdbIDs = SnmpWalkWrapper(provider, "1.3.6.1.2.1.17.7.1.4.5.1.1", "", 20, false);
                foreach (var lDot1qVlanFdbID in lDot1qVlanFdbIDs)
                {
                    AssociateVlanIdWithInterface(associatedVlanIndexes, lDot1qVlanFdbID, interfaces);
                }
            }
            catch (Exception ex)
            {
                Logger.DBG(ex, "Could not scan vlan membership 2");
            }
        }

        /// <summary>
        /// The entry's value is looked up as a key in the name map, and the entry's key is compared
        /// with interface indexes. An interface gets the name once, and unknown ids become "Vlan
        /// &lt;id&gt;".
        /// </summary>
        private static void AssociateVlanIdWithInterface(Dictionary<string, string> associatedVlanIndexes, KeyValuePair<string, string> lDot1qVlanFdbID, List<InterfaceInfo> interfaces)
        {
            string vlanName = null;
            if (associatedVlanIndexes.ContainsKey(lDot1qVlanFdbID.Value))
            {
                vlanName = associatedVlanIndexes[lDot1qVlanFdbID.Value];
            }
            else
            {
                vlanName = "Vlan " + lDot1qVlanFdbID.Value;
            }
            var lDot1qVlanFdbe = lDot1qVlanFdbID.Key;
            foreach (var iface in interfaces)
            {
                if (iface.Index == lDot1qVlanFdbe && !iface.vlans.Contains(vlanName))
                {
                    iface.vlans.Add(vlanName);
                }
            }
        }

        /// <summary>
        /// Decodes one bitmap row into VLAN names on interfaces. The VLAN name comes from the row
        /// key, or "Vlan &lt;key&gt;" when no name exists.
        /// </summary>
        private static void AssociateVlanMemberWithInterface(Dictionary<string, string> lVtpVlanStates, KeyValuePair<string, string> lVtpVlanStateValue, List<InterfaceInfo> interfaces)
        {
            // Trim drops outer spaces before the split. Any token that is not a hex byte fails
            // TryParse and is ignored.
            var portInBytes = lVtpVlanStateValue.Value.Trim().Split(' ');
            for (var k = 0; k < portInBytes.Length; k++)
            {
                if (byte.TryParse(portInBytes[k], NumberStyles.HexNumber, null, out var num))
                {
                    for (var l = 0; l < 8; l++)
                    {
                        // Bits are read from the most significant end, so bit 7 of byte 0 is port
                        // 1. For example, "80 40" sets port 1 (k=0, l=0) and port 10 (k=1, l=1,
                        // giving 8·1+1+1).
                        if ((num & (1 << (7 - l))) != 0)
                        {
                            string temp;
                            if (lVtpVlanStates.ContainsKey(lVtpVlanStateValue.Key))
                            {
                                temp = lVtpVlanStates[lVtpVlanStateValue.Key];
                            }
                            else
                            {
                                temp = "Vlan " + lVtpVlanStateValue.Key;
                            }
                            // The port number is compared as a string with InterfaceInfo.Index, so
                            // it only matches interfaces whose index equals the bit position.
                            string ifa = (8 * k + l + 1).ToString() ?? "";
                            foreach (var iface in interfaces.Where(x => x.Index == ifa && !x.vlans.Contains(temp)))
                            {
                                iface.vlans.Add(temp);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Adds VLAN names from a per-port walk. The walk's key (last OID component) is taken as
        /// the interface index and its value as the VLAN id.
        /// </summary>
        private static void CheckForVlanMembersOnSwitch(SnmpProvider provider, List<InterfaceInfo> interfaces, Dictionary<string, string> associatedVlanIndexes)
        {
            try
            {
                // The whole pass is in one try, so an error ends it but leaves names already added
                // in place.
                var vlanTrunkPortVlansEnabled = SnmpWalkWrapper(provider, "1.3.6.1.4.1.9.9.68.1.2.2.1.2", "", 20, false);

                foreach (var Vlan in vlanTrunkPortVlansEnabled)
                {
                    {
                        string temp;
                        if (associatedVlanIndexes.ContainsKey(Vlan.Value))
                        {
                            temp = associatedVlanIndexes[Vlan.Value];
                        }
                        else
                        {
                            temp = "Vlan " + Vlan.Value;
                        }
                        // Copied into a local so that the lambda below captures this iteration's
                        // value.
                        var ifa = Vlan.Key;
                        foreach (var iface in interfaces.Where(x => x.Index == ifa && !x.vlans.Contains(temp)))
                        {
                            iface.vlans.Add(temp);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.DBG(ex, "Could not scan vlan membership 3");
            }
        }

        /// <summary>
        /// Holds one row of the IP address table: the address, the mask and the interface index,
        /// all as strings. ToString shows only the address.
        /// </summary>
        private class IpAddressEntry
        {
            private string address;

            private string mask;

            private string interfaceIndex;

            public string GetAddress()
            {
                return address;
            }

            public void SetAddress(string value)
            {
                address = value;
            }

            public string GetMask()
            {
                return mask;
            }

            public void SetMask(string value)
            {
                mask = value;
            }

            public string GetInterfaceIndex()
            {
                return interfaceIndex;
            }

            public void SetInterfaceIndex(string value)
            {
                interfaceIndex = value;
            }

            public override string ToString()
            {
                return GetAddress();
            }
        }

        /// <summary>
        /// Walks one OID column and returns a map from the last OID component to the value text.
        /// GetBulk is tried only when useGetBulk is true and the walk returned no rows.
        /// </summary>
        private static Dictionary<string, string> SnmpWalkWrapper(SnmpProvider provider, string indexOID, string community, int levelCount, bool useGetBulk)
        {
            var lResult = new Dictionary<string, string>();
            var lOIDValue = provider.Walk(indexOID, community, levelCount);
            // levelCount is passed both as the walk limit and as the bulk count. GetInterfaceTable
            // sets it to the number of interfaces.
            if (lOIDValue.Count == 0 && useGetBulk)
            {
                lOIDValue = provider.GetBulk(indexOID, levelCount);
            }
            foreach (var lValue in lOIDValue)
            {
                var path = lValue.Key.ToArray();
                // Only the final component is kept, so rows that differ only in earlier suffix
                // components collide. InvariantCulture keeps the key in plain digits.
                string index = path[path.Length - 1].ToString(CultureInfo.InvariantCulture);
                // Assigning through the indexer means a later duplicate key overwrites an earlier
                // one instead of throwing.
                lResult[index] = lValue.Value.ToString();
            }
            return lResult;
        }

        /// <summary>
        /// Walks a column whose OID suffix after the base is a multi-part index, for example a MAC
        /// or an IPv4 address. It packs that suffix into a ulong key, and the first value seen for
        /// a key wins.
        /// </summary>
        private static Dictionary<ulong, string> GetMacAddressTable(SnmpProvider provider, string oID, string community, int limit)
        {
            Dictionary<ulong, string> result;

            {
                Oid OIDBaseKey = new Oid(oID);
                result = new Dictionary<ulong, string>();
                var macAddresses = provider.Walk(OIDBaseKey, community, limit);
                foreach (var OIDValue in macAddresses)
                {

                    var macAddress = OIDValue.Key.ToArray();

                    // OIDs of four or fewer components are skipped, and only these are left out
                    // before packing.
                    if (macAddress.Length <= 4)
                    {
                        continue;
                    }

                    // Every component after the base length goes into the key.
                    var macKey = GetMACAsUnit(macAddress, OIDBaseKey.Length);
                    if (!result.ContainsKey(macKey))
                        result.Add(macKey, OIDValue.Value.ToString());
                }
            }
            return result;
        }

        private static ulong GetMACAsUnit(uint[] pArrayUnit, int pOIDBaseKeyLength)
        {
            ulong result = 0;
            for (int i = pOIDBaseKeyLength; i < pArrayUnit.Length; i++)
            {
                result = result << 8;
                result = result + pArrayUnit[i];
            }
            return result;
        }

        /// <summary>
        /// Turns the low 6 bytes of the key back into colon-separated hex. It starts at the last
        /// byte and prepends each one.
        /// </summary>
        private static string GetMacAddressAsString(ulong pArrayMac)
        {
            string result = "";
            for (int i = 0; i < 6; i++)
            {
                var b = (int)(pArrayMac & 0XFF);
                // Bytes come from the least significant end, so each new byte is placed before the
                // text built so far. For 0x001A2B3C4D5E the text grows "5E:", then "4D:5E:", and
                // so on.
                result = b.ToString("X", CultureInfo.CurrentCulture) + ":" + result;

                //if required to add leading zero
                if (b <= 0xF)
                {
                    // Single-digit bytes get a leading zero, so 0x00 ends as "00" and 0x0A as
                    // "0A". The full example becomes "00:1A:2B:3C:4D:5E:" before trimming.
                    result = "0" + result;
                }

                pArrayMac = pArrayMac >> 8;
            }
            // Removes the colon that the first byte, the rightmost, left behind.
            result = result.TrimEnd(':');
            return result;
        }

        // This function checks whether community name is correct or not.
        private static bool IsCommunityNameCorrect(SnmpProvider provider, string community)
        {
            bool result;
            // Saved so that the provider's shared timeout goes back to its old value after the
            // short probe.
            int oldTimeout = provider.Timeout;
            // Reducing timeout period to 4000
            try
            {
                // A short timeout keeps a wrong community from costing a full timeout for each
                // VLAN that is probed.
                provider.Timeout = 4000;
                var pdu = new FixedPdu(PduType.GetNext);
                // A GetNext on "1" asks for whatever the agent has first. Any non-empty answer
                // counts as proof that the community works.
                pdu.VbList.Add("1");
                var vbc = provider.Get(pdu, community);

                result = vbc != null && vbc.Count != 0;
            }
            finally
            {
                // Restored in finally, so the old timeout holds even if Get throws. Exceptions are
                // not caught here and reach the caller.
                provider.Timeout = oldTimeout;
            }
            return result;
        }

        private static List<IpAddressEntry> GetIpAddressEntryTable(SnmpProvider provider)
        {
            // get IpAddressEntryIfIndex entries
            var IpAddressEntryIfIndexes = GetMacAddressTable(provider, "1.3.6.1.2.1.4.20.1.2", "", 20);
            // The table is keyed by the packed address suffix. Only rows found in this first walk
            // become entries; later walks fill addresses and masks only for keys already present.
            var IpAddressEntrytbl = IpAddressEntryIfIndexes.ToDictionary(static x => x.Key, static x =>
            {
                var entry = new IpAddressEntry();
                entry.SetInterfaceIndex(x.Value);
                return entry;
            });
            // Get IpAddressEntryAddr entries
            var IpAddressEntryAddresses = GetMacAddressTable(provider, "1.3.6.1.2.1.4.20.1.1", "", IpAddressEntrytbl.Count);
            // Rows with no entry from the interface-index walk are ignored. Entries without an
            // address row keep a null address, which String.Join later writes as empty text.
            foreach (var IpAddressEntryAddress in IpAddressEntryAddresses.Where(x => IpAddressEntrytbl.ContainsKey(x.Key)))
            {
                IpAddressEntrytbl[IpAddressEntryAddress.Key].SetAddress(IpAddressEntryAddress.Value);
            }

            // Get IpAddressEntryNetMask entries
            var IpAddressEntryNetMasks = GetMacAddressTable(provider, "1.3.6.1.2.1.4.20.1.3", "", IpAddressEntrytbl.Count);
            foreach (var IpAddressEntryNetMask in IpAddressEntryNetMasks.Where(x => IpAddressEntrytbl.ContainsKey(x.Key)))
            {
                IpAddressEntrytbl[IpAddressEntryNetMask.Key].SetMask(IpAddressEntryNetMask.Value);
            }
            // An agent with no IP rows gives an empty list, so every interface gets empty
            // IpAddress and Mask strings.
            return IpAddressEntrytbl.Values.ToList();
        }

        /// <summary>
        /// Picks the per-VLAN scan when the first VLAN walk returned rows. Otherwise it makes one
        /// table under key "1" and adds the "1" → null placeholder that later passes check for.
        /// </summary>
        private static void CreateMacAddressTable(SnmpProvider provider, Dictionary<string, string> associatedVlanIndexes, Dictionary<string, Dictionary<ulong, string>> vlanIndexToManagementDomainByInterfaceDictionary, Dictionary<ulong, string> allMacAddresses, Dictionary<string, Dictionary<string, string>> vlanIndexToBridgePortByInterfaceDictionary)
        {
            if (associatedVlanIndexes.Count != 0)
            {
                SetVlanIndexToManagementDomainByInterfaceDictionaryFromAssociatedVlans(provider, associatedVlanIndexes, vlanIndexToManagementDomainByInterfaceDictionary, allMacAddresses, vlanIndexToBridgePortByInterfaceDictionary);
            }
            else
            {
                GenerateMacAddressTables(provider, associatedVlanIndexes, vlanIndexToManagementDomainByInterfaceDictionary, allMacAddresses, vlanIndexToBridgePortByInterfaceDictionary);
            }
        }

        /// <summary>
        /// For each VLAN, the VLAN key is used as the SNMP community for every query. It builds
        /// that VLAN's MAC-to-port table, adds formatted MACs to the shared list and saves that
        /// VLAN's bridge-port map.
        /// </summary>
        private static void SetVlanIndexToManagementDomainByInterfaceDictionaryFromAssociatedVlans(SnmpProvider provider, Dictionary<string, string> associatedVlanIndexes, Dictionary<string, Dictionary<ulong, string>> vlanIndexToManagementDomainByInterfaceDictionary, Dictionary<ulong, string> allMacAddresses, Dictionary<string, Dictionary<string, string>> vlanIndexToBridgePortByInterfaceDictionary)
        {
            for (var i = 0; i < associatedVlanIndexes.Count; i++)
            {
                var vlanIndex = associatedVlanIndexes.ElementAt(i).Key;
                // A key of "Null" is treated as no VLAN, so it is skipped and gets no dictionary
                // entries.
                if (vlanIndex == "Null")
                {
                    continue;
                }

                // VLANs whose community gets no answer are skipped, so every later dictionary
                // lacks their key.
                if (!IsCommunityNameCorrect(provider, vlanIndex))
                {
                    continue;
                }

                // Default macTable
                var managementDomain = GetMacAddressTable(provider, "1.3.6.1.2.1.17.4.3.1.2", vlanIndex, 20);
                // Dynamically added entries, if they do not collide with a bridge's static entries.
                foreach (var currentMacAddress in GetMacAddressTable(provider, "1.3.6.1.2.1.17.7.1.2.2.1.2", vlanIndex, 20).Where(currentMacAddress => !managementDomain.ContainsKey(currentMacAddress.Key))) // do not update existing mac addresses. This increses performance.
                {
                    managementDomain.Add(currentMacAddress.Key, currentMacAddress.Value);
                }

                // Add throws on a duplicate key. Keys here come from a dictionary, so each one is
                // added only once.
                vlanIndexToManagementDomainByInterfaceDictionary.Add(vlanIndex, managementDomain);
                // Formatted MACs come first from the address column itself. The next loop fills in
                // MACs known only from the port table by rebuilding them from the packed key.
                foreach (var currentMacAddress in GetMacAddressTable(provider, "1.3.6.1.2.1.17.4.3.1.1", vlanIndex, 20))
                {
                    if (!allMacAddresses.ContainsKey(currentMacAddress.Key))
                    {
                        allMacAddresses.Add(currentMacAddress.Key, HardwareScanners.FormatMacAddress(currentMacAddress.Value));
                    }
                }
                // The packed key is turned back into text, so every MAC in managementDomain has an
                // entry in allMacAddresses before interfaces are matched.
                foreach (var macKey in managementDomain.Select(x => x.Key).Where(macKey => !allMacAddresses.ContainsKey(macKey)))
                {
                    allMacAddresses.Add(macKey, HardwareScanners.FormatMacAddress(GetMacAddressAsString(macKey)));
                }

                // The map is keyed by bridge port (last OID component) and holds interface
                // indexes. AssociateMacAddressesAndVlans joins through it from a MAC's port value
                // to an InterfaceInfo.Index.
                var bridgePort = SnmpWalkWrapper(provider, "1.3.6.1.2.1.17.1.4.1.2", vlanIndex, 20, false);
                vlanIndexToBridgePortByInterfaceDictionary.Add(vlanIndex, bridgePort);
            }
        }

        /// <summary>
        /// Does the same work as the per-VLAN scan, but once, with the community argument given as
        /// "" and under the fixed key "1".
        /// </summary>
        private static void GenerateMacAddressTables(SnmpProvider provider, Dictionary<string, string> associatedVlanIndexes, Dictionary<string, Dictionary<ulong, string>> vlanIndexToManagementDomainByInterfaceDictionary, Dictionary<ulong, string> allMacAddresses, Dictionary<string, Dictionary<string, string>> vlanIndexToBridgePortByInterfaceDictionary)
        {
            // The null value marks that the first walk found no VLANs.
            // CheckIfCiscoMacTableHasAdded tests exactly this one-entry, null-value shape.
            associatedVlanIndexes.Add("1", null);
            // Default macTable
            var managementDomain = GetMacAddressTable(provider, "1.3.6.1.2.1.17.4.3.1.2", "", 20);
            // Dynamically added entries, if they do not collide with a bridge's static entries.
            foreach (var currentMacAddress in GetMacAddressTable(provider, "1.3.6.1.2.1.17.7.1.2.2.1.2", "", 20)) // do not update existing mac addresses. This increses performance.
            {
                if (managementDomain.ContainsKey(currentMacAddress.Key))
                {
                    continue;
                }
                managementDomain.Add(currentMacAddress.Key, currentMacAddress.Value);
            }
            // Stored under "1" to match the placeholder key, so the main loop in GetSnmpInterfaces
            // finds this table.
            vlanIndexToManagementDomainByInterfaceDictionary.Add("1", managementDomain);

            foreach (var currentMacAddress in GetMacAddressTable(provider, "1.3.6.1.2.1.17.4.3.1.1", "", 20))
            {
                if (!allMacAddresses.ContainsKey(currentMacAddress.Key))
                {
                    allMacAddresses.Add(currentMacAddress.Key, HardwareScanners.FormatMacAddress(currentMacAddress.Value));
                }
            }
            foreach (var macKey in managementDomain.Select(static x => x.Key).Where(macKey => !allMacAddresses.ContainsKey(macKey)))
            {
                allMacAddresses.Add(macKey, HardwareScanners.FormatMacAddress(GetMacAddressAsString(macKey)));
            }

            // The bridge-port map is read once for the whole device, not per VLAN.
            var bridgePort = SnmpWalkWrapper(provider, "1.3.6.1.2.1.17.1.4.1.2", "", 20, false);
            vlanIndexToBridgePortByInterfaceDictionary.Add("1", bridgePort);
        }

        /// <summary>
        /// Builds one InterfaceInfo per row of the index walk and fills each attribute column by
        /// row key. If no rows come back, it falls back to a single Get for a lone MAC.
        /// </summary>
        private static List<InterfaceInfo> GetInterfaceTable(SnmpProvider provider)
        {
            // Rows are keyed by the last OID component, and Index is set from the walk value. Only
            // these keys receive data from the later walks.
            var psInterfaceDict = SnmpWalkWrapper(provider, "1.3.6.1.2.1.2.2.1.1", "", 20, false).ToDictionary(static mibInterface => mibInterface.Key, static mibInterface => new InterfaceInfo { Index = mibInterface.Value });
            int interfaceCount = psInterfaceDict.Count;
            // Without any index rows, at most one InterfaceInfo is returned. It carries only
            // PhysAddress, taken from a direct Get, and is left out when the text is blank or
            // "null".
            if (interfaceCount <= 0)
            {
                List<InterfaceInfo> results = new List<InterfaceInfo>();
                AsnType mac = provider.Get("1.3.6.1.2.1.2.2.1.6", "");
                if (mac != null)
                {
                    string mac_s = mac.ToString();
                    if (!(string.IsNullOrWhiteSpace(mac_s) || mac_s.Trim().ToLowerInvariant() == "null"))
                    {
                        results.Add(new InterfaceInfo { PhysAddress = mac_s });
                    }
                }
                return results;
            }

            // From here on each column walk is limited to the number of interfaces and falls back
            // to GetBulk when it returns no rows. Values whose key is not in the index walk are
            // dropped.
            var interfaceDescs = SnmpWalkWrapper(provider, "1.3.6.1.2.1.2.2.1.2", "", interfaceCount, true);
            foreach (var interfaceDesc in interfaceDescs.Where(x => psInterfaceDict.ContainsKey(x.Key)))
            {
                psInterfaceDict[interfaceDesc.Key].Descr = interfaceDesc.Value;
            }

            var interfaceTypes = SnmpWalkWrapper(provider, "1.3.6.1.2.1.2.2.1.3", "", interfaceCount, true);
            foreach (var interfaceType in interfaceTypes.Where(x => psInterfaceDict.ContainsKey(x.Key)))
            {
                psInterfaceDict[interfaceType.Key].Type = interfaceType.Value;
            }

            var interfaceMTUs = SnmpWalkWrapper(provider, "1.3.6.1.2.1.2.2.1.4", "", interfaceCount, true);
            foreach (var interfaceMTU in interfaceMTUs.Where(x => psInterfaceDict.ContainsKey(x.Key)))
            {
                psInterfaceDict[interfaceMTU.Key].MTU = interfaceMTU.Value;
            }

            var interfaceSpeeds = SnmpWalkWrapper(provider, "1.3.6.1.2.1.2.2.1.5", "", interfaceCount, true);
            foreach (var interfaceSpeed in interfaceSpeeds.Where(x => psInterfaceDict.ContainsKey(x.Key)))
            {
                psInterfaceDict[interfaceSpeed.Key].Speed = interfaceSpeed.Value;
            }

            foreach (var interfaceMAC in SnmpWalkWrapper(provider, "1.3.6.1.2.1.2.2.1.6", "", interfaceCount, true).Where(x => psInterfaceDict.ContainsKey(x.Key)))
            {
                // Only the MAC column is passed through FormatMacAddress. The other columns keep
                // the agent's text unchanged.
                psInterfaceDict[interfaceMAC.Key].PhysAddress = HardwareScanners.FormatMacAddress(interfaceMAC.Value);
            }

            var interfaceAdminStatus = SnmpWalkWrapper(provider, "1.3.6.1.2.1.2.2.1.7", "", interfaceCount, true);
            foreach (var interfaceStatus in interfaceAdminStatus.Where(x => psInterfaceDict.ContainsKey(x.Key)))
            {
                psInterfaceDict[interfaceStatus.Key].AdminStatus = interfaceStatus.Value;
            }

            var interfaceOperStatus = SnmpWalkWrapper(provider, "1.3.6.1.2.1.2.2.1.8", "", interfaceCount, true);
            foreach (var interfaceStatus in interfaceOperStatus.Where(x => psInterfaceDict.ContainsKey(x.Key)))
            {
                psInterfaceDict[interfaceStatus.Key].OperStatus = interfaceStatus.Value;
            }

            var aliases = SnmpWalkWrapper(provider, "1.3.6.1.2.1.31.1.1.1.18", "", interfaceCount, true);
            foreach (var alias in aliases.Where(x => psInterfaceDict.ContainsKey(x.Key)))
            {
                psInterfaceDict[alias.Key].Alias = alias.Value;
            }

            var interfaceNames = SnmpWalkWrapper(provider, "1.3.6.1.2.1.31.1.1.1.1", "", interfaceCount, true);
            foreach (var interfaceName in interfaceNames.Where(x => psInterfaceDict.ContainsKey(x.Key)))
            {
                psInterfaceDict[interfaceName.Key].Name = interfaceName.Value;
            }

            var interfaceHighSpeeds = SnmpWalkWrapper(provider, "1.3.6.1.2.1.31.1.1.1.15", "", interfaceCount, true);
            foreach (var highspeed in interfaceHighSpeeds.Where(x => psInterfaceDict.ContainsKey(x.Key)))
            {
                psInterfaceDict[highspeed.Key].HighSpeed = highspeed.Value;
            }

            // Any interface whose PhysAddress equals this exact literal is fetched again with a
            // direct Get on the MAC column plus its Index. That new value is stored unformatted.
            foreach (var iface in psInterfaceDict.Values.Where(static x => x.PhysAddress == "00 01 00 00 00 00"))
            {
                var interfaceMAC = provider.Get("1.3.6.1.2.1.2.2.1.6." + iface.Index, "");
                iface.PhysAddress = interfaceMAC.ToString();
            }
            // Every row from the index walk is returned, even when some attribute walks gave it
            // nothing.
            return psInterfaceDict.Values.ToList();
        }
    }
}
