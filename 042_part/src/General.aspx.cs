/*
 * Loads the Exchange data of the user named by the "userId" request value, after checking the
 * viewer's role and that the cached license grants feature access; the public field holds the
 * result for the page.
 */
using System;
using System.Web;
using LS.Controllers;
using System.Web.UI.WebControls;
using LS;
using LS.DAL;
using LS.Controllers.Exchange;
using LS.Enums;

public partial class User_Tabs_Exchange_General : LS.NoViewStatePage
{
    private static ExchangeUserController ExchangeUserController = new ExchangeUserController(new ExchangeUserRepository(), new ExchangeServerController(new ExchangeServerRepository()));
    /// <summary>
    /// Stays null when the license denies feature access.
    /// </summary>
    public LS.Models.Exchange.ExchangeUser UserExchangeData;

    protected void Page_Load(object sender, EventArgs e)
    {
        LS.User.Current().CheckRoleRedirect(LS.Enums.Permission.CanViewSoftware);

        var license = (LS.License)LS.Controllers.CacheController.GetFromCache(LS.Enums.CacheItem.LicenseValid); 
        if (license.HasAccessToFeatures())
        {
            // A missing "userId" converts to 0; a non-numeric one throws FormatException.
            UserExchangeData = ExchangeUserController.GetExchangeUser(Convert.ToInt32(Request["userId"]));
        }
    }
}
