/*
 * Checks the Configuration permission, then copies the shared running-session dictionary under its
 * application lock, keeping one session per domain, user name and IP combination. It then reads
 * banner, layout, website access, request protocol and cloud configuration state into public
 * fields.
 */
using LS;
using System;
using System.Data;
using System.Collections.Generic;
using LS.Enums;
using System.Linq;
using LS.Models;
using LS.Controllers;
using LS.DAL;


public partial class configuration_WebUsers_Default : LS.NoViewStatePage
{
    public Dictionary<string, WebUser> sessions;
    public string banner="";
    public DataTable config = new DataTable();
    public bool showbanner;
    public DataRow customlayout;
    public string WebsiteAccess;
    public bool HasCloudConfiguration;

    protected void Page_Load(object sender, EventArgs e)
    {
        LS.User.Current().CheckRoleRedirect(LS.Enums.Permission.Configuration);
        
        sessions = new Dictionary<string, WebUser>();
        
        
        lock (Application["lock_runningSessions"]) {
            var runningSessions = (Dictionary<string, WebUser>)Application["runningSessions"];
            foreach (var pair in runningSessions)
            {
                // Duplicates with different keys are dropped, so the first session enumerated for
                // a given domain, user and IP is the one kept.
                if (!sessions.Any(x => (x.Value.UserDomain == pair.Value.UserDomain
                    && x.Value.UserName == pair.Value.UserName && x.Value.IP == pair.Value.IP)))
                {
                    sessions.Add(pair.Key, pair.Value);
                }
            }
        }

        config = DB.ExecuteDataset("SELECT banner, showbanner, adminlogin, ForceHttps FROM TsysConfig");
        // Takes the first row, so this throws if the layout table is empty.
        customlayout = DB.ExecuteDataset("SELECT * FROM TsysCustomLayout").Rows[0];

        WebsiteAccess = DB.ExecuteDataset("SELECT TOP 1 WebsiteAccess FROM tsysConfig").Rows[0]["WebsiteAccess"].ToString();
        Protocol = System.Web.HttpContext.Current.Request.IsSecureConnection ? "HTTPS" : "HTTP";

        HasCloudConfiguration = new CloudConfigurationController(new CloudConfigurationRepository()).GetHasCloudConfiguration();
    }
    public string Protocol;
}
