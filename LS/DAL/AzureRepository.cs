namespace LS.DAL
{
    /// <summary>The Azure resources of the assets.</summary>
    public class AzureRepository
    {
    }
}
