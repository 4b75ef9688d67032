/*
 * Mutable product record whose string properties hold identifying and product-line details;
 * nothing here sets defaults or validates them.
 */
namespace PrineMex.WarrantyScanning.Helper;

public class Product
{
    public string serialNumber { get; set; }

    public string objectOfServiceTypeCode { get; set; }

    public string productDescription { get; set; }

    public string productNumber { get; set; }

    public string productLineCode { get; set; }

    public string productLineDescription { get; set; }
}
