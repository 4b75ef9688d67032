/*
 * Renders the Direct Reports tab of a user page as raw HTML from two lists that the
 * User_Subordinates base class fills: an Active Directory DataTable and a list of Azure AD users.
 * Each source that is non-null and non-empty produces its own header bar with a count and a
 * scrolling definition list. A user with both kinds of reports therefore sees two sections, and a
 * user with neither sees nothing. The constructor registers file dependencies once per application
 * domain, and FrameworkInitialize sets __Render__control1 as the only render step.
 */
using System;
using System.Diagnostics;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using ASP;
using LS;
using LS.Controllers;
using LS.Models.ActiveDirectory;
using LS.Models.AzureAd;
using System.Linq;

namespace ASP
{
	public class user_tabs_subpages_subordinates_aspx : User_Subordinates, IHttpHandler
	{
		private static bool __initialized;

		private static object __fileDependencies;

		[DebuggerNonUserCode]
		public user_tabs_subpages_subordinates_aspx()
		{
			base.AppRelativeVirtualPath = "~/User/Tabs/SubPages/Subordinates.aspx";
			if (!__initialized)
			{
				__fileDependencies = GetWrappedFileDependencies(new string[2]
				{
					"~/User/Tabs/SubPages/Subordinates.aspx",
					"~/User/Tabs/SubPages/Subordinates.aspx.cs"
				});
				__initialized = true;
			}
		}

		[DebuggerNonUserCode]
		private void __BuildControlTree(user_tabs_subpages_subordinates_aspx __ctrl)
		{
			__ctrl.EnableViewState = false;
			InitializeCulture();
			__ctrl.SetRenderMethodDelegate(__Render__control1);
		}

