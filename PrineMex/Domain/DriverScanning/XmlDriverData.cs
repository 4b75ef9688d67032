using System.Collections.Generic;

namespace PrineMex.Domain.DriverScanning
{
    /// <summary>
    /// The drivers that a scan document holds, by section (Constants.PnpSignedDriversSection,
    /// PrinterDriversSection, SystemDriversSection); a skipped section is not present.
    /// </summary>
    public class XmlDriverData
    {
        public Dictionary<string, List<WindowsDriver>> Sections { get; } = new Dictionary<string, List<WindowsDriver>>();
    }
}
