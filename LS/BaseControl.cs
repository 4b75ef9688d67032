namespace LS
{
    /// <summary>The base of the dashboard's widgets: pages that the dashboard loads into its boxes.</summary>
    public class BaseControl : NoViewStatePage
    {
    }
}
