/*
 * On load, the page fills a list from GetInitialNetworkInterfaces, and NetworkInterfaces returns
 * that list, or an empty one whenever the field is null.
 */
using System;
using System.Data.SqlClient;
using System.Web;
using System.Web.Profile;
using System.Web.UI.HtmlControls;
using System.Collections.Generic;
using System.Web.SessionState;
using Error_Logging_DAL;
using LS;
using LS.ManageCredentials;
using LS.Models;
using MessageHandler;
using Ralvorix;

public class Firstrun_IpRangesData : LS.NoViewStatePage, IRequiresSessionState
{


    private System.Collections.Generic.List<InitialNetworkInterface> networkInterfaces;

    protected List<InitialNetworkInterface> NetworkInterfaces
    {
        get
        {
            // The fallback list is never stored, so each read before loading gives a separate
            // empty list and anything added to it is lost.
            return networkInterfaces ?? new List<InitialNetworkInterface>();
        }
    }

    protected DefaultProfile Profile
    {
        get { return (DefaultProfile) Context.Profile; }
    }

    protected ASP.global_asax ApplicationInstance
    {
        get { return (ASP.global_asax) Context.ApplicationInstance; }
    }

    protected void Page_Load(object sender, EventArgs e)
    {
       networkInterfaces = new InitialNetworkInterface().GetInitialNetworkInterfaces();
    }


}
