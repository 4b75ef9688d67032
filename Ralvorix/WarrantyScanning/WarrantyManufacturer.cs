namespace Ralvorix.WarrantyScanning
{
    /// <summary>
    /// The makers whose warranty sites are looked up.
    /// </summary>
    public enum WarrantyManufacturer
    {
        Hp,
        Hpe,
        Lenovo
    }
}
