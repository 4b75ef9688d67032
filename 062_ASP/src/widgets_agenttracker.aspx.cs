/*
 * Renders the agent tracker widget as a table of agent and status rows with counts, each linking
 * to a report, and puts it in AgentTrackerLiteral. The Local query value is parsed once and passed
 * both to the stored procedure and into every report link. Rows flagged as activation show a
 * waiting icon, and their counts are summed into agentPushedCountInActivationMode; a nonzero sum
 * adds a footer row with a tooltip.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

using LS;
using LS.Enums;
using LS.Models.Report;
using LS.Models.Enums;


    public partial class WidgetsAgentTracker : System.Web.UI.Page
    {
        /// <summary>
        /// Starts at zero on every request, because ASP.NET creates a new page object for each
        /// request.
        /// </summary>
        private int agentPushedCountInActivationMode = 0;
        protected void Page_Load(object sender, EventArgs e)
        {
        	Response.CacheControl = "no-cache";
			Response.AddHeader("Pragma", "no-cache");
			Response.Expires = -1;			
			
			LS.User.Current().CheckRoleRedirect();

            String html = "";
            html += "\n<div class=\"dragbox-content\">";
            html += "\n    <table width=\"100%\" border=\"0\" cellpadding=\"1\" cellspacing=\"0\">";

            // The same parsed value is reused in every report link and in the tooltip selector's
            // data-local filter.
            int local = Utils.ParseInt(this.Request.QueryString["Local"]);
            DataTable agentTrackerData = DB.ExecuteObject("web50AgentTracker", true, DB.CreateParam("@Local", local));

            // With no rows, only a "No Assets" table row is set on the literal, without the div
            // and table that html had started.
            if (agentTrackerData == null || agentTrackerData.Rows.Count == 0)
            {
                AgentTrackerLiteral.Text = "\n    <tr>\n        <td align=\"left\" valign=\"top\"><span class=\"bigt\">No Assets</span></td>\n    </tr>";
                return;
            }

            for (int rowIndex = 0; rowIndex < agentTrackerData.Rows.Count; rowIndex++)
            {
                int count = Utils.ParseInt(agentTrackerData.Rows[rowIndex]["Total"]);
                string vendorName = agentTrackerData.Rows[rowIndex]["VendorName"].ToString();
                string agentName = agentTrackerData.Rows[rowIndex]["AgentName"].ToString();
                int status = Utils.ParseInt(agentTrackerData.Rows[rowIndex]["status"]);
                // The status codes map as follows: 0 is Installed, 1 is Pushed to device, 2 is
                // Uninstall queued, and any other value shows "NULL".
                string statusText = status == 0 ? "Installed" : status == 1 ? "Pushed to device" : status == 2 ? "Uninstall queued" : "NULL";
                // The as-cast gives null for DBNull or a non-bool value, so only a stored true
                // switches on activation mode.
                bool activationModeVisible = (agentTrackerData.Rows[rowIndex]["IsActivation"] as Boolean?) == true;
                // Activation mode replaces the status text in the title. Example: agent 'X' in
                // activation gives "Assets (In Activation) with Agent 'X'".
                string reportTitle = $"Assets ({(activationModeVisible ? "In Activation" : statusText)}) with Agent '{agentName}'";
                
                if (activationModeVisible)
                {
                    agentPushedCountInActivationMode += count;
                }

                // Any status outside 0 to 2 yields an empty icon name, producing just ".png".
                string image = activationModeVisible ? "waiting.png" : $"{(status == 0 ? "installed" : status == 1 ? "warn" : status == 2? "uninstalled" : "")}.png";
                html += $"\n            <tr>";
                html += $"\n              <td width=\"16\" align=\"left\" valign=\"top\" ><img src=\"images/{image}\" width=\"11\" height=\"10\" hspace=\"2\" vspace=\"3\" /></td>";
                html += $"\n              <td align=\"left\" valign=\"top\" class=\"stippel\">";
                // Title, agent and vendor are URL-encoded; status and Local are integers and are
                // inserted directly.
                html += $"                  <a href=\"{General.PathPrefix()}Report/report.aspx?det=web50GetAgentTracker2&amp;title={HttpUtility.UrlEncode(reportTitle)}&amp;@Status={status}&amp;@AgentName={HttpUtility.UrlEncode(agentName)}&amp;@VendorName={HttpUtility.UrlEncode(vendorName)}&amp;@Local={local}\">";
                // The vendor and translated agent name are cleaned with RemoveJunk, trimmed and
                // HTML-encoded as a single string.
                html += $"                      {HttpUtility.HtmlEncode($"{General.RemoveJunk(vendorName)} - {Localization.TranslateText(General.RemoveJunk(agentName))} {(activationModeVisible ? "(Pushed in Activation)" : statusText)}".Trim())}";
                html += "                    </a>";
                html += "                  </td>";
                html += $"              <td align=\"right\" valign=\"top\" class=\"stippel\">{HttpUtility.HtmlEncode(count.ToString())}</td>";
                html += "            </tr>";
            }
            
            // The footer appears only when at least one activation row had a positive count.
            if (agentPushedCountInActivationMode > 0 )
            {
                var tooltip = $"Assets been pushed to the agent with status 'Pushed to device' during activation of the agent. When deactivate this mode the status will be 'Installed' or 'Uninstall queued'.";
                var toolTipTriggerImageTag = $"&nbsp;<img width=\"16\" height=\"16\" style=\"opacity: 0.5;\" src=\"images/info.png\" />";
                html += $"<script type=\"text/javascript\">"; 
                html += $"   $(function(){{"; 
                // The selector is limited to the #agenttrackerContainer whose data-local matches,
                // so widget copies with different Local values do not initialise each other's
                // tooltip.
                html += $"     $('#agenttrackerContainer[data-local={local}] #toolTipTrigger').tooltip();"; 
                html += $"   }});"; 
                html += $"</script>";
                html += "<tr>";
                html += "    <td align=\"left\" valign=\"top\" class=\"bigt\">&nbsp;</td>";
                html += $"    <td align=\"left\" valign=\"top\" class=\"bigt\" colspan=\"2\" title=\"{HttpUtility.HtmlEncode(tooltip)}\" id=\"toolTipTrigger\" data-toggle=\"tooltip\" data-placement=\"top\" data-original-title=\"{HttpUtility.HtmlEncode(tooltip)}\">";
                html += $"        <span style=\"float: left; opacity: 0.5; font-weight: bold;\">Asset count Status 'Pushed to device' during Activation:{agentPushedCountInActivationMode}{toolTipTriggerImageTag}</span>";
                html += "    </td>";
                html += "</tr>";
            }
            html += "\n    </table>";
            html += "\n</div>";

            // On success the literal's whole text is replaced by the finished table.
            AgentTrackerLiteral.Text = html;
        }
    }
