/*
 * Gives the page a top bar view model.
 */
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using LS;
using LS.Models;

public partial class MainMaster_TopBar : System.Web.UI.Page
{
    /// <summary>
    /// Built once when each page instance is created.
    /// </summary>
    protected TopBarViewModel ViewModel { get; } = TopBarViewModel.GetViewModel();
}
