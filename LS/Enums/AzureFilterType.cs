namespace LS.Enums
{
    /// <summary>What an Azure scanning target's filter names: all of the subscription, or a resource group.</summary>
    public enum AzureFilterType
    {
        all = 0,
        resgroup = 1
    }
}
