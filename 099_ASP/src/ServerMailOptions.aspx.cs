/*
 * Page_Load first requires the ViewConfig permission, then splits requests in two. The save and
 * send actions run their LS.CF.EmailAlerts call and end the response. Every other request reads
 * the server's mail configuration row and fills ViewModel from it. It then either answers the
 * basicemailauthentication request with JSON, or fills the form controls and hides the rows that
 * the saved protocol doesn't use.
 */
using System;
using System.Data;
using System.Web;
using LS;
using LS.Models.AlertMailing;

/// <summary>
/// The mail options of one scan server (servername), shown inside the e-mail alerts page: the form filled from its
/// tsysMailConfig row; its actions (savemailconfig, savealertsetting, savereportsetting, and mailnow: all mailed reports now) saved through LS.CF.EmailAlerts.
/// </summary>
public partial class Configuration_Emailalerts_ServerMailOptions : NoViewStatePage, System.Web.SessionState.IRequiresSessionState
{
    protected System.Web.UI.WebControls.CheckBox SMTPAuthenticate;
    protected System.Web.UI.HtmlControls.HtmlTableRow SMTPAuthenticateRow;
    protected System.Web.UI.WebControls.TextBox SMTPFROM;
    protected System.Web.UI.WebControls.TextBox SMTPFROMDISPLAY;
    protected System.Web.UI.WebControls.TextBox SMTPPassword;
    protected System.Web.UI.HtmlControls.HtmlSelect SMTPSSL;
    protected System.Web.UI.WebControls.TextBox SMTPUsername;
    protected System.Web.UI.WebControls.TextBox SMTPport;
    protected System.Web.UI.WebControls.TextBox SMTPserver;
    protected System.Web.UI.HtmlControls.HtmlTableRow basicAuthenticationRow;
    protected System.Web.UI.WebControls.TextBox clientId;
    protected System.Web.UI.WebControls.TextBox clientSecret;
    protected System.Web.UI.HtmlControls.HtmlInputCheckBox forall;
    protected System.Web.UI.HtmlControls.HtmlForm frmEmailServeroptions;
    protected System.Web.UI.HtmlControls.HtmlSelect graphEndpoint;
    protected System.Web.UI.HtmlControls.HtmlGenericControl graphTooltipContainer;
    protected System.Web.UI.HtmlControls.HtmlTableRow msGraphAuthenticationRow;
    protected System.Web.UI.HtmlControls.HtmlTableRow msGraphEndpointRow;
    protected System.Web.UI.HtmlControls.HtmlTableCell passwordCheckboxRow;
    protected System.Web.UI.HtmlControls.HtmlSelect protocol;
    protected System.Web.UI.HtmlControls.HtmlTableRow securityRow;
    protected System.Web.UI.HtmlControls.HtmlTableRow smtpServerRow;
    protected System.Web.UI.WebControls.TextBox tenantId;
    protected System.Web.UI.WebControls.PlaceHolder useforall;

    /// <summary>
    /// Starts with MailConfig.Error at 1, which is what the page keeps when no configuration row is
    /// found and Page_Load returns early.
    /// </summary>
    protected ServerMailOptionsViewModel ViewModel = new ServerMailOptionsViewModel { MailConfig = new ServerMailOptionsViewModel.MailConfigModel { Error = 1 } };
    protected string GraphTooltipContent = "The national cloud that the Microsoft 365 tenant lives in.";

    protected void Page_Load(object sender, EventArgs e)
    {
        LS.User.Current().CheckRoleRedirect(LS.Enums.Permission.ViewConfig);
        // Response.End stops the page after each action, so none of them reaches the configuration
        // read below.
        switch (Request["action"])
        {
            case "savemailconfig":
                LS.CF.EmailAlerts.SaveMailConfig();
                Response.End();
                return;
            // mailnow counts only when no action is given; e.g. action savemailconfig with mailnow
            // true only saves the configuration.
            case null when Request["mailnow"] == "true":
                LS.CF.EmailAlerts.SendAllNow();
                Response.End();
                return;
            case "savealertsetting":
            case "savereportsetting":
                // Both setting actions share one call, which gets the action name to tell them
                // apart.
                LS.CF.EmailAlerts.SaveSetting(Request["action"]);
                Response.End();
                return;
        }
        DataTable config = LS.CF.EmailAlerts.MailConfig(Request["servername"] ?? "");
        // With no row for the server the page renders with the defaults, and the
        // basicemailauthentication request below gets no JSON written.
        if (config.Rows.Count == 0) return;
        DataRow row = config.Rows[0];
        ViewModel.ScanServer = HttpUtility.HtmlEncode(row["ServerName"].ToString());
        ViewModel.AlertReports = LS.Utils.FixDbNull<bool>(row["SendAlertReports"]);
        ViewModel.EventAlerts = LS.Utils.FixDbNull<bool>(row["SendEventAlerts"]);
        // True only where the saved protocol is Exchange and SMTP authentication is on; either one
        // false gives false.
        ViewModel.BasicAuthenticationConfigured = (int)row["Protocol"] == (int)AlertMailingProtocol.Exchange && LS.Utils.FixDbNull<bool>(row["SMTPAuthenticate"]);
        if (Request["action"] == "basicemailauthentication")
        {
            // Emsg carries the answer as "1" or "0".
            Response.Write(Newtonsoft.Json.JsonConvert.SerializeObject(new LS.WS.Exclude.JsReturnObject { Emsg = ViewModel.BasicAuthenticationConfigured ? "1" : "0" }));
            Response.End();
            return;
        }
        ViewModel.MailConfig = new ServerMailOptionsViewModel.MailConfigModel
        {
            Error = (int)row["Error"], ErrorText = row["ErrorText"].ToString(), LastTried = row["LastTried"] == DBNull.Value ? (DateTime?)null : (DateTime)row["LastTried"]
        };
        protocol.Value = row["Protocol"].ToString();
        // the rows that the saved protocol doesn't use start hidden, as the protocol list's change shows and hides them
        int mode = (int)row["Protocol"];
        // Protocol 3 hides the security, port, basic authentication, SMTP server and SMTP
        // authentication rows. Any other protocol hides the Graph tooltip, endpoint and
        // authentication rows, and protocol 2 also hides security and port. For other protocols
        // the array holds nulls in those two places, which the null-conditional call skips; e.g.
        // protocol 1 hides only the three Graph controls.
        foreach (var control in mode == 3 ? new System.Web.UI.Control[] { securityRow, SMTPport, basicAuthenticationRow, smtpServerRow, SMTPAuthenticateRow }
            : new System.Web.UI.Control[] { graphTooltipContainer, msGraphEndpointRow, msGraphAuthenticationRow, mode == 2 ? securityRow : null, mode == 2 ? SMTPport : null })
            (control as System.Web.UI.IAttributeAccessor)?.SetAttribute("style", "display: none");
        SMTPserver.Text = row["SMTPserver"].ToString();
        SMTPport.Text = row["SMTPport"].ToString();
        SMTPFROM.Text = row["SMTPFrom"].ToString();
        SMTPFROMDISPLAY.Text = row["SMTPFromDisplay"].ToString();
        SMTPAuthenticate.Checked = LS.Utils.FixDbNull<bool>(row["SMTPAuthenticate"]);
        SMTPUsername.Text = row["SMTPUsername"].ToString();
        // The SSL select holds "1" or "0".
        SMTPSSL.Value = LS.Utils.FixDbNull<bool>(row["SMTPUseSSL"]) ? "1" : "0";
    }
}
