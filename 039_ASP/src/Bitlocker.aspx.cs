/*
 * Loads BitLocker recovery keys and the last scan time for the asset in the AssetID query value,
 * but only for users holding the Active Directory operator permission; others get the empty list
 * and a null LastScan.
 */
using System;
using System.Collections.Generic;
using LS;
using LS.Enums;
using LS.Models.ActiveDirectory;
using LS.Controllers;
using LS.DAL;

public partial class Asset_Bitlocker : NoViewStatePage
{
	protected void Page_Load(object sender, EventArgs e)
	{
        LS.User.Current().CheckRoleRedirect(Permission.Asset_View);
		if (LS.User.Current().IsInRole(Permission.Asset_Operator_ActiveDirectory))
		{
			int assetId = int.Parse(Request["AssetID"]);
			var activeDirectoryController = new ActiveDirectoryController(new ActiveDirectoryRepository());
			Keys = activeDirectoryController.GetBitLockerRecoveryKeys(assetId);
			LastScan = activeDirectoryController.GetLastScan(assetId);
		}
	}

	public List<BitLockerRecoveryKey> Keys = new List<BitLockerRecoveryKey>();
    public DateTime? LastScan;
}
