using System.Web.UI;
using System.Web.UI.WebControls;
using LS;
using LS.Gui;
using LS.Gui.Menu;
using LS.Collections;
using LS.Enums;
using LS.Config;
using LS.Controllers;
using LS.Gui.Pagination;

public partial class Asset_SCCM_Sccm : LS.NoViewStateMasterPage
{
}
