/*
 * Renders the "Scanning Scope" settings block of a scanning page as raw HTML, with checkboxes
 * whose state comes from the static ScanningOptions values. The whole block is written only when
 * the request's "action" parameter is not "saveoptions"; on that request nothing is written. An
 * on-premises Active Directory section is always part of the block, and a Microsoft Entra ID
 * section is added inside the same outer div only when the MS Graph Azure AD scanning feature
 * toggle is on. Help icons carry a numeric key and, on the per-option rows, the request's "Server"
 * value in their rel attribute.
 */
using System;
using System.Web;
using System.Web.UI;
using LS;

public partial class Scanning_ScanningMethods_ScanningScope : NoViewStatePage
{
    /// <summary>
    /// Replaces the page's normal rendering with markup written straight to the writer, and
    /// base.Render is not called. On a "saveoptions" request the page output is therefore empty.
    /// </summary>
    protected override void Render(HtmlTextWriter writeCode)
    {
        // The comparison is case-insensitive, so "SaveOptions" also suppresses output. A missing
        // "action" parameter gives null, which is not equal to "saveoptions", so the block is
        // rendered.
        if (!string.Equals(Request["action"], "saveoptions", StringComparison.InvariantCultureIgnoreCase))
        {
            writeCode.Write("\n");
            writeCode.Write("    <div id=\"scanningScopeConfigBlock\" class=\"configblock\" style=\"margin-top: 15px;\">\n");
            writeCode.Write("        <strong>Scanning Scope</strong>\n");
            writeCode.Write("        &nbsp;\n");
            // The rel value is "hpt||" followed by the numeric key. This header icon has no server
            // part, unlike the per-option icons below.
            writeCode.Write("        <img align=\"absmiddle\" class=\"popup\" style=\"cursor: help;\" src=\"" + HttpUtility.HtmlEncode(LS.General.PathPrefix()) + "images/unknown16.png\" width=\"16\" height=\"16\" rel=\"hpt||" + HttpUtility.HtmlEncode(1) + "\"/>\n");
            writeCode.Write("        <div class=\"settingsseparator\"></div>\n");
            writeCode.Write("        <table>\n");
            writeCode.Write("            <tr>\n");
            writeCode.Write("                <td>\n");
            // A checkbox is ticked only when scanning is on and removal is off, and removal also
            // greys it out. For example, ScanDisabledComputers = true with RemoveDisabledComputers
            // = true renders the box unticked and disabled. With ScanDisabledComputers = true and
            // RemoveDisabledComputers = false it renders ticked and enabled.
            writeCode.Write("                    <input type=\"checkbox\" id=\"ScanDisabledComputers\" name=\"ScanDisabledComputers\" data-cy=\"server-options-saddcomp\" " + ((ScanningOptions.ScanDisabledComputers && !ScanningOptions.RemoveDisabledComputers) ? "checked=\"checked\"" : "") + (ScanningOptions.RemoveDisabledComputers ? "disabled=\"disabled\"" : "") + "/>\n");
            writeCode.Write("                </td>\n");
            writeCode.Write("                <td>\n");
            writeCode.Write("                    <label for=\"ScanDisabledComputers\">Scan computers that are disabled in on-premises Active Directory.</label>&nbsp;\n");
            // The request's "Server" value is HTML-encoded and appended after a second "||",
            // giving a value such as "hpt||2||<server>". A missing Server parameter leaves the
            // text after the last "||" empty.
            writeCode.Write("                    <img class=\"popup\" style=\"cursor: help;\" src=\"" + LS.General.PathPrefix() + "images/unknown16.png\" width=\"14\" height=\"14\" rel=\"hpt||" + HttpUtility.HtmlEncode(2) + "||" + HttpUtility.HtmlEncode(Request["Server"]) + "\" />\n");
            writeCode.Write("                </td>\n");
            writeCode.Write("            </tr>\n");
            writeCode.Write("            <tr>\n");
            writeCode.Write("                <td>\n");
            // Follows the same checked/disabled rule as the computers row, driven by
            // ScanDisabledUsers and RemoveDisabledUsers.
            writeCode.Write("                    <input type=\"checkbox\" id=\"ScanDisabledUsers\" name=\"ScanDisabledUsers\" " + ((ScanningOptions.ScanDisabledUsers && !ScanningOptions.RemoveDisabledUsers) ? "checked=\"checked\"" : "") + (ScanningOptions.RemoveDisabledUsers ? "disabled=\"disabled\"" : "") + "/>\n");
            writeCode.Write("                </td>\n");
            writeCode.Write("                <td>\n");
            writeCode.Write("                    <label for=\"ScanDisabledUsers\">Scan users that are disabled in on-premises Active Directory.</label>&nbsp;\n");
            writeCode.Write("                    <img class=\"popup\" style=\"cursor: help;\" src=\"" + LS.General.PathPrefix() + "images/unknown16.png\" width=\"14\" height=\"14\" rel=\"hpt||" + HttpUtility.HtmlEncode(3) + "||" + HttpUtility.HtmlEncode(Request["Server"]) + "\" />\n");
            writeCode.Write("                </td>\n");
            writeCode.Write("            </tr>\n");
            writeCode.Write("            <tr>\n");
            writeCode.Write("                <td>\n");
            // Only these last three options can never be disabled; each is simply ticked when its
            // ScanningOptions flag is true.
            writeCode.Write("                    <input type=\"checkbox\" id=\"ScanLastLogon\" name=\"ScanLastLogon\" " + (ScanningOptions.ScanLastLogon ? "checked=\"checked\"" : "") + "/>\n");
            writeCode.Write("                </td>\n");
            writeCode.Write("                <td>\n");
            writeCode.Write("                    <label for=\"ScanLastLogon\">Scan LastLogon attribute of users in on-premises Active Directory.</label>\n");
            writeCode.Write("                </td>\n");
            writeCode.Write("            </tr>\n");
            writeCode.Write("            <tr>\n");
            writeCode.Write("                <td>\n");
            writeCode.Write("                    <input type=\"checkbox\" id=\"RefreshComputerDetails\" name=\"RefreshComputerDetails\" " + (ScanningOptions.RefreshComputerDetails ? "checked=\"checked\"" : "") + "/>\n");
            writeCode.Write("                </td>\n");
            writeCode.Write("                <td>\n");
            writeCode.Write("                    <label for=\"RefreshComputerDetails\">Refresh on-premises Active Directory computer details (OU,description,... ).</label>\n");
            writeCode.Write("                </td>\n");
            writeCode.Write("            </tr>\n");
            writeCode.Write("            <tr>\n");
            writeCode.Write("                <td>\n");
            writeCode.Write("                    <input type=\"checkbox\" id=\"RefreshUserDetails\" name=\"RefreshUserDetails\" " + (ScanningOptions.RefreshUserDetails ? "checked=\"checked\"" : "") + "/>\n");
            writeCode.Write("                </td>\n");
            writeCode.Write("                <td>\n");
            writeCode.Write("                    <label for=\"RefreshUserDetails\">Refresh on-premises Active Directory user details (Department, telephone,... ) in the Ralvorix database.</label>\n");
            writeCode.Write("                </td>\n");
            writeCode.Write("            </tr>\n");
            writeCode.Write("        </table>\n");
            writeCode.Write("        <br class=\"clear\"/>\n");
            writeCode.Write("\n");
            // The trailing indentation is written before the optional Entra ID section so the
            // markup layout is the same whether or not that section follows.
            writeCode.Write("        ");

            // When the toggle is off, the page shows only the on-premises options.
            if (Ralvorix.FeatureToggles.FeatureTogglesProvider.IsMsGraphAzureAdScanningEnabled)
            {
                writeCode.Write("\n");
                writeCode.Write("            <div class=\"configblock\">\n");
                writeCode.Write("                <div class=\"configbar\">Microsoft Entra ID (Azure Active Directory) Scanning Options</div>\n");
                writeCode.Write("            </div>\n");
                writeCode.Write("            <strong>Scanning Scope</strong>\n");
                writeCode.Write("            &nbsp;\n");
                writeCode.Write("            <img align=\"absmiddle\" class=\"popup\" style=\"cursor: help;\" src=\"" + HttpUtility.HtmlEncode(LS.General.PathPrefix()) + "images/unknown16.png\" width=\"16\" height=\"16\" rel=\"hpt||" + HttpUtility.HtmlEncode(4) + "\"/>\n");
                writeCode.Write("            <div class=\"settingsseparator\"></div>\n");
                writeCode.Write("            <table>\n");
                writeCode.Write("                <tr>\n");
                writeCode.Write("                    <td>\n");
                // Uses the same rule as the on-premises rows: ticked only if
                // ScanDisabledAzureAdUsers is true and RemoveDisabledAzureAdUsers is false. It is
                // disabled whenever RemoveDisabledAzureAdUsers is true.
                writeCode.Write("                        <input type=\"checkbox\" id=\"ScanDisabledAzureAdUsers\" name=\"ScanDisabledAzureAdUsers\" " + ((ScanningOptions.ScanDisabledAzureAdUsers && !ScanningOptions.RemoveDisabledAzureAdUsers) ? "checked=\"checked\"" : "") + (ScanningOptions.RemoveDisabledAzureAdUsers ? "disabled=\"disabled\"" : "") + "/>\n");
                writeCode.Write("                    </td>\n");
                writeCode.Write("                    <td>\n");
                writeCode.Write("                        <label for=\"ScanDisabledAzureAdUsers\">Scan users that are disabled in Microsoft Entra ID (Azure Active Directory).</label>&nbsp;\n");
                // Key 6 is used here, with key 4 on the section header. Key 5 does not appear
                // anywhere in this block.
                writeCode.Write("                        <img class=\"popup\" style=\"cursor: help;\" src=\"" + LS.General.PathPrefix() + "images/unknown16.png\" width=\"14\" height=\"14\" rel=\"hpt||" + HttpUtility.HtmlEncode(6) + "||" + HttpUtility.HtmlEncode(Request["Server"]) + "\" />\n");
                writeCode.Write("                    </td>\n");
                writeCode.Write("                </tr>\n");
                writeCode.Write("                <tr>\n");
                writeCode.Write("                    <td>\n");
                writeCode.Write("                        <input type=\"checkbox\" id=\"RefreshAzureAdUserDetails\" name=\"RefreshAzureAdUserDetails\" " + (ScanningOptions.RefreshAzureAdUserDetails ? "checked=\"checked\"" : "") + "/>\n");
                writeCode.Write("                    </td>\n");
                writeCode.Write("                    <td>\n");
                writeCode.Write("                        <label for=\"RefreshAzureAdUserDetails\">Refresh Microsoft Entra ID (Azure Active Directory) user details (Department, telephone,... ).</label>\n");
                writeCode.Write("                    </td>\n");
                writeCode.Write("                </tr>\n");
                writeCode.Write("            </table>\n");
                writeCode.Write("            <br class=\"clear\"/>\n");
                writeCode.Write("        ");
            }

            // This closes the scanningScopeConfigBlock div opened at the top, so the Entra ID
            // section, when written, sits inside it.
            writeCode.Write("\n");
            writeCode.Write("    </div>\n");
        }
    }
}
