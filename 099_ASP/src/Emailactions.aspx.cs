/*
 * Shows the e-mail actions page. Page_Load first runs the ViewConfig permission check, then has
 * LS.CF.Emailactions.Load fill Result by reference.
 */
using System;
using LS;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data;

public partial class Configuration_Emailalerts_Emailactions : NoViewStatePage, System.Web.SessionState.IRequiresSessionState
{

    public int AlertID = 0;

    public DataTable Result, dt;

    protected TextBox Mailgroup, Members, Filter;
    protected System.Web.UI.HtmlControls.HtmlForm frmaddmailreport, frmAddeventlogalert, frmAddfilter, Form1;
    protected ListView lstreports, lstAlertDetails;

    protected void Page_Load(object sender, EventArgs e)
    {

        LS.User.Current().CheckRoleRedirect(LS.Enums.Permission.ViewConfig);     
        LS.CF.Emailactions.Load(ref Result);       

    }
    

}
