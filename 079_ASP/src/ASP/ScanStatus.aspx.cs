/*
 * Renders a widget reporting each scanning server's state and queue counts, the database size, the
 * license status and several notices. Values such as DsScanqueue, Used, Totalsize, Barsize,
 * license and the warning flags are inherited from the base class and only read here. The
 * inherited Serverdown field, by contrast, is overwritten for each server row. A local flag
 * records whether any server was down, so a help link can be added after the loop. The markup ends
 * with the base class's AutoRefresh output, and no-cache headers are set first so each refresh is
 * not served from a stored copy.
 */
namespace ASP
{
	using System;
	using System.Data;
	using System.Linq;
	using System.Web;
	using System.Web.Security;
	using System.Web.SessionState;
	using System.Web.UI;
	using System.Web.UI.HtmlControls;
	using System.Web.Profile;
	
	public class widgets_scanstatus_aspx : global::Widgets_scanstatus, System.Web.IHttpHandler {
		
		private static bool @__initialized;
		
		private static object @__fileDependencies;
		
		[System.Diagnostics.DebuggerNonUserCode()]
		public widgets_scanstatus_aspx() {
			string[] dependencies;
			this.AppRelativeVirtualPath = "~/Widgets/ScanStatus.aspx";
			if ((widgets_scanstatus_aspx.@__initialized == false)) {
				dependencies = new string[2];
				dependencies[0] = "~/Widgets/ScanStatus.aspx";
				dependencies[1] = "~/Widgets/scanstatus.aspx.cs";
				widgets_scanstatus_aspx.@__fileDependencies = this.GetWrappedFileDependencies(dependencies);
				widgets_scanstatus_aspx.@__initialized = true;
			}
		}
		
