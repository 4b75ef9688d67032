/*
 * Lists the keyboard layouts recorded for one asset. After the view-permission check, it parses
 * AssetID and passes it to a static controller shared by all requests, whose result fills the
 * public list the markup renders.
 */
using System;
using System.Collections.Generic;
using System.Web.Profile;
using LS;
using LS.Controllers;
using LS.Enums;
using LS.Models;

public partial class Asset_Summary_KeyboardLayouts : NoViewStatePage
{
    // Controllers
    private static KeyboardLayoutController KeyboardLayoutController = new KeyboardLayoutController();

    public List<KeyboardLayout> KeyboardLayouts = new List<KeyboardLayout>();

    protected DefaultProfile Profile { get { return (DefaultProfile)Context.Profile; } }
    protected ASP.global_asax ApplicationInstance { get { return (ASP.global_asax)(Context.ApplicationInstance); } }

    protected void Page_Load(object sender, EventArgs e)
    {
        LS.User.Current().CheckRoleRedirect(Permission.View);
        // A missing or non-numeric AssetID makes int.Parse throw before the controller is called.
        KeyboardLayouts = KeyboardLayoutController.GetKeyboardLayouts(int.Parse(Request["AssetID"]));
    }
}
