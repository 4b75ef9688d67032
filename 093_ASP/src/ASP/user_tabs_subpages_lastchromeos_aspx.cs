/*
 * Renders the Chrome OS tab of a user page as raw HTML, using the LastChromeOs table that the
 * User_LastChromeOs base class fills in Page_Load. The constructor records the page path and, once
 * per application domain, the markup and code-behind file dependencies. FrameworkInitialize then
 * sets __Render__control1 as the page's render delegate, so no server controls are built. An empty
 * table produces no output. Otherwise the page writes a header bar and a table, and the body of
 * that table is either an executed feature-error page or one row per asset, depending on the
 * cached License.
 */
using System;
using System.Diagnostics;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using ASP;
using LS;
using LS.Controllers;

namespace ASP
{
	public class user_tabs_subpages_lastchromeos_aspx : User_LastChromeOs, IHttpHandler
	{
		/// <summary>
		/// Static flag shared by every instance, so only the first page constructed in the
		/// application domain builds the dependency list.
		/// </summary>
		private static bool __initialized;

		private static object __fileDependencies;

		[DebuggerNonUserCode]
		public user_tabs_subpages_lastchromeos_aspx()
		{
			base.AppRelativeVirtualPath = "~/User/Tabs/SubPages/LastChromeOs.aspx";
			if (!__initialized)
			{
				__fileDependencies = GetWrappedFileDependencies(new string[2]
				{
					"~/User/Tabs/SubPages/LastChromeOs.aspx",
					"~/User/Tabs/SubPages/LastChromeOs.aspx.cs"
				});
				__initialized = true;
			}
		}

		[DebuggerNonUserCode]
		private void __BuildControlTree(user_tabs_subpages_lastchromeos_aspx __ctrl)
		{
			// View state is off, and the whole page body comes from the render delegate rather
			// than from child controls.
			__ctrl.EnableViewState = false;
			InitializeCulture();
			__ctrl.SetRenderMethodDelegate(__Render__control1);
		}

