using System.Web;
using System.Web.Profile;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using LS;
using ASP;
using System.Net.NetworkInformation;

public partial class cleditor_CleditorActions : LS.NoViewStatePage
{
}
