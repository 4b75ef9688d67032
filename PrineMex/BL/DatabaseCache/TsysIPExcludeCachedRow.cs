using PrineMex.Utilities.IpAddresses;

namespace PrineMex.BL.DatabaseCache
{
    /// <summary>
    /// One IP exclusion (tsysIPExclude.IPAddress): one address, or a range "start-end".
    /// </summary>
    public class TsysIPExcludeCachedRow
    {
        public string Id { get; set; }

        /// <summary>
        /// Whether the address is the excluded one or lies between the range's ends, both
        /// included; text that is no IPv4 address is in no range.
        /// </summary>
        public bool InRange(string ipAddress)
        {
            string[] ends = (Id ?? string.Empty).Split('-');
            long? address = IpTools.IPtoIPnumeric(ipAddress?.Trim());
            long? start = IpTools.IPtoIPnumeric(ends[0].Trim());
            long? end = IpTools.IPtoIPnumeric(ends[ends.Length - 1].Trim());
            return address.HasValue && start.HasValue && end.HasValue && start <= address && address <= end;
        }
    }
}
