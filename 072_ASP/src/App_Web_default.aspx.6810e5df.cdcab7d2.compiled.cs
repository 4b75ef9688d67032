/// <summary>
/// Serves a helpdesk setup page restricted to the Helpdesk_SuperAdmin role. On load it checks that
/// role, then fills all nine public fields with priorities, setup, exclusions, event types, ticket
/// types, client relations, SLAs and business hours from one Load call. ConvertChecked turns
/// boolean text into a checkbox attribute.
/// </summary>
public class configuration_HelpdeskSetup_Default : LS.NoViewStatePage, System.Web.SessionState.IReadOnlySessionState, System.Web.SessionState.IRequiresSessionState
{
    public System.Data.DataTable DsPriorities;
    public System.Data.DataRow DsSetup;
    public System.Data.DataTable DsAgentExclusions;
    public System.Data.DataTable DsOtherExclusions;
    public System.Collections.Generic.Dictionary<int, LS.Models.Helpdesk.EventType> DicEventTypes;
    public System.Data.DataTable DsTicketTypes;
    public System.Data.DataTable DsShownClientRelations;
    public System.Data.DataTable DsSLAs;
    public System.Data.DataRow businesshours;

    protected System.Web.Profile.DefaultProfile Profile {
        get {
            return ((System.Web.Profile.DefaultProfile)(this.Context.Profile));
        }
    }

    protected ASP.global_asax ApplicationInstance {
        get {
            return ((ASP.global_asax)(this.Context.ApplicationInstance));
        }
    }

    protected void Page_Load(object sender, System.EventArgs e)
    {        LS.User.Current().CheckRoleRedirect(LS.Enums.Permission.Helpdesk_SuperAdmin);
        LS.WS.HelpdeskSetup.Load(out DsPriorities,
			 out DsSetup,
			 out DsAgentExclusions,
			 out DsOtherExclusions,
			 out DicEventTypes,
			 out DsTicketTypes,
			 out DsShownClientRelations,
			 out DsSLAs,
			 out businesshours);
    }

    public string ConvertChecked(string s)
    {        bool b = false;
        // TryParse is case-insensitive and leaves b false on null, empty or non-boolean text:
        // "True" gives the attribute, while "yes" or null gives "".
        bool.TryParse(s, out b);
        if (b)
        {
            return "checked='checked'";
        }
        return "";
    }
}
