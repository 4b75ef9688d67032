/*
 * Loads driver information for the AssetID asset through DriverData; users without view permission
 * get a null DriverInfo instead of a redirect.
 */
using System;
using LS;
using LS.Enums;
using LS.Models.DriverScanning;
using LS.WS;

public class Asset_Drivers : NoViewStatePage
{
	public DriverInfo DriverInfo { get; set; }

	protected void Page_Load(object sender, EventArgs e)
	{
        if (!LS.User.Current().IsInRole(Permission.Asset_View))
		{
			return;
		}

		var assetId = int.Parse(Request["AssetID"]);
		var inputInfos = new DriverInfo {AssetId = assetId};
		DriverInfo = DriverData.Load(inputInfos);
	}
}
