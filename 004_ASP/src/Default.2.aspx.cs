public partial class configuration_HelpdeskUsers_Default : System.Web.UI.Page
{
}
