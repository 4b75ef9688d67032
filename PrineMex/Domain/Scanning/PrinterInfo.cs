using System.Collections.Generic;

namespace PrineMex.Domain.Scanning
{
    /// <summary>
    /// What a printer told over SNMP: its status, page counters and toners.
    /// </summary>
    public class PrinterInfo
    {
        public string PrinterStatus { get; set; } = string.Empty;
        public string PrintedPages { get; set; } = string.Empty;
        public string PrintedColorPages { get; set; } = string.Empty;
        public string PrintedMonoPages { get; set; } = string.Empty;
        public List<Toner> Toners { get; set; } = new List<Toner>();
    }
}
