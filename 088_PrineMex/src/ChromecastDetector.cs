/*
 * Recognises a cast-style streaming device by requesting its setup JSON over HTTP on port 8008. If
 * the reply carries a build revision, MAC address and name, it fills in the asset's type, maker,
 * model, MAC, serial, name, firmware, location and uptime, then returns true. Any other outcome
 * returns false.
 */
using System;
using System.Net.Http;
using PrineMex.Domain.Scanning;
using PrineMex.Logging;
using PrineMex.Utilities.BaseClasses;
using PrineMex.Utilities.IpScanning;
using PrineMex.Utilities.Strings;

internal static class ChromecastDetector
{
    public static bool TryIdentifyChromecast(IScanningAsset asset)
    {
        try
        {
            // HTTP is tried only after the TCP port answers, so closed devices are skipped
            // quickly.
            if (asset.PortScanner.CheckOpenPortTcp(8008))
            {
                string castResult = HttpUtils.DownloadString($"http://{asset.IpAddress}:8008/setup/eureka_info?options=detail");
                if (!string.IsNullOrEmpty(castResult))
                {
                    var castDeviceDetails = Newtonsoft.Json.Linq.JObject.Parse(castResult);

                    // If any of these three keys is missing, the method returns false before any
                    // asset field is set.
                    if (castDeviceDetails["cast_build_revision"] != null && castDeviceDetails["mac_address"] != null && castDeviceDetails["name"] != null)
                    {
                        asset.Manufacturer = GetStringValue(castDeviceDetails["detail"]?["manufacturer"]);
                        // GetStringValue returns an empty string for missing detail, never null,
                        // so a reply without a manufacturer falls to CHROMECAST.
                        if (asset.Manufacturer.ToLowerInvariant().Contains("google"))
                        {
                            asset.AssetType = AssetTypes.GOOGLECAST;
                            asset.Manufacturer = "Google, Inc.";
                        }
                        else
                        {
                            asset.AssetType = AssetTypes.CHROMECAST;
                        }

                        asset.MacAddresses.AddLast(GetStringValue(castDeviceDetails["mac_address"]));
                        // The same MAC text serves as both a MAC entry and the serial number.
                        asset.SerialNumber = GetStringValue(castDeviceDetails["mac_address"]);
                        asset.AssetName = GetStringValue(castDeviceDetails["name"]);
                        asset.Model = GetStringValue(castDeviceDetails["detail"]?["model_name"]);
                        // The model is renamed only for the GOOGLECAST type.
                        if (asset.Model == "Eureka Dongle" && asset.AssetType == AssetTypes.GOOGLECAST)
                        {
                            asset.Model = "Chromecast";
                        }

                        asset.HardwareVersion = GetStringValue(castDeviceDetails["cast_build_revision"]).Trim();

                        if (asset.AssetType == AssetTypes.GOOGLECAST)
                        {
                            asset.Location = GetStringValue(castDeviceDetails["timezone"]);
                        }

                        try
                        {
                            asset.Uptime = (long)Convert.ToDouble(GetStringValue(castDeviceDetails["uptime"]));
                        }
                        catch
                        {
                        }

                        return true;
                    }
                }
            }
        }
        catch (Exception exc)
        {
            // Download, parse or field errors are logged here and the method returns false,
            // although fields assigned before the error stay set on the asset.
            Logger.DBG(exc, "Error during check chromecast");
        }

        return false;
    }

    private static string GetStringValue(object value)
    {
        if (value == null)
        {
            return string.Empty;
        }

        return value.ToString().Trim();
    }
}
