/*
 * Loads the data for the Chrome OS tab. When the request carries an email, the Chrome OS assets
 * for that email replace the empty default table. The license is always read from the cache so the
 * render step can check it.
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
using System.Data;

public class User_LastChromeOs : NoViewStatePage, IRequiresSessionState
{
	/// <summary>
	/// Starts as an empty table so rendering sees zero rows when no email is given.
	/// </summary>
	public DataTable LastChromeOs = new DataTable();

	public License License;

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
		string email = base.Request["email"];
		if (!string.IsNullOrEmpty(email))
		{
			LastChromeOs = new ChromeOsController(new ChromeOsRepository()).GetChromeOsAssetsByEmail(email);
		}
		License = (License)CacheController.GetFromCache(CacheItem.License);
	}
}
