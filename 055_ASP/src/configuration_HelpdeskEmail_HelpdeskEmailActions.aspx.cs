/*
 * Checks the configure permission, loads helpdesk email settings into public fields for the page
 * markup, and turns boolean strings into checkbox attributes.
 */
using System;
using System.Web.UI;
using System.Web.UI.WebControls;
using LS;
using LS.Enums;
using LS.WS;
using LS.Models.Helpdesk;
using System.Collections.Generic;


public partial class configuration_HelpdeskEmail_Default : LS.NoViewStatePage, System.Web.SessionState.IRequiresSessionState
{
	public System.Data.DataTable DsEmailAccounts;
	public System.Data.DataRow DsSetup;
	public System.Data.DataTable DsFilters;
	public Dictionary<int, EmailTemplate> DsTemplates;
	public System.Data.DataTable DsRules;
    public Dictionary<int, AutomaticClosingRule> DsAutomaticClose;
	public System.Data.DataTable scanservers;
    public bool hasherror = false;
    public bool BasicAuthenticationConfigured = false;

	protected void Page_Load(object sender, EventArgs e)
	{
        // The permission check runs before any settings are read.
        LS.User.Current().CheckRoleRedirect(Permission.Configure);

        // One call fills all nine fields through out parameters.
        HelpdeskEmail.Load(out DsEmailAccounts, out DsSetup, out DsFilters, out DsTemplates, out DsRules, out DsAutomaticClose, out scanservers, out hasherror, out BasicAuthenticationConfigured);
    }

    public string ConvertChecked(string s)
    {
        // Boolean.Parse throws on null or on text other than true or false, ignoring case; "True"
        // yields the checked attribute.
        Boolean b = Boolean.Parse(s);
        if (b)
        {
            return "checked='checked'";
        }
        else
        {
            return "";
        }
    }
}
