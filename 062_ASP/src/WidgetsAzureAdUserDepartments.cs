/*
 * Writes the widget HTML from the ViewModel that Page_Load fills in the other part of this partial
 * class. Render runs after Page_Load in the ASP.NET page lifecycle, so the model is ready by the
 * time it executes. The output is a jQuery click script followed by one table per tenant, listing
 * companies two to a row, each with a hidden list of its departments. Every id and class name
 * carries the encoded TabControlID, so several copies of the widget on one page toggle only their
 * own rows. All markup is concatenated into one string and written once.
 */
using System;
using System.Web;
using System.Web.UI;

using LS;
using LS.Enums;
using LS.Models.AzureAd.Widgets;
using LS.Models.AzureAd.Widgets.ViewModel;

using System.Linq;
public partial class WidgetsAzureAdUserDepartments : System.Web.UI.Page
{
    /// <summary>
    /// View state is switched off because the page writes its own markup and keeps no control state
    /// between posts.
    /// </summary>
    protected override void FrameworkInitialize()
    {
        base.FrameworkInitialize();
        EnableViewState = false;
    }

    /// <summary>
    /// Overrides the page's render step without calling the base class, so none of the markup's own
    /// controls are written; only the string built here reaches the writer.
    /// </summary>
    protected override void Render(HtmlTextWriter writer)
    {
        Response.CacheControl = "no-cache";
        Response.AddHeader("Pragma", "no-cache");
        Response.Expires = -1;

        // The role check is repeated here as well as in Page_Load, so the render step applies it
        // on its own too.
        LS.User.Current().CheckRoleRedirect();

        // Encoded once, then reused in every class name, id and selector below so that each widget
        // instance stays distinct.
        string tabId = HttpUtility.HtmlEncode(TabControlID);
        string pathPrefix = HttpUtility.HtmlEncode(General.PathPrefix());
        String html = "";

        html += "\n\n<script type=\"text/javascript\">";
        // Delegated on document, so it also covers expanders written later. Each expander keeps a
        // 'collapsed' flag in jQuery data, which starts from data-collapsed="true" in the markup.
        // Clicking a collapsed expander shows the detail table inside its row div and swaps the
        // icon to collapse.gif, and the flag then flips.
        html += "\n    $(document).on('click', '.azureAdUserDepartmentWidget" + tabId + " .azureAdUserDepartmentWidgetExpander', function () {";
        html += "\n        if ($(this).data('collapsed')) {";
        html += "\n            $(this).find('img:first-child').attr('src', '" + pathPrefix + "images/collapse.gif');";
        html += "\n            $(this).parents(\".azureAdUserDepartmentWidgetRowDiv" + tabId + "\").find(\".azureAdUserDepartmentWidgetDetail" + tabId + "\").show();";
        html += "\n        }";
        html += "\n        else {";
        html += "\n            $(this).find('img:first-child').attr('src', '" + pathPrefix + "images/expand.gif');";
        html += "\n            $(this).parents(\".azureAdUserDepartmentWidgetRowDiv" + tabId + "\").find(\".azureAdUserDepartmentWidgetDetail" + tabId + "\").hide();";
        html += "\n        }";
        html += "\n        $(this).data('collapsed', !$(this).data('collapsed'));";
        html += "\n    });";
        html += "\n";
        // Show all triggers a click only on expanders whose state differs from the target, so each
        // per-row flag stays consistent; afterwards its own flag and label flip. Example: with two
        // rows, one already open, the first click opens the other row and relabels the link 'Hide
        // all'.
        html += "\n    $(document).on('click', '#azureAdUserDepartmentWidgetShowAll" + tabId + "', function (e) {";
        html += "\n        e.preventDefault();";
        html += "\n        if ($(this).data('collapsed')) {";
        html += "\n            $('.azureAdUserDepartmentWidget" + tabId + " .azureAdUserDepartmentWidgetExpander').each(function () {";
        html += "\n                if ($(this).data('collapsed')) $(this).trigger('click');";
        html += "\n            });";
        html += "\n            $(this).html('Hide all');";
        html += "\n        }";
        html += "\n        else {";
        html += "\n            $('.azureAdUserDepartmentWidget" + tabId + " .azureAdUserDepartmentWidgetExpander').each(function () {";
        html += "\n                if (!$(this).data('collapsed')) $(this).trigger('click');";
        html += "\n            });";
        html += "\n            $(this).html('Show all');";
        html += "\n        }";
        html += "\n        $(this).data('collapsed', !$(this).data('collapsed'));";
        html += "\n    });";
        html += "\n</script>";
        html += "\n";
        // The content box is capped at 300px high and scrolls vertically when there are many
        // tenants or companies.
        html += "\n<div class=\"dragbox-content\" style=\"max-height: 300px; overflow-y:auto;\">";

        // An empty tenant list, which Page_Load produces when no tenant is active or every tenant
        // failed or returned nothing, shows only a message.
        if (ViewModel.AzureAdTenantUserDepartmentAmounts.Count == 0)
        {
            html += "\n    <div>No " + HttpUtility.HtmlEncode("Microsoft Entra ID (Azure Active Directory)") + " User Departments.</div>";
        }
        else
        {
            // The link starts with data-collapsed="true" to match the initial state of every
            // expander, so its first click opens all rows.
            html += "\n    <a href=\"#\" id=\"azureAdUserDepartmentWidgetShowAll" + tabId + "\" style=\"float: right; margin-right: 5px;\" data-collapsed=\"true\">Show all</a>";
            html += "\n    <table id=\"azureAdUserDepartmentTenantWidget" + tabId + "\" width=\"100%\" boder=\"0\" style=\"margin-top: 5px; table-layout: fixed\">";

            foreach (AzureAdUserDepartmentTenantInfo tenant in ViewModel.AzureAdTenantUserDepartmentAmounts)
            {
                // Tenant name and id are URL-encoded for the query string and then HTML-encoded
                // for the href attribute.
                string tenantNameParam = HttpUtility.HtmlEncode(HttpUtility.UrlEncode(tenant.TenantName));
                string tenantIdParam = HttpUtility.HtmlEncode(HttpUtility.UrlEncode(tenant.TenantId.ToString()));
                // Tenant totals are the sums of the company counts; for example, companies at 3/5
                // and 1/2 give "4/7 enabled".
                int enabledUsers = tenant.UserDepartmentAmountsPerCompanyName.Sum(company => company.Enabled);
                int totalUsers = tenant.UserDepartmentAmountsPerCompanyName.Sum(company => company.Total);

                html += "\n        <tr>";
                html += "\n            <td width=\"35px\" align=\"left\" valign=\"top\">";
                html += "\n                <img src=\"" + pathPrefix + "images/azureAd.png\" width=\"16\" height=\"16\" />";
                html += "\n            </td>";
                html += "\n            <td>";
                html += "\n                <span class=\"bigt\">";
                html += "\n                    " + HttpUtility.HtmlEncode(tenant.TenantName) + " - " + HttpUtility.HtmlEncode(tenant.TenantId);
                html += "\n                    (" + HttpUtility.HtmlEncode(enabledUsers) + "/" + HttpUtility.HtmlEncode(totalUsers) + " enabled)";
                html += "\n                </span><br/>";
                html += "\n            </td>";
                html += "\n        </tr>";
                html += "\n        <tr>";
                html += "\n            <td colspan=\"2\">";
                html += "\n                <table class=\"azureAdUserDepartmentWidget" + tabId + "\" style=\"table-layout: fixed\" border=\"0\" width=\"100%\" cellpadding=\"1\" cellspacing=\"1\" style=\"margin-top: 5px;\">";

                // Counts the companies placed so far, deciding where table rows open and close.
                int column = 0;
                foreach (AzureAdUserDepartmentAmountPerCompany company in tenant.UserDepartmentAmountsPerCompanyName)
                {
                    // The title version is URL-encoded for the link's title parameter, while the
                    // label is only HTML-encoded for display; both turn an empty name into "(Blank
                    // company)".
                    string companyTitle = HttpUtility.HtmlEncode(String.IsNullOrEmpty(company.CompanyName) ? "(Blank company)" : HttpUtility.UrlEncode(company.CompanyName));
                    string companyLabel = HttpUtility.HtmlEncode(String.IsNullOrEmpty(company.CompanyName) ? "(Blank company)" : company.CompanyName);
                    // The parameters carry the actual company name, empty for blank companies,
                    // rather than the placeholder text, and they are shared by the company link
                    // and every department link.
                    string companyParams = " &amp;@CompanyName=" + HttpUtility.HtmlEncode(HttpUtility.UrlEncode(company.CompanyName)) + "&amp;@TenantId=" + tenantIdParam;

                    // Even counts open a row and odd counts close it, giving two companies per
                    // row. Example: with three companies, cells 0 and 1 share the first row and
                    // cell 2 opens a second row.
                    if (column % 2 == 0)
                    {
                        html += "\n                    <tr class=\"azureAdUserDepartmentWidgetRow" + tabId + "\">";
                    }

                    html += "\n                        <td style=\"vertical-align: top\">";
                    html += "\n                            <div class=\"azureAdUserDepartmentWidgetRowDiv" + tabId + "\" style=\"display: flex\">";
                    // This div is the click target for the toggle script; its data-collapsed value
                    // must start as true for the show/hide logic to match the hidden detail table.
                    html += "\n                                <div class=\"azureAdUserDepartmentWidgetExpander\" data-collapsed=\"true\" style=\"width: 35px; display: inline-block;\">";
                    html += "\n                                    <img height=\"9\" width=\"9\" style=\"padding-top:4px\" src=\"" + pathPrefix + "images/expand.gif\" align=\"top\"> ";
                    html += "\n                                    <img src=\"" + pathPrefix + "images/company.png\" width=\"16\" height=\"16\" />";
                    html += "\n                                </div>";
                    html += "\n                                <div style=\"display: inline-block\">";
                    html += "\n                                    <span class=\"bigt\">";
                    // The company link opens the report
                    // web50GetAzureAdUsersByTenantIdAndCompanyName, passing the company and tenant
                    // id as parameters.
                    html += "\n                                        <a href=\"" + pathPrefix + "Report/report.aspx?det=web50GetAzureAdUsersByTenantIdAndCompanyName&amp;title=Users in company " + companyTitle + " from tenant " + tenantNameParam + companyParams + "\">";
                    html += "\n                                            " + companyLabel + " ";
                    html += "\n                                        </a>";
                    html += "\n                                        <span class=\"lg\">(" + HttpUtility.HtmlEncode(company.Enabled) + "/" + HttpUtility.HtmlEncode(company.Total) + " enabled)</span>";
                    html += "\n                                    </span><br />";
                    // The department list starts hidden with display:none until the expander
                    // script shows it.
                    html += "\n                                    <table class=\"azureAdUserDepartmentWidgetDetail" + tabId + "\" border=\"0\" cellspacing=\"0\" cellpadding=\"1\" style=\"display: none;\">";

                    foreach (AzureAdUserDepartmentAmountPerDepartment department in company.UserDepartmentAmountsPerDepartmentName)
                    {
                        // Same placeholder and encoding rules as for the company, applied to the
                        // department name.
                        string departmentTitle = HttpUtility.HtmlEncode(String.IsNullOrEmpty(department.DepartmentName) ? "(Blank department)" : HttpUtility.UrlEncode(department.DepartmentName));
                        string departmentLabel = HttpUtility.HtmlEncode(String.IsNullOrEmpty(department.DepartmentName) ? "(Blank department)" : department.DepartmentName);

                        html += "\n                                        <tr>";
                        html += "\n                                            <td>";
                        html += "\n                                                <img src=\"" + pathPrefix + "images/department.png\" width=\"16\" height=\"16\" />";
                        html += "\n                                            </td>";
                        html += "\n                                            <td>";
                        // The department report reuses the company parameters and adds
                        // @Department, set to the actual (possibly empty) department name.
                        html += "\n                                                <a href=\"" + pathPrefix + "Report/report.aspx?det=web50GetAzureAdUsersByTenantIdAndCompanyNameAndDepartment&amp;title=Users in department " + departmentTitle + " from company " + companyTitle + " from tenant " + tenantNameParam + companyParams + "&amp;@Department=" + HttpUtility.HtmlEncode(HttpUtility.UrlEncode(department.DepartmentName)) + "\">";
                        html += "\n                                                    " + departmentLabel + " (" + HttpUtility.HtmlEncode(department.Enabled) + "/" + HttpUtility.HtmlEncode(department.Total) + " enabled)<br/>";
                        html += "\n                                                </a>";
                        html += "\n                                            </td>";
                        html += "\n                                        </tr>";
                    }

                    html += "\n                                    </table>";
                    html += "\n                                </div>";
                    html += "\n                            </div>";
                    html += "\n                            <br/>";
                    html += "\n                        </td>";

                    // An odd count closes the row opened by the previous, even-numbered company.
                    if (column % 2 == 1)
                    {
                        html += "\n                    </tr>";
                    }
                    // Incremented after the close check, so the next company sees the updated
                    // parity.
                    column++;
                }

                html += "\n                </table>";
                html += "\n            </td>";
                html += "\n        </tr>";
            }

            html += "\n    </table>";
        }

        html += "\n</div>\n";

        // The whole widget goes out in one write at the end of rendering.
        writer.Write(html);
    }
}
