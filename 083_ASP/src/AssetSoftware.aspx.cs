using System.Web;
using System.Web.Security;
using LsExtensions;
using LS.Enums;

public partial class AssetSoftware : LS.Web.UI.AssetPage
{
}
