/*
 * Renders a scan-issue box for an asset from a ScanIssuesViewModel loaded in Page_Load, writing
 * raw HTML in Render. Render picks a layout by error count: a summary for several issues, a
 * detailed message for one, or a not-yet-scanned note when there are none but the asset is an
 * unscanned Windows machine. The single-issue path branches further on IsUnscannedWindows,
 * credential error types and ScanError codes, and every row goes through WriteRow.
 */
using System;
using System.Web;
using System.Web.UI;
using LS;
using LS.Enums;
using LS.Models.ViewModels;
using LS.WS;

public class Asset_ScanIssues : NoViewStatePage
{
	protected void Page_Load(object sender, EventArgs e)
	{
        LS.User.Current().CheckRoleRedirect(Permission.Asset_View);
		ViewModel = ScanIssues.Load();
	}

	public ScanIssuesViewModel ViewModel;

	/// <summary>
	/// base.Render is never called, so only the markup written here reaches the output; with no
	/// errors and no unscanned-Windows flag, that is nothing.
	/// </summary>
	protected override void Render(HtmlTextWriter writer)
	{
		if (ViewModel.Errors.Count == 0 && !ViewModel.IsUnscannedWindows)
		{
			return;
		}

		var prefix = General.PathPrefix();

		// The Popup flag switches the wrapper class to scanIssuesPopup and, below, drops the
		// warning-icon column.
		writer.Write("<div class=\"scanIssues" + HttpUtility.HtmlEncode(ViewModel.Popup ? "Popup" : "") + "\">");
		writer.Write(ViewModel.DateTag);
		writer.Write("<table border=\"0\" cellspacing=\"0\" cellpadding=\"0\"><tr>");

		if (!ViewModel.Popup)
		{
			writer.Write("<td><div style=\"width: 50px;\"><center><img src=\"" + prefix +
			             "images/Warning32.png\" width=\"24\" height=\"24\" hspace=\"4\" align=\"absbottom\"/></center></div></td>");
		}

		writer.Write("<td style=\"width: 100%;\"><table width=\"100%\" border=\"0\" cellspacing=\"0\" cellpadding=\"1\">");

		// The else branch is reached only with zero errors and IsUnscannedWindows set, because the
		// early return above covers every other zero-error case.
		if (ViewModel.Errors.Count > 1)
		{
			WriteIssueSummary(writer, prefix);
		}
		else if (ViewModel.Errors.Count == 1)
		{
			WriteSingleIssue(writer, prefix);
		}
		else
		{
			WriteRow(writer, ViewModel.TitleIcon + "<strong>Computer is not yet scanned.</strong>");
		}

		writer.Write("</table></td></tr></table></div>");
	}

	private void WriteIssueSummary(HtmlTextWriter writer, string prefix)
	{
		WriteRow(writer, ViewModel.TitleIcon + "<strong>" + HttpUtility.HtmlEncode(ViewModel.Errors.Count.ToString()) +
		                 " scan issues detected during last scan</strong>");
		WriteRow(writer, "See the full list in the Scan issues tab.");
		WriteRow(writer, "<a href=\"" + prefix + "Asset/errors.aspx?AssetID=" +
		                 HttpUtility.HtmlEncode(ViewModel.AssetId.ToString()) + "\">Check all scan issues</a>");
	}

	private void WriteSingleIssue(HtmlTextWriter writer, string prefix)
	{
		var error = ViewModel.Errors[0];

		// IsUnscannedWindows takes precedence: such an asset goes to the ScanError switch even
		// when its error type would count as a credential error.
		if (ViewModel.IsUnscannedWindows)
		{
			WriteWindowsIssue(writer, prefix);
		}
		else if (IsCredentialError(error.ErrorType))
		{
			writer.Write(ViewModel.ScanIssueFoundTr);

			var text = HttpUtility.HtmlEncode(error.ErrorText);
			// Types 10 and 12 are also credential errors, so they get the usual credential rows
			// plus an extra sentence linking to the scanning requirements.
			if (error.ErrorType == 10 || error.ErrorType == 12)
			{
				text += "<span>&nbsp;Please check the credential permissions on the asset and verify if " +
				        "<a href=\"https://support.example/kb/linux-and-unix-scanning-requirements/\">these requirements</a> are met.</span>";
			}
			WriteRow(writer, text);
			// When the user cannot edit credentials, an empty row is still written, unlike the
			// Windows access-denied case, which skips that row.
			WriteRow(writer, CanEditCredentials() ? CredentialsLink(prefix) : "");
		}
		else if (ViewModel.ScanError == 37)
		{
			// ScanError 37 is checked on the view model, not on the error itself; it shows the
			// config name and a link to a WMI repair article.
			WriteRow(writer, ViewModel.TitleIcon + "<strong>" + HttpUtility.HtmlEncode(error.CfgName) + "</strong>");
			WriteRow(writer, "<span>" + HttpUtility.HtmlEncode(error.ErrorText) + " </span>" +
			                 "<a href=\"https://support.example/kb/how-to-repair-a-corrupt-wmi-installation/\" target=\"_blank\" style=\"word-wrap: break-word; word-break: break-all;\">Repair WMI</a>" +
			                 "<span> on this computer to resolve the issue</span>");
		}
		else
		{
			WriteRow(writer, ViewModel.TitleIcon + "<strong>" + HttpUtility.HtmlEncode(error.ErrorMsg) + "</strong>");
			WriteRow(writer, HttpUtility.HtmlEncode(error.ErrorText));
		}
	}

