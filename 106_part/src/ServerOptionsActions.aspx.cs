/*
 * Serves a page that runs a SuperUser permission check, then fills its public fields with the
 * action, scan servers and their count, server name, service-down flag and warranty tracker in one
 * ServerOptionsActions.Load call.
 */
using System;
using System.Collections.Generic;
using NPoco;
using LS.CF;
using LS.Models;
using LS.Enums;
using LS.Conditions;
using LS.Conditions.LSQuery;
using LS.Directory;
using Ralvorix.FeatureToggles;
using Newtonsoft.Json;
using System.Security;


public partial class configuration_ServerOptions_ServerOptionsActions : LS.NoViewStatePage
{
    #region Default 

    protected void Page_Load(object sender, EventArgs e)
    {
        // This check comes first, so it runs before any server data is loaded.
        LS.User.Current().CheckRoleRedirect(Permission.SuperUser);

        // Because these are out arguments, Load must assign every field, so the ScanServers list
        // created at its declaration is replaced on each load.
        ServerOptionsActions.Load(out Action, out ScanServerCount, out ServerName, out ServiceDown, out ScanServers, out WarrantyTracker);
    }

    public string Action;
    public int ScanServerCount;
    public string ServerName;
    public List<ScanServer> ScanServers = new List<ScanServer>();
    public ScanServer WarrantyTracker;
    public bool ServiceDown;
    #endregion
}
