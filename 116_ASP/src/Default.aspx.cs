/*
 * Gives the admin-only page markup the shared helpdesk look table and the list of font families
 * installed on the server.
 */
using System;

public partial class configuration_HelpdeskLook_Default : LS.NoViewStatePage
{
    public System.Data.DataTable look;
    public System.Drawing.FontFamily[] fontFamilies;

    protected void Page_Load(object sender, EventArgs e)
    {
        // The role check comes first, ahead of any data loading.
        LS.User.Current().CheckRoleRedirect(LS.Enums.Permission.Admin);

        look = (System.Data.DataTable)Application["hdlook"];

        System.Drawing.Text.InstalledFontCollection fonts = new System.Drawing.Text.InstalledFontCollection();
        fontFamilies = fonts.Families;
    }
}
