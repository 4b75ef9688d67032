using System;
using System.Web.UI;
using LS.Utils.ExtensionMethods;
using System.Web.UI.WebControls;
using System.Data;

public partial class Configuration_Emailalerts_Emailactions : NoViewStatePage
{

    public int AlertID = 0;

    public DataTable Result, dt;

    protected void Page_Load(object sender, EventArgs e)
    {

        User.Current().CheckRoleRedirect(LS.Enums.Permission.ViewConfig);     
        CF.Emailactions.Load(ref Result);       

    }
    

}
