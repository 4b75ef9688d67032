/*
 * Handles the credential actions page. Each request first checks the deployment permission. On a
 * first load whose action is "editcred", the page parses the query-string id and loads that
 * credential into Credential. Every request, postback or not, then passes ScanServers and
 * Servers64Bit by ref to Credentialsactions.Load so that method can fill them.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Web;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using LS.CF;
using LS.DAL;
using LS.Enums;
using LS.Models;

public partial class configuration_Credentials_credentialsactions : LS.NoViewStatePage, System.Web.SessionState.IRequiresSessionState
{
    public List<string> Servers64Bit = new List<string> { };
    public Credential Credential;
    public DataTable ScanServers;

    protected void Page_Load(object sender, EventArgs e)
    {
        LS.User.Current().CheckRoleRedirect(Permission.Page_Deployment_DeployProgram);
        if (!IsPostBack)
        {
            if (Request["action"] == "editcred")
            {
                // int.Parse throws if the id is missing or not numeric. The action itself can come
                // from any request collection, but the id is read only from the query string.
                int id = int.Parse(Request.QueryString["id"]);
                Credential = Credentialsactions.LoadCredential(id);
            }
        }
        Credentialsactions.Load(sender, e, ref ScanServers, ref Servers64Bit);
    }
}
