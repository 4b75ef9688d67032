/*
 * Builds a map once, when the type is first used, from SNMP enterprise numbers to vendor names,
 * using the VendorOid resource text after its first 15 lines. An unindented decimal line starts an
 * entry with an empty name. A following line indented by exactly two spaces sets the name for the
 * most recently added number. Missing resources and errors are logged, and the map is kept as far
 * as it got.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Log = PrineMex.Logging.Logger;

namespace PrineMex.Helper;

public static class VenderOids
{
    private static readonly Dictionary<int, string> _vendorOids = LoadVendorOids();

    private static Dictionary<int, string> LoadVendorOids()
    {
        var oids = new Dictionary<int, string>();
        try
        {
            var model = ResourceStrings.GetResourceManager().GetObject("VendorOid");
            if (model == null)
            {
                Log.Info("VendorOid resource file not found");
                return oids;
            }

            var lines = model.ToString()!.Split('\n');
            var first = true;
            var lastCode = 0;

            // The first parsed line is only checked and logged. It is parsed like every other line
            // whether it is a number or not.
            foreach (var line in lines.Skip(15))
            {
                if (first)
                {
                    if (!int.TryParse(line, out _))
                    {
                        Log.DBG("First vendor oid was not a decimal");
                    }

                    first = false;
                }

                FillOids(line, oids, ref lastCode);
            }

            Log.Info($"{oids.Count} vendor oid's loaded");
        }
        catch (Exception e)
        {
            Log.Info(e, "Error during load vendor oids");
        }

        return oids;
    }

    private static void FillOids(string line, Dictionary<int, string> oids, ref int lastCode)
    {
        if (string.IsNullOrWhiteSpace(line)) return;
        // Only the first occurrence of a number adds an entry and moves lastCode. A repeated
        // number is ignored.
        if (line.Length > 0 && line[0] != ' ' && int.TryParse(line, out var code))
        {
            if (!oids.ContainsKey(code))
            {
                oids.Add(code, string.Empty);
                lastCode = code;
            }

            return;
        }

        // Name lines need more than three characters, exactly two leading spaces and a non-space
        // third character. Deeper-indented lines are ignored. When several name lines follow one
        // number, the last one wins. A name line before any number is stored under key 0.
        if (!(line.Length > 3) || line[0] != ' ' || line[1] != ' ' || line[2] == ' ') return;
        if (line.Trim() == "IBM (https://w3.ibm.com/standards)")
        {
            oids[lastCode] = "IBM";
        }
        else
        {
            oids[lastCode] = line.Trim();
        }
    }

    /// <summary>
    /// True also for numbers that had no name line, with an empty string as the vendor. False when
    /// the number is absent or loading failed.
    /// </summary>
    public static bool TryGetValue(int vendorCode, out string vendor)
    {
        return _vendorOids.TryGetValue(vendorCode, out vendor);
    }
}
