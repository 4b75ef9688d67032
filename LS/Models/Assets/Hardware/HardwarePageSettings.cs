using System.Collections.Generic;

namespace LS.Models.Assets.Hardware
{
    /// <summary>How a hardware page shows a subsection (the address's subdet): its title, its columns' names and the templates of its extra rows.</summary>
    public class HardwarePageSettings
    {
        public string SubDet;
        public string Title;
        public List<HardwareFieldSettings> FieldSettings;
        public List<HardwareFieldSettings> ExtraFieldSettings;
    }
}
