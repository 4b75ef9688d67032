using System.Web.UI;
using System.Web.UI.WebControls;
using AjaxControlToolkit;
using AjaxControlToolkit.HTMLEditor.ToolbarButton;
using LS;
using LS.Gui;
using LS.Gui.Menu;
using LS.Controllers;
using LS.Collections;
using LS.Enums;
using LS.Enums.HotlinksManager;
using LS.Config;
using LS.Cache;

public partial class main : LS.MasterPage
{
}