		private void __Render__control1(HtmlTextWriter __w, Control parameterContainer)
		{
			// Subordinates stays null when Page_Load had no usable identity, so the null test must
			// come before the row count.
			if (Subordinates != null && Subordinates.Rows.Count > 0)
			{
				__w.Write("\n    <div class=\"cbar\" style=\"margin-left: 0px; margin-bottom: 0px;\"><img src=\"");
				__w.Write(LS.General.PathPrefix());
				__w.Write("images/user-white.png\" alt=\"\" width=\"16\" height=\"16\" hspace=\"1\" align=\"absbottom\" />&nbsp;\n        Direct Reports <span style=\"font-weight: normal;\">(");
				__w.Write(HttpUtility.HtmlEncode(Subordinates.Rows.Count));
				__w.Write(")</span>\n    </div>\n    <div style=\"margin-bottom: -17px;\">\n        <dl style=\"max-height: 155px; overflow-y: auto; margin: 0;margin-bottom:4px;\">\n            ");
				for (int i = 0; i < Subordinates.Rows.Count; i++)
				{
					__w.Write("\n                <dt ");
					// The index is zero-based, so rows 0, 2 and 4 get the alternating ne class.
					if (i % 2 == 0)
					{
						__w.Write("class=\"ne\"");
					}
					__w.Write(" style=\"padding: 3px;\">\n                    <img alt=\"\" src=\"");
					__w.Write(LS.General.PathPrefix());
					__w.Write("images/users.png\" align=\"absbottom\" style=\"margin-left: 5px;\"/>&nbsp;\n                    ");
					// A row whose domain is exactly .. and whose user name is exactly
					// Unauthenticated is shown as the plain text Built-in Admin. Every other row
					// becomes a user link, including rows that match only one of the two values.
					if (!(Subordinates.Rows[i]["Userdomain"].ToString() == "..") || !(Subordinates.Rows[i]["Username"].ToString() == "Unauthenticated"))
					{
						__w.Write("\n                        <a class=\"popup userpopup\" rel=\"u||");
						// Domain and name are URL-encoded to build the rel value u||domain||name,
						// and then HTML-encoded for the attribute.
						__w.Write(HttpUtility.HtmlEncode(HttpUtility.UrlEncode(Subordinates.Rows[i]["Userdomain"].ToString())));
						__w.Write("||");
						__w.Write(HttpUtility.HtmlEncode(HttpUtility.UrlEncode(Subordinates.Rows[i]["Username"].ToString())));
						__w.Write("\" href=\"");
						__w.Write(LS.General.PathPrefix());
						__w.Write("user.aspx?username=");
						__w.Write(HttpUtility.HtmlEncode(HttpUtility.UrlEncode(Subordinates.Rows[i]["Username"].ToString())));
						__w.Write("&amp;userdomain=");
						__w.Write(HttpUtility.UrlEncode(Subordinates.Rows[i]["Userdomain"].ToString()));
						__w.Write("\">\n                            ");
						__w.Write(HttpUtility.HtmlEncode(Subordinates.Rows[i]["Displayname"]));
						__w.Write("\n                        </a>\n                    ");
					}
					else
					{
						__w.Write("\n                        <span>Built-in Admin</span>\n                    ");
					}
					__w.Write("\n                </dt>\n            ");
				}
				__w.Write("\n        </dl>\n        <br />\n    </div>\n");
			}
			// Azure AD subordinates are only loaded when a upn was given, so this list is null
			// otherwise.
			if (AzureAdSubordinates != null && AzureAdSubordinates.Count > 0)
			{
				__w.Write("\n    <div class=\"cbar\" style=\"margin-left: 0px; margin-bottom: 0px;\"><img src=\"");
				__w.Write(LS.General.PathPrefix());
				__w.Write("images/user-white.png\" alt=\"\" width=\"16\" height=\"16\" hspace=\"1\" align=\"absbottom\" />&nbsp;\n        Direct Reports <span style=\"font-weight: normal;\">(");
				__w.Write(HttpUtility.HtmlEncode(AzureAdSubordinates.Count));
				__w.Write(")</span>\n    </div>\n    <div style=\"margin-bottom: -17px;\">\n        <dl style=\"max-height: 155px; overflow-y: auto; margin: 0;margin-bottom:4px;\">\n            ");
				// num counts the written entries to alternate the ne class. It is increased at the
				// end of each pass, so the first entry gets the class.
				int num = 0;
				foreach (AzureAdUser azureAdSubordinate in AzureAdSubordinates)
				{
					__w.Write("\n                <dt ");
					if (num % 2 == 0)
					{
						__w.Write("class=\"ne\"");
					}
					__w.Write(" style=\"padding: 3px;\">\n                    <img alt=\"\" src=\"");
					__w.Write(LS.General.PathPrefix());
					// Azure entries use an upn|| rel value and a user.aspx?upn= link instead of
					// domain and user name.
					__w.Write("images/users.png\" align=\"absbottom\" style=\"margin-left: 5px;\"/>&nbsp;\n                    <a class=\"popup userpopup\" rel=\"upn||");
					__w.Write(HttpUtility.HtmlEncode(HttpUtility.UrlEncode(azureAdSubordinate.UserPrincipalName)));
					__w.Write("\" href=\"");
					__w.Write(LS.General.PathPrefix());
					__w.Write("user.aspx?upn=");
					__w.Write(HttpUtility.HtmlEncode(HttpUtility.UrlEncode(azureAdSubordinate.UserPrincipalName)));
					__w.Write("\">\n                        ");
					// Falls back to the user principal name when the display name is null or
					// empty.
					__w.Write(HttpUtility.HtmlEncode((string.IsNullOrEmpty(azureAdSubordinate.DisplayName)) ? azureAdSubordinate.UserPrincipalName : azureAdSubordinate.DisplayName));
					__w.Write("\n                    </a>\n                </dt>\n            ");
					num++;
				}
				__w.Write("\n        </dl>\n        <br />\n    </div>\n");
			}
		}

		[DebuggerNonUserCode]
		protected override void FrameworkInitialize()
		{
			base.FrameworkInitialize();
			__BuildControlTree(this);
			AddWrappedFileDependencies(__fileDependencies);
			base.Request.ValidateInput();
		}

		[DebuggerNonUserCode]
		public override int GetTypeHashCode()
		{
			return -384567972;
		}

		[DebuggerNonUserCode]
		public override void ProcessRequest(HttpContext context)
		{
			base.ProcessRequest(context);
		}
	}
}
