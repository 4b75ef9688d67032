/*
 * Checks the AdminConfig permission, then stores both database tables and the actions folder's
 * file list in public fields; ConvertChecked turns a boolean string into an HTML checked
 * attribute.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data;
using System.IO;
using LS;
using Enums = LS.Enums;

public partial class Configuration_UserPages_Default : NoViewStatePage
{
    public DataTable Tsysadmins;
    public DataTable Tsysuseractions;
    public FileInfo[] Iconlist;

    protected void Page_Load(object sender, EventArgs e)
    {
        LS.User.Current().CheckRoleRedirect(Enums.Permission.AdminConfig);

        Tsysadmins = DB.ExecuteDataset("SELECT * FROM tsysadmins");
        Tsysuseractions = DB.ExecuteDataset("SELECT * FROM tsysuseractions");

        DirectoryInfo dif = new DirectoryInfo(Server.MapPath("~/actions"));
        Iconlist = dif.GetFiles();
    }

    public string ConvertChecked(string s)
    {
        bool a = false;
        // "True" in any letter case gives the attribute; "1", "yes" or null fail parsing, leave a
        // false and give an empty string.
        bool.TryParse(s, out a);
        if (a)
           return "checked='checked'";
        else return "";
    }
}
