/*
 * Product key actions page that checks the same product key scanning permission as the list page,
 * then passes its own sender and event arguments unchanged to ProductKeysActions.Load.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using LS;
using CF = LS.CF;
using Enums = LS.Enums;
using MySql.Data.MySqlClient;

public partial class Configuration_ProductKeys_ProductKeysActions : NoViewStatePage
{
    //these are only here for the intellisense to recognize the control.
    protected TextBox Product;
    protected TextBox Regkey;
    protected TextBox value;
    protected DropDownList Type;
    protected CheckBox Variations;
    protected CheckBox Enabled;

    protected void Page_Load(object sender, EventArgs e)
    {
        // The role check runs before the action handling is called.
        LS.User.Current().CheckRoleRedirect(Enums.Permission.ConfigureProductKeyScanning);
        CF.ProductKeysActions.Load(sender, e);
    }
  
}