		[System.Diagnostics.DebuggerNonUserCode()]
		private void @__BuildControlTree(widgets_scanstatus_aspx @__ctrl) {
			@__ctrl.ResponseEncoding = "utf-8";
			@__ctrl.EnableViewState = false; 
			@__ctrl.EnableEventValidation = false; 
			this.InitializeCulture();
			@__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.@__Render__control1)); 
		}
		
		private void @__Render__control1(System.Web.UI.HtmlTextWriter @__w, System.Web.UI.Control parameterContainer) {
			Response.CacheControl = "no-cache";
			Response.AddHeader("Pragma", "no-cache");
			Response.Expires = -1;
			// The header row pairs the server column with two icon columns. The first count column
			// holds the cpu counts and the second holds the IP counts.
			@__w.Write("\n<div class=\"dragbox-content\">\n    <div style=\"display: inline-block; vertical-align: top;\">\n    <table border=\"0\" cellpadding=\"1\" cellspacing=\"0\" style=\"margin-right: 10px; margin-bottom: 5px;\">\n        <tr>\n            <td class=\"lijntje\">&nbsp;\n                \n            </td>\n            <td class=\"lijntje\">\n                <strong>Server</strong>\n            </td>\n            <td align=\"right\" class=\"lijntje\">\n                <img src=\"");
			@__w.Write(LS.General.PathPrefix());
			@__w.Write("images/comp.gif\" alt=\"\" width=\"16\" height=\"16\" hspace=\"4\" />\n            </td>\n            <td align=\"right\" class=\"lijntje\">\n                <img src=\"");
			@__w.Write(LS.General.PathPrefix());
			@__w.Write("images/network16.png\" alt=\"\" width=\"16\" height=\"16\" hspace=\"4\" />\n            </td>\n        </tr>\n        ");
			
			// This flag is collected across all rows because Serverdown itself holds only the last
			// row's value once the loop ends.
			bool anyServerDown = false;
			foreach (DataRow dr in DsScanqueue.Rows)
			{
				// ServiceDown is asked about each server by name. Its answer drives both the
				// status icon and whether the count cells are shown.
				Serverdown = LS.General.ServiceDown(dr["servername"].ToString());
				if (Serverdown) { anyServerDown = true; }
				
				@__w.Write("\n        <tr>\n            <td width=\"18\" align=\"center\">\n                ");
				// The status shows one icon: a down server shows nok; otherwise any in-process
				// count other than the text 0 shows scanning; otherwise idle. The counts are
				// compared as strings, so a null column, which reads as an empty string, counts as
				// scanning.
				if (Serverdown)
				{
					@__w.Write("\n                <img src=\"");
					@__w.Write(LS.General.PathPrefix());
					@__w.Write("images/nok.png\" width=\"10\" height=\"10\" />\n                ");
				}
				else if (dr["cpuInprocess"].ToString() != "0" || dr["IPInprocess"].ToString() != "0")
				{
					@__w.Write("\n                <img src=\"");
					@__w.Write(LS.General.PathPrefix());
					@__w.Write("images/scanning.gif\" alt=\"\" width=\"16\" height=\"11\" align=\"absbottom\" />\n                ");
				}
				else
				{
					@__w.Write("<img src=\"");
					@__w.Write(LS.General.PathPrefix());
					@__w.Write("images/idle.png\" alt=\"\" width=\"16\" height=\"11\" align=\"absbottom\" />\n                ");
				}
				@__w.Write("\n            </td>\n            <td>\n                ");
				@__w.Write(HttpUtility.HtmlEncode(dr["servername"].ToString()));
				@__w.Write("&nbsp;\n            </td>\n            ");
				// A down server gets one Unavailable cell spanning both count columns, which keeps
				// the row as wide as the header. Otherwise each column shows the in-process count
				// then the queued count; for example, 3 (12) means three running and twelve
				// waiting.
				if (Serverdown)
				{
					@__w.Write("<td class=\"lef2\" colspan=\"2\">\n                  <span class=\"rred\">Unavailable</span>\n              </td>\n            ");
				}
				else
				{
					@__w.Write("\n            <td class=\"lef2\">\n                &nbsp;");
					@__w.Write(HttpUtility.HtmlEncode(dr["cpuInprocess"].ToString()));
					@__w.Write("\n                <span class=\"lgr\">(");
					@__w.Write(HttpUtility.HtmlEncode(dr["cpuinqueue"].ToString()));
					@__w.Write(")</span>&nbsp;\n            </td>\n            <td class=\"lef2\">\n                &nbsp;");
					@__w.Write(HttpUtility.HtmlEncode(dr["IPInprocess"].ToString()));
					@__w.Write("\n                <span class=\"lgr\">(");
					@__w.Write(HttpUtility.HtmlEncode(dr["IPInqueue"].ToString()));
					@__w.Write(")</span>&nbsp;\n            </td>\n            ");
				}
				@__w.Write("\n        </tr>\n        ");
			}
			
			// A nonzero Used adds the database size block beside the server table. With Used at 0,
			// only the server table is closed.
			if (Used != 0)
			{
				@__w.Write("\n        </table>\n        </div>\n        <div style=\"padding-left: 5px; margin-bottom: 5px;display: inline-block\">\n            <p style=\"margin: 0px;\"><b>Database size:</b></p>\n            ");
				// With a known total, the usage bar is drawn with width Barsize and image
				// Barcolor, followed by the text; for example, Free 500 and Totalsize 2048 give
				// "500 MB free of 2048 MB". Without a total, only the used megabytes are written.
				if (Totalsize > 0)
				{
					@__w.Write("\n            <table border=\"0\" cellpadding=\"1\" cellspacing=\"0\" style=\"margin-left: 5px;\">\n                <tr>\n                    <td width=\"18\" align=\"center\">\n                        <img src=\"");
					@__w.Write(LS.General.PathPrefix());
					@__w.Write("images/database_SQL.png\" width=\"16\" height=\"16\" />\n                    </td>\n                    <td colspan=\"5\">\n                        <table width=\"140\" cellspacing=\"0\" cellpadding=\"0\" border=\"0\">\n                            <tbody>\n                                <tr>\n                                    <td style=\"border-top: solid 1px #b2b2b2; border-bottom: solid 1px #8c8c8c; border-left: solid 1px #b2b2b2;\n                                        border-right: solid 1px #b2b2b2;\">\n                                        <img height=\"9\" width=\"");
					@__w.Write(HttpUtility.HtmlEncode(Barsize));
					@__w.Write("\" src=\"");
					@__w.Write(LS.General.PathPrefix());
					@__w.Write("images/");
					@__w.Write(Barcolor);
					@__w.Write(".png\">\n                                    </td>\n                                </tr>\n                            </tbody>\n                        </table>\n                    </td>\n                </tr>\n                <tr>\n                    <td align=\"center\">&nbsp;\n                \n                    </td>\n                    <td colspan=\"5\">\n                        ");
					@__w.Write(HttpUtility.HtmlEncode(Free));
					@__w.Write("\n                        MB free of\n                        ");
					@__w.Write(HttpUtility.HtmlEncode(Totalsize));
					@__w.Write("\n                        MB\n                    </td>\n                </tr>\n            </table>\n            ");
				}
				else
				{
					@__w.Write(HttpUtility.HtmlEncode(Used));
					@__w.Write("MB  \n               ");
				}
				@__w.Write("\n        </div>\n        ");
			}
			else
			{
				@__w.Write("\n            </table>\n        ");
			}
			@__w.Write("\n    <div>\n        ");
			
			// License details appear only for users with the WebsiteHelpDesk permission.
			if (LS.User.Current().IsInRole(LS.Enums.Permission.WebsiteHelpDesk))
			{
				// A license not in Valid status shows the free-version notice. A valid license is
				// mentioned only when it expires within seven days or has already expired;
				// otherwise nothing is written.
				if (license.Status != LS.LicenseStatus.Valid)
				{
					@__w.Write("\n                <span class=\"rred\">Free version: </span>\n                <img src=\"");
					@__w.Write(LS.General.PathPrefix());
					@__w.Write("images/hand.png\" align=\"absbottom\" />\n                <a href=\"https://www.product-vendor.example/pricing\" target=\"_blank\">Upgrade now</a>   \n            ");
				}
				else if (license.Validto <= DateTime.Now.AddDays(7))
				{
					@__w.Write("\n                    <br />\n                    ");
					@__w.Write(license.DisplayName);
					@__w.Write("\n                    Version.<br />\n                    License expires:\n                    ");
					if (license.Validto <= DateTime.Now.AddDays(7))
					{
						@__w.Write("\n                        <span class=\"rred\">\n                            ");
						// The expiry date is formatted with the current user's DateFormat.
						@__w.Write(license.Validto.ToString(LS.User.Current().DateFormat));
						@__w.Write("\n                        </span><br />\n                        ");
						// The license is reported disabled once ten days have passed since expiry.
						// For example, a license that expired three days ago shows Working till a
						// date seven days ahead, while one that expired twelve days ago shows
						// License disabled.
						if (license.Validto.AddDays(10) < DateTime.Now)
						{
							@__w.Write("\n                            <span class=\"rred\"><b>License disabled<br /></b></span>\n                        ");
						}
						else
						{
							@__w.Write("\n                            Working till:\n                            ");
							@__w.Write(license.Validto.AddDays(10).ToString(LS.User.Current().DateFormat));
							@__w.Write("\n                        ");
						}
					}
					else
					{
						@__w.Write(license.Validto.ToString(LS.User.Current().DateFormat));
						@__w.Write("\n                    ");
					}
				}
			}
			
			// The notices are independent: each flag adds its own paragraph, so several can appear
			// together.
			if (ShowSizeWarning)
			{
				@__w.Write("<br /><br />\n        <em><strong><span style=\"color:#F00\">Your database has nearly reached your database server's built-in size limit.</span></strong> SQL LocalDB and SQL Express databases are limited in size by Microsoft.<br />\n            Information on resolving this issue can be found in <a href=\"https://community.product-vendor.example/t5/troubleshooting-your/clearing-tables-to-free-up-space-and-improve-performance/ta-p/64359\" target=\"_blank\">this knowledge base article</a>.</em>\n        ");
			}
			
			if (AssetRecommedation)
			{
				@__w.Write("<br /><br />\n        <em>Your database has over 1,000 assets. We recommend moving your database to the free SQL Server Express for better performance.\n            Migration steps can be found in <a href=\"https://community.product-vendor.example/t5/maintenance/move-your-database-from-sql-compact-to-sql-server/ta-p/64307\" target=\"_blank\">this knowledge base article</a>.</em>\n        ");
			}
			
			// This uses the flag gathered in the server loop, so one down server is enough to show
			// the help link.
			if (anyServerDown)
			{
				@__w.Write("<br /><br />\n        <div><em>Not sure why your server is unavailable? Check out <a href=\"https://community.product-vendor.example/t5/troubleshooting-your/scanserver-down-unavailable-or-scanning-server-not-listed-in-web-console/ta-p/64405\" target=\"_blank\">this knowledge base article</a>.</em></div>\n        ");
			}
			@__w.Write("\n    </div>\n    ");
			// The AutoRefresh output, built by the base class from the argument 10, is placed
			// inside the content div after all the notices.
			@__w.Write(AutoRefresh(10));
			@__w.Write("\n</div>\n");
		}
		
		[System.Diagnostics.DebuggerNonUserCode()]
		protected override void FrameworkInitialize() {
			base.FrameworkInitialize();
			this.@__BuildControlTree(this);
			this.AddWrappedFileDependencies(widgets_scanstatus_aspx.@__fileDependencies);
			this.Request.ValidateInput();
		}
		
		[System.Diagnostics.DebuggerNonUserCode()]
		public override int GetTypeHashCode() {
			return -78827423;
		}
		
		[System.Diagnostics.DebuggerNonUserCode()]
		public override void ProcessRequest(System.Web.HttpContext context) {
			base.ProcessRequest(context);
		}
	}
}
