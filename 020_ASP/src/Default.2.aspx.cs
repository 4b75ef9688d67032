/*
 * Checks a permission on load and gives its markup a query-string scanning type and a checkbox
 * attribute helper.
 */
using System;
using LS;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using LS.Enums;

public partial class Scanning_CustomScanning_Default : System.Web.UI.Page
{
    protected CustomScanningType Type
    {
        get
        {
            int value = 0;
            // Missing or non-numeric "type" leaves 0; Enum.ToObject does not check that the number
            // is a defined member.
            int.TryParse(Request.QueryString["type"], out value);
            return (CustomScanningType)Enum.ToObject(typeof(CustomScanningType), value);
        }
    }
    
	protected void Page_Load(object sender, EventArgs e)
	{
		LS.User.Current().CheckRoleRedirect(Permission.TabCustomScanToolsManage);
	    
	}

    protected string ConvertChecked(string str)
    {
        return str.Equals("1") ? "checked='checked'" : "";
    }
}
