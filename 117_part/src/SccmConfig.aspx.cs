/*
 * Builds the asset SCCM detail page: on load it checks asset view permission, reads the licence
 * from cache, and builds helper and section URLs from the query string. It validates the requested
 * section name, picks an icon for known SCCM sections and formats the name for display.
 */
using System;
using System.Web;
using System.Web.UI;
using LS;
using LS.Gui;
using LS.Gui.Menu;
using LS.Gui.Pagination;
using LS.Enums;
using LS.Controllers;
using LS.Collections;
using LS.Config;

public partial class Asset_SCCM_SccmConfig : LS.NoViewStatePage
{
	public License Licence;
	
	public string lastScanRowPath;
	public string sectionPath;
	public string sectionName;
	public string imagePath;
	public int sccmsiteid;
	public bool showAll;

	protected void Page_Load(object sender, EventArgs e)
	{
		LS.User.Current().CheckRoleRedirect(Permission.Asset_View);

		Licence = (License)CacheController.GetFromCache(CacheItem.LicenseSettings);

		// The assetid and cfgname values are URL-encoded so that they cannot break the query
		// string.
		lastScanRowPath = General.PathPrefix() + "Asset/Helpers/LastScanRow.aspx?assetid=" + HttpUtility.UrlEncode(Request["assetid"]) + "&cfgname=" + HttpUtility.UrlEncode(Request["cfgname"]);

		sectionName = Request["subdet"];

		// The section name is put straight into a page path, so anything other than letters,
		// digits or underscores ends in a 404.
		if(!IsSectionName(sectionName))
		{
			throw new HttpException(404, "Section not found.");
		}

		if(Request["sccmsiteid"] != null)
		{
			// If sccmsiteid is present but not an integer, sectionPath stays null.
			if(int.TryParse(Request["sccmsiteid"], out sccmsiteid))
			{
				sectionPath = General.PathPrefix()+"Asset/SCCM/SummarySections/" + sectionName + ".aspx?assetid=" + HttpUtility.UrlEncode(Request["assetid"]) + "&sccmsiteid=" + sccmsiteid;
			}
		}
		else
		{
			sectionPath = General.PathPrefix()+"Asset/SCCM/SummarySections/" + sectionName + ".aspx?assetid=" + HttpUtility.UrlEncode(Request["assetid"]);
		}

		// Matching is case-insensitive; other sections leave imagePath null.
		switch(Strings.LCase(sectionName))
		{
			case "generalsccminfo":
			case "sccmsites":
			case "sccmsoftware":
			case "sccmnetworkadapterinfo":
			case "sccmsitedetails":
				imagePath = General.GetImagePath("sccm48.png");
				break;
		}

		sectionName = Strings.UCaseFirst(Strings.LCase(Strings.CamelCaseSplit(sectionName)));

		// After lowercasing and capitalising the first letter, "sccm" can appear either lowercase
		// or with a leading capital, so both forms are replaced.
		sectionName = sectionName.Replace("sccm", "SCCM");
		sectionName = sectionName.Replace("Sccm", "SCCM");
	}

	private static bool IsSectionName(string name)
	{
		// Returns false for null or empty input.
		if(string.IsNullOrEmpty(name))
		{
			return false;
		}
		foreach(char c in name)
		{
			if(!char.IsLetterOrDigit(c) && c != '_')
			{
				return false;
			}
		}
		return true;
	}
}