	/// <summary>
	/// Relies on the caller having at least one error; the troubleshooting-guide row at the end is
	/// appended for every ScanError value, the default included.
	/// </summary>
	private void WriteWindowsIssue(HtmlTextWriter writer, string prefix)
	{
		var error = ViewModel.Errors[0];

		switch (ViewModel.ScanError)
		{
			case 1:
				WriteRow(writer, ViewModel.TitleIcon + "<strong>Scanning Access denied - possible causes:</strong>.");
				WriteRow(writer, "<ul><li>Scanning credential is <strong>missing  administrative privileges</strong> on <b>" +
				                 HttpUtility.HtmlEncode(ViewModel.AssetName) + "</b>.</li>" +
				                 "<li>Username/password incorrect for: <b>" + HttpUtility.HtmlEncode(error.ErrorText) + "</b></li></ul>");
				if (CanEditCredentials())
				{
					WriteRow(writer, CredentialsLink(prefix));
				}
				if (General.IsWorkgroupName(ViewModel.Domain))
				{
					WriteRow(writer, "<img src=\"" + prefix + "images/lookup.png\" alt=\"\" width=\"16\" height=\"16\" align=\"absbottom\" /> " +
					                 "<a href=\"https://support.example/kb/windows-workgroup-scanning-requirements/\" target=\"_blank\" style=\"word-wrap: break-word; word-break: break-all;\">" +
					                 "Learn how to configure workgroup computers for remote scanning</a>");
				}
				break;

			case 2:
				writer.Write(ViewModel.ScanIssueFoundTr);
				WriteRow(writer, "Computer is <b>online</b> but <b>firewalled</b>.");
				break;

			case 3:
				writer.Write(ViewModel.ScanIssueFoundTr);
				WriteRow(writer, "Computer name <b>" + HttpUtility.HtmlEncode(ViewModel.AssetName) +
				                 "</b> does not resolve to an IP address.<br />Please check your <strong>DNS settings</strong>.");
				break;

			case 4:
				writer.Write(ViewModel.ScanIssueFoundTr);
				WriteRow(writer, "Computer is <b>offline</b> or <b>firewalled</b>.");
				break;

			case 5:
				writer.Write(ViewModel.ScanIssueFoundTr);
				WriteRow(writer, "WMI service is disabled on this machine.");
				break;

			// Unrecognised ScanError values fall back to the error's config name and text, without
			// the ScanIssueFoundTr header row.
			default:
				WriteRow(writer, ViewModel.TitleIcon + "<strong>" + HttpUtility.HtmlEncode(error.CfgName) + "</strong>");
				WriteRow(writer, HttpUtility.HtmlEncode(error.ErrorText));
				break;
		}

		WriteRow(writer, "<img src=\"" + prefix + "images/hand.png\" alt=\"\" width=\"16\" height=\"16\" align=\"absbottom\" /> " +
		                 "Find solutions to common problems in the " +
		                 "<a href=\"https://support.example/kb/scanning-troubleshooting-guide/\" target=\"_blank\">troubleshooting guide</a>");
	}

	/// <summary>
	/// Error codes that get the credential layout; for example, type 14 gets the text plus an edit
	/// link, while type 10 also gets the requirements note.
	/// </summary>
	private static bool IsCredentialError(int errorType)
	{
		return errorType == 19 || errorType == 14 || errorType == 6 ||
		       errorType == 21 || errorType == 10 || errorType == 12;
	}

	private static bool CanEditCredentials()
	{
		return LS.User.Current().IsInRole(Permission.Configuration_Scanning);
	}

	private static string CredentialsLink(string prefix)
	{
		return "<a href=\"" + prefix + "Scanning/Credentials/\">Edit credentials</a>";
	}

	/// <summary>
	/// cellHtml is inserted as-is into its own single-cell row, so callers HtmlEncode any data
	/// values before passing them.
	/// </summary>
	private static void WriteRow(HtmlTextWriter writer, string cellHtml)
	{
		writer.Write("<tr><td>" + cellHtml + "</td></tr>");
	}
}
