/*
 * Picks which feature-error explanation to show on an asset page from query-string values, then
 * renders it by executing FeatureError.aspx with the chosen error number. Page_Load first maps the
 * asset type directly, and only when that sets nothing does it check the manufacturer, the host
 * type id and the MAC. Render depends on the ErrorType left by Page_Load and writes nothing while
 * it stays null.
 */
using System;
using System.Collections.Generic;
using System.Web.UI;
using LS;
using LS.Enums;

public class Asset_AssetPageFeatureError : NoViewStatePage
{
    /// <summary>
    /// Asset types for which a known MAC address leads to the overwrite hint instead of no error.
    /// </summary>
    private readonly HashSet<AssetType> _allowOverwriteByRecognition = new HashSet<AssetType>
    {
        AssetType.Unknown,
        AssetType.SNMPDevice,
        AssetType.Computer,
        AssetType.WifiDevice
    };

    protected void Page_Load(object sender, EventArgs e)
	{
        LS.User.Current().CheckRoleRedirect(Permission.Asset_View);

        // assettype, manufacturer and mac are read unconditionally, so a missing or non-numeric
        // value throws here instead of falling through.
        var assetType = (AssetType)int.Parse(Request["assettype"]);
		var manufacturer = Request["manufacturer"].Trim();
		var hostTypeId = Request["hosttypeid"];
		var mac = Request["mac"].Trim();

		switch (assetType)
		{
            case AssetType.Windows:
				if (!string.IsNullOrEmpty(hostTypeId) && int.Parse(hostTypeId) == 3)
				{
					ErrorType = FeatureErrorType.vmwareremote;
				}
				break;

            case AssetType.XenServer:
            case AssetType.XenHost:
            case AssetType.XenPool:
                ErrorType = FeatureErrorType.xenServer;
                break;

			case AssetType.Network_Firewall:
			case AssetType.Network_Router:
				ErrorType = FeatureErrorType.firewallscripting;
				break;

			case AssetType.VMWareHost:
			case AssetType.VMWareCenter:
				ErrorType = FeatureErrorType.vmwareremote;
				break;

			case AssetType.SNMPDevice:
            case AssetType.LS_AccessPoint:
				ErrorType = FeatureErrorType.idscpanel;
                break;

            case AssetType.ChromeOS:
            case AssetType.ChromeVR:
				ErrorType = FeatureErrorType.chromevr_nonversion;
				break;
		}

		// A type-based match wins: for example, an SNMPDevice with a MAC gets idscpanel, not the
		// overwrite hint.
		if (ErrorType.HasValue)
		{
			return;
		}

		if (manufacturer.ToLowerInvariant() == "xen")
		{
			ErrorType = FeatureErrorType.xenServer;
			return;
		}

		if (!string.IsNullOrEmpty(hostTypeId) && int.Parse(hostTypeId) == 4)
		{
			ErrorType = FeatureErrorType.chromevr_nonversion;
		}
        else if (!string.IsNullOrEmpty(mac) && _allowOverwriteByRecognition.Contains(assetType))
        {
            ErrorType = FeatureErrorType.asset_never_scanned_overwrite_hint;
        }
	}

	public FeatureErrorType? ErrorType;

	protected override void Render(HtmlTextWriter writer)
	{
		if (ErrorType.HasValue)
		{
			Server.Execute(General.PathPrefix() + "FeatureError.aspx?assetpage=1&feature=" + (int)ErrorType.Value);
		}
	}
}
