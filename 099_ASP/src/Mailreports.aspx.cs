/*
 * Lists reports for mailing after a ViewConfig permission check. On a postback, the page instead
 * hands the request to LS.CF.Emailactions.Addreport.
 */
using System;
using LS;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Data;



public partial class Configuration_Emailalerts_Mailreports : NoViewStatePage, System.Web.SessionState.IRequiresSessionState
{
    
    public DataTable Results { get; private set; }

    protected void Page_Load(object sender, EventArgs e)
    {

        LS.User.Current().CheckRoleRedirect(LS.Enums.Permission.ViewConfig);     


        // Only the first request queries reports whose Sendmail is 0 or NULL, ordered by title. On
        // a postback, Results stays null.
        if (!IsPostBack)
        {
            Results = LS.DB.ExecuteDataset("Select * From tsysreports  WHERE Sendmail=0 OR Sendmail IS NULL  ORDER BY Reporttitle");
        }
        else
        {
           
          LS.CF.Emailactions.Addreport(sender, e);
        }   
    }
    
}
