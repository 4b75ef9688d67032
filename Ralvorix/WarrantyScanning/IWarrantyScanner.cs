using System.Collections.Generic;
using PrineMex.Domain.Scanning;

namespace Ralvorix.WarrantyScanning
{
    /// <summary>
    /// The client of one maker's warranty site.
    /// </summary>
    public interface IWarrantyScanner
    {
        WarrantyManufacturer Manufacturer { get; }

        /// <summary>
        /// The warranties of the asset (by its serial number); the site is reached through the proxy
        /// and timeout given.
        /// </summary>
        List<Warranty> GetWarranties(IScanningAsset asset, System.Net.IWebProxy proxy, int timeOut);
    }
}
