using System;
using System.Collections.Generic;

namespace LS.Models.Ot
{
    /// <summary>A bus of an OT (operational technology) module (tblOTBusConfig): its slots and the modules in them.</summary>
    public class OtBusConfig
    {
        public Guid Id;
        public Guid? ModuleId;
        public int Index;
        public string Name;
        public int MaxSize;
        public LS.Enums.BusType Type;
        public int ModuleStartIndex;
        public List<OtModule> OtModules = new List<OtModule>();
    }
}