		private void __Render__control1(HtmlTextWriter __w, Control parameterContainer)
		{
			// An empty table renders nothing at all, not even the header. This includes the
			// default empty table left in place when no email was supplied.
			if (LastChromeOs.Rows.Count > 0)
			{
				__w.Write("\n    <div class=\"cbar\" style=\"margin-left: 0px; margin-bottom: 0px;\"><img src=\"");
				__w.Write(LS.General.PathPrefix());
				__w.Write("images/ChromeOs16.png\" alt=\"\" width=\"16\" height=\"16\" hspace=\"1\" align=\"absbottom\" />&nbsp;\n        Chrome OS computers logged onto <span style=\"font-weight: normal;\">- ");
				__w.Write(LastChromeOs.Rows.Count);
				__w.Write(" items found (only last 50 displayed)</span></div>\n    <div>\n        <table width=\"100%\" cellspacing=\"0\" cellpadding=\"2\" border=\"0\" >\n            <tr>\n                <td valign=\"middle\" class=\"tblcell\">&nbsp;</td>\n                <td valign=\"middle\" class=\"tblcell\" style=\"white-space: nowrap;\">Computer</td>\n                <td valign=\"middle\" class=\"tblcell\" style=\"white-space: nowrap;\">OS</td>\n                <td valign=\"middle\" class=\"tblcell\" style=\"white-space: nowrap;\">Status</td>\n                <td valign=\"middle\" class=\"tblcell\" style=\"white-space: nowrap;\">Description</td>\n                <td width=\"100%\" align=\"right\" valign=\"middle\" class=\"tblcell\">&nbsp;</td>\n            </tr>\n            ");
				// Without feature access the header row is still written. The table body is
				// replaced by the output of FeatureError.aspx, which Server.Execute writes into
				// the current response at this point.
				if (!License.HasAccessToFeatures())
				{
					__w.Write("\n                <tr>\n                    <td colspan=\"6\">\n                        ");
					base.Server.Execute((string)LS.General.PathPrefix() + "FeatureError.aspx?assetpage=1&feature=" + 31);
					__w.Write("\n                    </td>\n                </tr>\n                        \n            ");
				}
				else
				{
					int num = 0;
					foreach (System.Data.DataRow row in LastChromeOs.Rows)
					{
						__w.Write("\n                    <tr ");
						// num is incremented before the test, so the 1st, 3rd and 5th rows get the
						// ne class. For row 1, 1 % 2 = 1, which is not 0.
						if (++num % 2 != 0)
						{
							__w.Write("class=\"ne\"");
						}
						__w.Write(">\n                        <td class=\"lef\" style=\"white-space: nowrap;\">\n                            <img src=\"");
						__w.Write(LS.General.PathPrefix());
						__w.Write("images/ChromeOs10.png\" alt=\"\" width=\"10\" height=\"10\" hspace=\"1\" align=\"absbottom\" />\n                        </td>\n                        <td class=\"lef\" style=\"white-space: nowrap;\">\n                            <a href=\"");
						__w.Write(LS.General.PathPrefix());
						__w.Write("asset.aspx?AssetID=");
						// AssetID is HTML-encoded both in the link target and in the rel
						// attribute.
						__w.Write(HttpUtility.HtmlEncode(row["AssetID"]));
						__w.Write("\" class=\"popup\" rel=\"");
						__w.Write(HttpUtility.HtmlEncode(row["AssetID"]));
						__w.Write("\"> ");
						__w.Write(HttpUtility.HtmlEncode(row["AssetName"]));
						__w.Write("</a>\n                        </td>\n                        <td class=\"lef\" style=\"white-space: nowrap;\">\n                            ");
						// An empty OsVersion leaves the cell blank. Otherwise the value becomes a
						// link to a report filtered by that version, and it is HTML-encoded in the
						// title, in the @version parameter and in the link text.
						if (!string.IsNullOrEmpty(row["OsVersion"].ToString()))
						{
							__w.Write("\n                                <a href=\"");
							__w.Write(LS.General.PathPrefix());
							__w.Write("Report/report.aspx?det=web50getbychromeososversion&title=All%20Chrome%20OS%20assets%20with%20OS%20version%20");
							__w.Write(HttpUtility.HtmlEncode(row["OsVersion"]));
							__w.Write("&@version=");
							__w.Write(HttpUtility.HtmlEncode(row["OsVersion"]));
							__w.Write("\">");
							__w.Write(HttpUtility.HtmlEncode(row["OsVersion"]));
							__w.Write("</a>\n                            ");
						}
						__w.Write("\n                        </td>\n                        <td class=\"lef\" style=\"white-space: nowrap;\">\n                            ");
						// Status follows the same rule as OsVersion: blank when empty, otherwise a
						// link to a report filtered by that status.
						if (!string.IsNullOrEmpty(row["Status"].ToString()))
						{
							__w.Write("\n                                <a href=\"");
							__w.Write(LS.General.PathPrefix());
							__w.Write("Report/report.aspx?det=web50getbychromeosstatus&title=All%20Chrome%20OS%20assets%20with%20the%20status%20");
							__w.Write(HttpUtility.HtmlEncode(row["Status"]));
							__w.Write("&@status=");
							__w.Write(HttpUtility.HtmlEncode(row["Status"]));
							__w.Write("\">");
							__w.Write(HttpUtility.HtmlEncode(row["Status"]));
							__w.Write("</a>\n                            ");
						}
						__w.Write("\n                        </td>\n                        <td class=\"lef\" style=\"white-space: nowrap;\">\n                            ");
						__w.Write(HttpUtility.HtmlEncode(row["Description"]));
						__w.Write("\n                        </td>\n                        <td class=\"lef\" width=\"100%\"> </td>\n                    </tr>\n                ");
					}
				}
				// Closes the table and its div in both the licensed and the unlicensed branch.
				__w.Write("\n        </table>\n    </div>\n    <br class=\"clear\"/>\n");
			}
		}

		[DebuggerNonUserCode]
		protected override void FrameworkInitialize()
		{
			base.FrameworkInitialize();
			__BuildControlTree(this);
			AddWrappedFileDependencies(__fileDependencies);
			// Turns on request validation for this page, so the request collections are checked
			// when they are read.
			base.Request.ValidateInput();
		}

		[DebuggerNonUserCode]
		public override int GetTypeHashCode()
		{
			// Fixed type hash value returned for this page class.
			return -1159153322;
		}

		[DebuggerNonUserCode]
		public override void ProcessRequest(HttpContext context)
		{
			base.ProcessRequest(context);
		}
	}
}
