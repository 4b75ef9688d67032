using System.Resources;

/// <summary>
/// The service's embedded resources (vendor lists, database scripts). In the global namespace:
/// MacVendors and VenderOids name it without a using.
/// </summary>
public static class ResourceStrings
{
    private static readonly ResourceManager ResourceManager = new ResourceManager("PrineMex.Resources", typeof(ResourceStrings).Assembly);

    public static ResourceManager GetResourceManager()
    {
        return ResourceManager;
    }

    /// <summary>
    /// The license whitelist resource; null when this build has none.
    /// </summary>
    public static string GetWhitelist()
    {
        try
        {
            return ResourceManager.GetString("Whitelist");
        }
        catch (MissingManifestResourceException)
        {
            return null;
        }
    }
}
