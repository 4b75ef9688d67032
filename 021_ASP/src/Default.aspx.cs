/*
 * Guards a ticket-content configuration page and loads its lookup data. On each load it first
 * checks the current user's website-access permission, then fills public tables with ticket types,
 * states, priorities, icons, agents, setup, teams and template categories for the page markup to
 * read.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.Profile;
using System.Web.Security;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Data;

public class configuration_TicketContent_Default : LS.NoViewStatePage, IReadOnlySessionState, IRequiresSessionState
{
    #region Variables

     /// <summary>
     /// Both static readonly arrays are computed once, when the type is initialized, and shared by
     /// every request.
     /// </summary>
     public static readonly string[] Metrocolors = LS.LSColors.MetroColors1();
      public static readonly string[] Metrocolors2 = LS.LSColors.MetroColors2();
        public DataTable DsTypes;
        public DataTable DsStates;

        public DataTable DsPriorities;
        public List<string> icons;
        public DataTable DsAgents;
        public DataTable DsSetup;

        public DataTable DsTeams;
        public DataTable DsTemplateCategories;
    #endregion

    protected DefaultProfile Profile
    {
        get
        {
            return (DefaultProfile)this.Context.Profile;
        }
    }

    protected ASP.global_asax ApplicationInstance
    {
        get
        {
            return (ASP.global_asax)this.Context.ApplicationInstance;
        }
    }

    #region init, load

    protected void Page_Load(object sender, EventArgs e)
    {
        // The permission check runs before any data is loaded.
        LS.User.Current().CheckRoleRedirect(LS.Enums.Permission.WEBSITE_ACCESS);
        // Passing by ref lets Load assign every field; the fields stay null until this call runs.
        LS.WS.TicketContent.Load(ref DsTypes, ref DsStates, ref DsPriorities, ref icons, ref DsAgents, ref DsSetup, ref DsTeams, ref DsTemplateCategories);


     }

    #endregion

  
}
