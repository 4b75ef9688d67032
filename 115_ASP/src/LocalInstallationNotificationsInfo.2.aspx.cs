using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using LS;

public partial class LocalInstallationNotificationsInfo : System.Web.UI.Page
{
}
