namespace PrineMex.Domain.Recognition
{
    /// <summary>
    /// An operating system of the catalog that recognition names by id (tsysCatalogOS).
    /// </summary>
    public class CatalogOs
    {
        public int Id { get; set; }
        public string FullName { get; set; }
    }
}
