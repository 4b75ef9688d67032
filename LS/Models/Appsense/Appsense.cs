namespace LS.Models.Appsense
{
    /// <summary>An asset's AppSense agent data; asset.master imports the type under the alias Appsense.</summary>
    public class Appsense
    {
    }
}
