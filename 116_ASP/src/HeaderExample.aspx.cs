/*
 * Feeds an admin-only header preview the first file name in the helpdesk logo folder and the
 * shared look table.
 */
using System;

public partial class configuration_HelpdeskLook_HeaderExample : LS.NoViewStatePage
{
    public string hdlogo = "";
    public System.Data.DataTable hdheader = new System.Data.DataTable();

    protected void Page_Load(object sender, EventArgs e)
    {
        LS.User.Current().CheckRoleRedirect(LS.Enums.Permission.Admin);

        System.IO.DirectoryInfo dirinfo = new System.IO.DirectoryInfo(LS.Enums.FolderMethods.GetPath(LS.Enums.LSFolder.HelpdeskLogo));
        // If the folder holds no file or is missing, hdlogo stays an empty string.
        try
        {
            hdlogo = dirinfo.GetFiles()[0].Name;
        }
        catch{ }

        hdheader = (System.Data.DataTable)Application["hdlook"];
    }
}
