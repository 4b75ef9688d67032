using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

public partial class configuration_HelpdeskUsers_HelpdeskUsersActions : System.Web.UI.Page
{
}
