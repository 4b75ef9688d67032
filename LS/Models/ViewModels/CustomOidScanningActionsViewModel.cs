namespace LS.Models.ViewModels
{
    /// <summary>What the custom OID scanning actions (CustomOidScanningActions.aspx) load for their forms.</summary>
    public class CustomOidScanningActionsViewModel
    {
    }
}
