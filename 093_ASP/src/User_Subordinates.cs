/*
 * Loads the direct reports for a user page from two sources. Active Directory subordinates are
 * fetched when the request holds a domain and user name pair, an email or a upn. Azure AD
 * subordinates are fetched only when a upn is present. Either list stays null when its condition
 * fails, which the render step checks.
 */
using System;
using System.Web;
using System.Web.Caching;
using System.Web.Profile;
using System.Web.SessionState;
using ASP;
using LS;
using LS.Controllers;
using LS.Controllers.ChromeOs;
using LS.DAL;
using LS.Enums;
using LS.Models.ActiveDirectory;
using LS.Models.AzureAd;
using LS.Models.Assets;
using System.Collections.Generic;
using System.Data;

public class User_Subordinates : NoViewStatePage, IRequiresSessionState
{
	public DataTable Subordinates;

	public List<AzureAdUser> AzureAdSubordinates;

	private ActiveDirectoryController _activeDirectoryController = new ActiveDirectoryController(new ActiveDirectoryRepository());

	private readonly AzureAdController _azureAdController = new AzureAdController(new AzureAdRepository());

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

	protected void Page_Load(object sender, EventArgs e)
	{
		string text = base.Request["userdomain"];
		string text2 = base.Request["username"];
		string email = base.Request["email"];
		string text3 = base.Request["upn"];
		// A domain without a user name, or a user name without a domain, is not enough on its own
		// to fetch Active Directory subordinates.
		if ((!string.IsNullOrEmpty(text) && !string.IsNullOrEmpty(text2)) || (!string.IsNullOrEmpty(email) || !string.IsNullOrEmpty(text3)))
		{
			Subordinates = _activeDirectoryController.GetSubordinates(text, text2, email, text3);
		}
		if (!string.IsNullOrEmpty(text3))
		{
			// Only the Subordinates list of the user looked up by upn is kept.
			AzureAdSubordinates = _azureAdController.GetAzureAdUserByUpn(text3).Subordinates;
		}
	}
}
