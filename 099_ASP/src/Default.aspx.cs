/*
 * Loads the e-mail alert configuration page after a ViewConfig permission check. Page_Load hands
 * every data field by reference to LS.CF.EmailAlerts.Load to fill, then derives the protocol from
 * the mail settings. The helper methods turn boolean text into HTML fragments.
 */
using System;
using LS;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data;
using LS.Models.AlertMailing;
using LS.Models.Licensing;


public partial class Configuration_Emailalerts_Default : NoViewStatePage, System.Web.SessionState.IRequiresSessionState
{
    public DataTable Mailgroups;
    public DataTable Reports;
    public DataTable Servers;
    public DataTable TsysEventAlerts;
    public DataTable ReportSchedules;
    public DataTable MailConfig;
    public AllowExportResponse IsExportAllowed;
    public AlertMailingProtocol EmailAlertProtocol;
    public String Scanserver = "";
    protected void Page_Load(object sender, EventArgs e)
    {

        LS.User.Current().CheckRoleRedirect(LS.Enums.Permission.ViewConfig);
        LS.CF.EmailAlerts.Load(ref TsysEventAlerts,ref Reports, ref Mailgroups, ref Servers,  ref Scanserver, ref ReportSchedules, ref MailConfig, ref IsExportAllowed);
        // Requires MailConfig to have at least one row. The Protocol value must be integer text,
        // or int.Parse throws, before it is cast to the enum.
        EmailAlertProtocol = (AlertMailingProtocol)int.Parse(MailConfig.Rows[0]["Protocol"].ToString());
    }

    public string ConvertChecked(string b)
    {
        bool dddd;
        // TryParse leaves dddd false on null or unparsable text, so only text such as "True"
        // yields the attribute.
        Boolean.TryParse(b, out dddd);
        if(dddd)
        {
            return "checked='checked'";
        }
        return "";
    }

    public string GetImgRep(string b)
    {
        // Boolean.Parse throws on null or non-boolean text, unlike ConvertChecked.
        if(Boolean.Parse(b))
            return "<img src='../../images/rep.png' />";
        return "";
    }

    public string GetImgAl(string b)
    {
        if (Boolean.Parse(b))
            return "<img src='../../images/event.png' />";
        return "";
    }

}
