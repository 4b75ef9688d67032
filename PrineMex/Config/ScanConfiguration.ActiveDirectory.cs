using System.Collections.Generic;
using PrineMex.BL.DatabaseCache;

namespace PrineMex.Config
{
    public partial class ScanConfiguration
    {
        private TsysUserScheduleCache tsysUserSchedule;

        public TsysUserScheduleCache TsysUserSchedule => tsysUserSchedule ??= new TsysUserScheduleCache(this);

        /// <summary>
        /// The directory sites whose domain controllers a domain scan may use; empty means every
        /// site. No file shows where sites are chosen, so none is: every site counts.
        /// </summary>
        public List<string> GetAllowedSites(string netbiosDomain)
        {
            return new List<string>();
        }
    }
}
