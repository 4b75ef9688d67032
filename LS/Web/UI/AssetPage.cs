using System.Web.SessionState;

namespace LS.Web.UI
{
    /// <summary>The base of the pages that show an asset inside asset.master (AssetExchange.aspx, AssetSoftware.aspx).</summary>
    public class AssetPage : NoViewStatePage, IRequiresSessionState
    {
    }
}
