using LS.Models.Azure;

public partial class Asset_AzureSummary_Network : System.Web.UI.Page
{
}
