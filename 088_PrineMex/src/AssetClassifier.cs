/*
 * Matches a scanned asset against known device families using its HTTP page title, its HTTP Server
 * header or a list of SNMP system and certificate strings. Each TryIdentify method runs its own
 * tests in a fixed order. On the first hit it writes AssetType, and usually Model and
 * Manufacturer, onto the asset and returns true. With no hit it leaves the asset untouched and
 * returns false. The methods share no state, so fields written unconditionally are replaced by any
 * later match on the same asset. All StartsWith tests ignore case except the NetApp one.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using PrineMex.Domain.Scanning;
using PrineMex.Utilities.BaseClasses;
using PrineMex.Utilities.ELinq;
using PrineMex.Utilities.Strings;

internal static class AssetClassifier
{
    /// <summary>
    /// Recognised by title prefix only. Three prefixes are tried, so a title such as "iLO 4 Login"
    /// matches through the bare "ilo" test. Null or empty titles are skipped first.
    /// </summary>
    public static bool TryIdentifyHpIlo(IScanningAsset p_ip_asset_info)
    {
        if (!string.IsNullOrEmpty(p_ip_asset_info.HttpTitle))
        {
            if (p_ip_asset_info.HttpTitle.StartsWith("hp integrated lights-out", StringComparison.InvariantCultureIgnoreCase) || p_ip_asset_info.HttpTitle.StartsWith("integrated lights-out", StringComparison.InvariantCultureIgnoreCase) || p_ip_asset_info.HttpTitle.StartsWith("ilo", StringComparison.InvariantCultureIgnoreCase))
            {
                p_ip_asset_info.AssetType = AssetTypes.Printer;
                p_ip_asset_info.Model = "HP Integrated Lights-Out";
                p_ip_asset_info.Manufacturer = "Hewlett Packard";
                return true;
            }
        }

        return false;
    }

    /// <summary>
    /// Picks the first SNMP string whose seven characters, taken by MyStrings.Mid from position 13,
    /// equal "linksys" ignoring case. The model is that string from the same position onward,
    /// trimmed and with every double quote removed. No match, or an empty list, returns false
    /// without touching the asset.
    /// </summary>
    public static bool TryIdentifyCisco(IScanningAsset p_ip_asset_info, List<string> p_snmp_system_set)
    {
        if (p_snmp_system_set.IsNullOrEmpty())
        {
            return false;
        }

        string assetInfo = p_snmp_system_set.FirstOrDefault(o => string.Equals(MyStrings.Mid(o, 13, 7), "linksys", StringComparison.InvariantCultureIgnoreCase));

        if (assetInfo == null)
        {
            return false;
        }

        p_ip_asset_info.AssetType = AssetTypes.Router;
        p_ip_asset_info.Model = MyStrings.Replace(MyStrings.Mid(assetInfo, 13).Trim(), "\"", string.Empty);
        p_ip_asset_info.Manufacturer = "Cisco Systems";
        return true;
    }

    public static bool TryIdentifyIbm(IScanningAsset p_ip_asset_info, List<string> p_snmp_system_set)
    {
        // The title is trimmed before the prefix test, so leading spaces before "IMM" still match.
        // The SNMP check for "cn=imm" anywhere in a string is only reached when the title does not
        // match.
        if (!string.IsNullOrEmpty(p_ip_asset_info.HttpTitle) && p_ip_asset_info.HttpTitle.Trim().StartsWith("imm", StringComparison.InvariantCultureIgnoreCase))
        {
            p_ip_asset_info.AssetType = AssetTypes.Printer;
            p_ip_asset_info.Model = "IBM Integrated Management Module";
            p_ip_asset_info.Manufacturer = "IBM";
            return true;
        }

        if (!p_snmp_system_set.IsNullOrEmpty())
        {
            if (p_snmp_system_set.Any(o => o.CaseInsensitiveContains("cn=imm")))
            {
                p_ip_asset_info.AssetType = AssetTypes.Printer;
                p_ip_asset_info.Model = "IBM Integrated Management Module";
                p_ip_asset_info.Manufacturer = "IBM";
                return true;
            }
        }

        return false;
    }

    public static bool TryIdentifySynology(IScanningAsset p_ip_asset_info, List<string> p_snmp_system_set)
    {
        // SNMP strings are checked before the title, and neither branch sets Model.
        if (!p_snmp_system_set.IsNullOrEmpty())
        {
            if (p_snmp_system_set.Any(o => o.CaseInsensitiveContains("CN=Synology Inc. CA,")))
            {
                p_ip_asset_info.AssetType = AssetTypes.RemovableMediaDevice;
                p_ip_asset_info.Manufacturer = "Synology Incorporated";

                return true;
            }
        }

        if (!string.IsNullOrEmpty(p_ip_asset_info.HttpTitle))
        {
            // The title is searched for the HTML entity text "&nbsp;" itself, so a title with an
            // ordinary space between the two words does not match here.
            if (p_ip_asset_info.HttpTitle.CaseInsensitiveContains("Synology&nbsp;DiskStation"))
            {
                p_ip_asset_info.AssetType = AssetTypes.RemovableMediaDevice;
                p_ip_asset_info.Manufacturer = "Synology Incorporated";

                return true;
            }
        }

        return false;
    }

    public static bool TryIdentifyGoogle(IScanningAsset p_ip_asset_info, List<string> p_snmp_system_set)
    {
        if (p_snmp_system_set.IsNullOrEmpty() || !p_snmp_system_set.Any(o => o.CaseInsensitiveContains("CN=Chromecast")))
        {
            return false;
        }

        // Only AssetType and Manufacturer are set; Model stays as it was.
        p_ip_asset_info.AssetType = AssetTypes.ServerGeneral;
        p_ip_asset_info.Manufacturer = "Google, Inc.";

        return true;
    }

    /// <summary>
    /// Three tests run in turn: title prefix, Server header prefix, then a "cn=idrac" SNMP string.
    /// Each hit sets AssetType but writes "Dell" only when Manufacturer is blank, so a manufacturer
    /// found earlier survives. Model is never touched.
    /// </summary>
    public static bool TryIdentifyDell(IScanningAsset p_ip_asset_info, List<string> p_snmp_system_set)
    {
        if (!string.IsNullOrEmpty(p_ip_asset_info.HttpTitle) && p_ip_asset_info.HttpTitle.StartsWith("remote access controller", StringComparison.InvariantCultureIgnoreCase))
        {
            p_ip_asset_info.AssetType = AssetTypes.Printer;
            if (string.IsNullOrWhiteSpace(p_ip_asset_info.Manufacturer))
            {
                p_ip_asset_info.Manufacturer = "Dell";
            }

            return true;
        }

        if (p_ip_asset_info.HttpServer.StartsWith("rac_one_http", StringComparison.InvariantCultureIgnoreCase))
        {
            p_ip_asset_info.AssetType = AssetTypes.Printer;
            if (string.IsNullOrWhiteSpace(p_ip_asset_info.Manufacturer))
            {
                p_ip_asset_info.Manufacturer = "Dell";
            }

            return true;
        }

        if (!p_snmp_system_set.IsNullOrEmpty())
        {
            if (p_snmp_system_set.Any(o => o.CaseInsensitiveContains("cn=idrac")))
            {
                p_ip_asset_info.AssetType = AssetTypes.Printer;
                if (string.IsNullOrWhiteSpace(p_ip_asset_info.Manufacturer))
                {
                    p_ip_asset_info.Manufacturer = "Dell";
                }

                return true;
            }
        }

        return false;
    }

    public static bool TryIdentifyXenServer(IScanningAsset p_ip_asset_info)
    {
        if (string.IsNullOrEmpty(p_ip_asset_info.HttpTitle))
        {
            return false;
        }

        if (!p_ip_asset_info.HttpTitle.CaseInsensitiveContains("xenserver") && !p_ip_asset_info.HttpTitle.CaseInsensitiveContains("citrix hypervisor"))
        {
            return false;
        }

        p_ip_asset_info.AssetType = AssetTypes.IPSpecialDevice;
        // The model is the title from the first case-insensitive occurrence of the term to its
        // end, trimmed, so "Welcome to XenServer 7.1" gives "XenServer 7.1". It is filled only
        // when Model is blank, and "xenserver" wins when a title holds both terms.
        if (string.IsNullOrWhiteSpace(p_ip_asset_info.Model))
        {
            if (p_ip_asset_info.HttpTitle.CaseInsensitiveContains("xenserver"))
            {
                p_ip_asset_info.Model = p_ip_asset_info.HttpTitle.Substring(p_ip_asset_info.HttpTitle.IndexOf("xenserver", StringComparison.InvariantCultureIgnoreCase)).Trim();
            }
            else if (p_ip_asset_info.HttpTitle.CaseInsensitiveContains("citrix hypervisor"))
            {
                p_ip_asset_info.Model = p_ip_asset_info.HttpTitle.Substring(p_ip_asset_info.HttpTitle.IndexOf("citrix hypervisor", StringComparison.InvariantCultureIgnoreCase)).Trim();
            }
        }

        return true;
    }

    /// <summary>
    /// The Server header is tested before the title, and both lead to the same fixed values.
    /// </summary>
    public static bool TryIdentifyWindowsCe(IScanningAsset p_ip_asset_info)
    {
        if (p_ip_asset_info.HttpServer.StartsWith("microsoft-wince", StringComparison.InvariantCultureIgnoreCase))
        {
            p_ip_asset_info.AssetType = AssetTypes.Handheld;
            p_ip_asset_info.Model = "Windows CE";
            p_ip_asset_info.Manufacturer = "Microsoft";
            return true;
        }

        if (!string.IsNullOrEmpty(p_ip_asset_info.HttpTitle))
        {
            if (p_ip_asset_info.HttpTitle.StartsWith("windows ce", StringComparison.InvariantCultureIgnoreCase))
            {
                p_ip_asset_info.AssetType = AssetTypes.Handheld;
                p_ip_asset_info.Model = "Windows CE";
                p_ip_asset_info.Manufacturer = "Microsoft";
                return true;
            }
        }

        return false;
    }

    public static bool TryIdentifyNetApp(IScanningAsset p_ip_asset_info)
    {
        // This prefix test has no StringComparison argument, so it is case-sensitive. Only
        // AssetType is set.
        if (!p_ip_asset_info.HttpServer.StartsWith("NetApp/"))
        {
            return false;
        }

        p_ip_asset_info.AssetType = AssetTypes.DiskDrive;
        return true;
    }

    public static bool TryIdentifyAmxIsSpx(IScanningAsset p_ip_asset_info)
    {
        if (!p_ip_asset_info.HttpTitle.Trim().StartsWith("is-spx", StringComparison.InvariantCultureIgnoreCase))
        {
            return false;
        }

        p_ip_asset_info.AssetType = AssetTypes.AVIPControlDevice;
        // ex: IS-SPX #1100650  02-01-2003 08:27
        //     IS-SPX #69A348 14-04-2002 21:18
        int indexOfHash = p_ip_asset_info.HttpTitle.IndexOf('#');
        // We don't want index -1, and we don't want the last character
        if (indexOfHash < 0 || indexOfHash >= p_ip_asset_info.HttpTitle.Length - 1)
        {
            p_ip_asset_info.Model = "IS-SPX";
        }
        else
        {
            // Remove cuts the title at the '#' and Trim drops the space before it, so "IS-SPX
            // #1100650  02-01-2003 08:27" becomes "IS-SPX".
            p_ip_asset_info.Model = p_ip_asset_info.HttpTitle.Remove(indexOfHash).Trim();
        }

        p_ip_asset_info.Manufacturer = "AMX";
        return true;
    }

    public static bool TryIdentifyHpOa(IScanningAsset p_ip_asset_info, List<string> p_snmp_system_set)
    {
        // Needs an SNMP string containing "ou=onboard administrator"; an empty list returns false
        // at once.
        if (p_snmp_system_set.IsNullOrEmpty() || !p_snmp_system_set.Any(o => o.CaseInsensitiveContains("ou=onboard administrator")))
        {
            return false;
        }

        p_ip_asset_info.AssetType = AssetTypes.Printer;
        p_ip_asset_info.Model = "BladeSystem Onboard Administrator";
        p_ip_asset_info.Manufacturer = "HP";
        return true;
    }
}
