using System.Collections.Generic;

namespace LS.Models.Assets.Hardware
{
    /// <summary>The settings of a section of the hardware pages (the address's maindet) for its subsections.</summary>
    public class HardwareSettings
    {
        public string MainDet;
        public List<HardwarePageSettings> SubDetSettings = new List<HardwarePageSettings>();
    }
}
