/*
 * Picks the first featurebox entry from the shared user info list for this page.
 */
using LS.Utility;
using System.Linq;
using System.Web.UI.HtmlControls;

public partial class MainMaster_CloudInfo : LS.Pages.BasePage
{
    /// <summary>
    /// The list is re-queried on each read, and the result is null if no entry matches.
    /// </summary>
    protected LS.UserInfo Info => LS.UserInfos.UserInfos
        .Where(ui => ui.Type == LS.Enums.UserInfoTypes.featurebox)
        .FirstOrDefault();
}
