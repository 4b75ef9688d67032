/*
 * Loads an Office 365 user's data for display when the cached license grants feature access,
 * looking the user up by the "upn" request value and turning the password profile's JSON text into
 * plain key:value lines.
 */
using System.Web.Profile;
using LS.Controllers;
using LS.Controllers.Office365;
using LS.Enums;
using LS.Models.Office365;
using System;
using LS;
using System.Web;
using System.Web.SessionState;
using ASP;

public partial class User_Tabs_Office365_General : NoViewStatePage, IRequiresSessionState
{
	protected DefaultProfile Profile
	{
		get
		{
			return (DefaultProfile)Context.Profile;
		}
	}

	protected global_asax ApplicationInstance
	{
		get
		{
			return (global_asax)Context.ApplicationInstance;
		}
	}

	public Office365User Office365UserData;

	protected void Page_Load(object sender, EventArgs e)
	{
		// When this check fails, Office365UserData stays null.
		if (((License)CacheController.GetFromCache(CacheItem.License)).HasAccessToFeatures())
		{
			Office365UserData = Office365UserController.GetAllUserData(Request["upn"]);
			// The null check is needed because ParsePasswordProfile calls Replace on the value.
			if (Office365UserData.PasswordProfile != null)
			{
				Office365UserData.PasswordProfile = ParsePasswordProfile(Office365UserData.PasswordProfile);
			}
		}
	}

	private static string ParsePasswordProfile(string passwordProfile)
	{
		// The leading comma is part of the match, so the entry is removed only when another entry
		// comes before it.
		string text = passwordProfile.Replace(",\"@odata.type\":\"microsoft.graph.passwordProfile\"", string.Empty);
		text = text.Replace("\"", string.Empty);
		text = text.Replace("{", string.Empty);
		text = text.Replace("}", string.Empty);
		return text.Replace(",", ",\n");
	}

	public User_Tabs_Office365_General()
	{
	}
}
