using System;

namespace Ralvorix.WarrantyScanning
{
    /// <summary>
    /// One warranty of an asset as a maker's warranty site reports it.
    /// </summary>
    public class Warranty
    {
        public DateTime? WarrantyStartDate { get; set; }

        public DateTime? WarrantyEndDate { get; set; }

        public string ServiceType { get; set; }

        public string PurchaseCountry { get; set; }

        public DateTime? ShipDate { get; set; }
    }
}
