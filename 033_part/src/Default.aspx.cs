/*
 * Checks the product key scanning permission, then loads all TsysSerials rows ordered by Product
 * into a public table for the page markup; ConvertChecked turns a boolean string into a checkbox
 * attribute.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using LS;
using Enums = LS.Enums;
using MySql.Data.MySqlClient;

public partial class Software_ProductKeys_Default : NoViewStatePage
{
    public DataTable Productkeys;

    protected void Page_Load(object sender, EventArgs e)
    {
        LS.User.Current().CheckRoleRedirect(Enums.Permission.ConfigureProductKeyScanning);
        Productkeys = DB.ExecuteDataset("SELECT * FROM TsysSerials ORDER BY Product");
    }

    public string ConvertChecked(string s)
    {
        // Boolean.Parse throws on any text other than True or False, ignoring case and surrounding
        // spaces.
        Boolean b = Boolean.Parse(s);
        if (b == true)
            return "checked='checked'";
        return "";
    }
}
