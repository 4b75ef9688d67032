/*
 * Returns the warranty scanner that matches a given manufacturer value.
 */
using Ralvorix.WarrantyScanning;

namespace PrineMex.Interfaces
{
    public interface IWarrantyScannerFactory
    {
        IWarrantyScanner GetWarrantyScanner(WarrantyManufacturer manufacturer);
    }
}
