// Stand-in for a maker's warranty web service, which can't be reached here: every lookup fails as
// a site whose name can't be resolved does. No address is contacted.
using System.Collections.Generic;
using System.Net;
using PrineMex.Domain.Scanning;
using Ralvorix.WarrantyScanning;

namespace Stubs.WarrantySites
{
    public class UnreachableWarrantyScanner : IWarrantyScanner
    {
        public UnreachableWarrantyScanner(WarrantyManufacturer manufacturer)
        {
            this.Manufacturer = manufacturer;
        }

        public WarrantyManufacturer Manufacturer { get; }

        public List<Warranty> GetWarranties(IScanningAsset asset, IWebProxy proxy, int timeOut)
        {
            throw new WebException("The remote name could not be resolved", WebExceptionStatus.NameResolutionFailure);
        }
    }
}
