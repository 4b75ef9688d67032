/*
 * Names the warranty fields, each with a Description label that reflection can read.
 */
using System.ComponentModel;

namespace PrineMex.WarrantyScanning.Helper
{
    public enum LenovoWarrantyField
    {
        /// <summary>
        /// Labels can differ from member names: EndDate carries End, StartDate carries Start and
        /// Sla carries SLA.
        /// </summary>
        [Description("End")]
        EndDate = 0,
        [Description("Start")]
        StartDate = 1,
        [Description("Name")]
        Name = 2,
        [Description("SLA")]
        Sla = 3,
        [Description("Description")]
        Description = 4,
        [Description("CountryCode")]
        CountryCode = 5,
        [Description("CountryName")]
        CountryName = 6,
        [Description("AssetLocation")]
        AssetLocation = 7
    }
}
