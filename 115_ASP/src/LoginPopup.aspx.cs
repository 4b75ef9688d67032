/*
 * Picks the first localpopuponlogin user info entry for this page.
 */
using System.Linq;
using LS;

public partial class MainMaster_LoginPopup : System.Web.UI.Page
{
    /// <summary>
    /// Re-queried on each read; null when no entry matches.
    /// </summary>
    protected UserInfo LoginPopup => UserInfos.UserInfos
        .Where(ui => ui.Type == LS.Enums.UserInfoTypes.localpopuponlogin)
        .FirstOrDefault();
}
