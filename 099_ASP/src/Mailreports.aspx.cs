using System;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Data;



public partial class Configuration_Emailalerts_Mailreports : NoViewStatePage
{
    
    public DataTable Results { get; private set; }

    protected void Page_Load(object sender, EventArgs e)
    {

        User.Current().CheckRoleRedirect(LS.Enums.Permission.ViewConfig);     


        if (!IsPostBack)
        {
            Results = LS.DB.ExecuteDataset("Select * From tsysreports  WHERE Sendmail=0 OR Sendmail IS NULL  ORDER BY Reporttitle");
        }
        else
        {
           
          CF.Emailactions.Addreport(sender, e);
        }   
    }
    
}
