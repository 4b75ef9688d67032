/*
 * On each load, the page passes its public ServerName field by reference to
 * FirstRun.GetFirstRunBuiltInCredentialNecessaryData, which may set it; Profile and
 * ApplicationInstance cast the context's objects to typed ones.
 */
using System;
using System.Data.SqlClient;
using System.Web.Profile;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.SessionState;
using Error_Logging_DAL;
using LS;
using LS.ManageCredentials;
using LS.WS;
using MessageHandler;
using Ralvorix;
public class Firstrun_AdminCredentials : LS.NoViewStatePage, IRequiresSessionState
{
    /// <summary>
    /// Null on every new request until the Page_Load call assigns it.
    /// </summary>
    public string ServerName;
    protected DefaultProfile Profile
    {
        get { return (DefaultProfile)Context.Profile; }
    }

    protected ASP.global_asax ApplicationInstance
    {
        get { return (ASP.global_asax)Context.ApplicationInstance; }
    }
    protected void Page_Load(object sender, EventArgs e)
    {
        FirstRun.GetFirstRunBuiltInCredentialNecessaryData(ref ServerName);
    }
}
