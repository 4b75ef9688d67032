/*
 * Builds a dictionary once, when the type is first used, from six-character vendor prefixes to
 * vendor names parsed from the MacVendors resource text, and answers lookups from it. An error
 * while loading is logged and the map is returned as far as it got, so lookups may then simply
 * miss. Keys use the default case-sensitive comparer, so callers must pass the prefix in the
 * resource's own form.
 */
using System;
using System.Collections.Generic;
using Log = PrineMex.Logging.Logger;

namespace PrineMex.Helper;

public static class MacVendors
{
    private static readonly Dictionary<string, string> _vendors = LoadMacVendors();

    /// <summary>
    ///     Load vendor codes from resource file into dictionary for faster reference.
    /// </summary>
    private static Dictionary<string, string> LoadMacVendors()
    {
        var vendorsCodes = new Dictionary<string, string>();
        try
        {
            var model = ResourceStrings.GetResourceManager().GetObject("MacVendors")?.ToString();
            if (model != null)
            {
                // Parsing starts after the first 323 characters of the resource text.
                model = model[323..];
                FillMacVendors(model.Split('\n'), vendorsCodes);
            }

            Log.Info($"{vendorsCodes.Count} vendor mac's loaded");
        }
        catch (Exception e)
        {
            Log.Info(e, "Error during load mac vendors");
        }

        return vendorsCodes;
    }

    /// <summary>
    /// Each kept line gives its first six characters as the key, and the text after its last tab,
    /// trimmed, as the name.
    /// </summary>
    private static void FillMacVendors(string[] lines, Dictionary<string, string> vendorsCodes)
    {
        //FORMAT
        //00-00-03   (hex)		XEROX CORPORATION
        foreach (var line in lines)
        {
            //Skip empty lines and lines that contain second vendor name
            if (string.IsNullOrWhiteSpace(line) || line.StartsWith("\t\t\t\t") || line.Substring(2, 1) == "-")
            {
                continue;
            }

            var key = line.Substring(0, 6);
            // Among duplicate keys the longer name wins, and a later name of equal length replaces
            // the earlier one; an existing blank name is kept. Example: "ACME" then "Acme Inc"
            // gives "Acme Inc", while "Acme Inc" then "ACME" keeps "Acme Inc".
            if (vendorsCodes.ContainsKey(key))
            {
                //Select the vendor with the longest case-insensitive name v1_CAPITAL v2_lowercase
                if (!vendorsCodes.TryGetValue(key, out var preValue) || string.IsNullOrWhiteSpace(preValue) ||
                    preValue.Length > line.Split('\t')[^1].Trim().Length)
                {
                    continue;
                }

                vendorsCodes.Remove(key);
            }

            vendorsCodes.Add(key, line.Split('\t')[^1].Trim());
        }
    }

    public static bool TryGetValue(string mac, out string vendor)
    {
        // Returns false when the prefix is absent or the resource failed to load.
        return _vendors.TryGetValue(mac, out vendor);
    }
}
