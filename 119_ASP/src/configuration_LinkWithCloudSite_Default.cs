using System.Security;
using System.Web;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using Ralvorix.FeatureToggles;
using LS.Utility;

/// <summary>
/// LinkWithCloudSite_Default
/// </summary>

public partial class configuration_LinkWithCloudSite_Default : LSPage
{
}
