/*
 * Refreshes the stored firewall rules of one asset for one scan section. It loads the asset's rows
 * from tblFirewallRule, has the firewall manager fill an empty table of the same shape with
 * freshly read rules, and compares the two tables through SoftwareMerger using AssetId and KeyName
 * as the row key. It then writes the original table back through the same adapter. Whether reading
 * succeeds or fails, the section's last-scan time is stamped with the database time taken before
 * the work began.
 */
using System;
using System.Data;
using Ralvorix.IScanning.Windows.FirewallScanning;
using Ralvorix.Scanning.Extensions;
using PrineMex.Domain;
using PrineMex.Domain.Scanning;
using PrineMex.Logging;
using PrineMex.Utilities;
using PrineMex.Utilities.Data;
using PrineMex.Database;
using PrineMex.Interfaces;
using Log = PrineMex.Logging.Logger;

namespace PrineMex;

public sealed class FirewallScanning : IFirewallScanning
{
    private readonly IDB _db;
    private readonly IScanningBase _scanningCore;
    private readonly IDateTimeService _dateTimeService;
    private readonly IFirewallManager _firewallManager;

    public FirewallScanning(IDB db, IScanningBase scanningCore, IDateTimeService dateTimeService, IFirewallManager firewallManager)
    {
        _db = db;
        _scanningCore = scanningCore;
        _dateTimeService = dateTimeService;
        _firewallManager = firewallManager;
    }

    /// <summary>
    ///     Scan the firewall rules of the asset and save the changes
    /// </summary>
    /// <param name="myScanningAsset"></param>
    /// <param name="section">Scan section</param>
    /// <param name="sqlcon"></param>
    public void LsFirewallRules(ScanningAsset myScanningAsset, string section, IDbConnection sqlcon)
    {
        // Assets not due for this section return at once, leaving the table and the last-scan time
        // untouched.
        if (!myScanningAsset.OkToScan(section)) return;
        // Database time is read before any work, so the last-scan time saved below marks when the
        // scan started.
        var dtStartScan = _dateTimeService.GetDatabaseDateTime();
        try
        {
            using var rst = new DataTable();
            using var da = _db.NewDbDataAdapter();
            da.SelectCommand = _db.NewDbCommand("SELECT * FROM tblFirewallRule WHERE AssetID = @AssetId", sqlcon);
            _db.AddParameterWithValue(da.SelectCommand, "@AssetId", myScanningAsset.AssetID);
            da.Fill(rst);
            // DataTable.Clone copies the columns but no rows, so the fresh scan starts empty with
            // the stored schema.
            using var rstNewScan = rst.Clone();

            _firewallManager.GetFirewallRules(myScanningAsset, rstNewScan);

            Log.LogSection(LogSection.ScanningFirewallTiming, LogLevel.Debug, myScanningAsset, "Comparing firewall rules to data in db");
            var cds = new CompareDataSetsModel
            {
                Section = section,
                RstOriginal = rst,
                RstNewScan = rstNewScan,
                Table = "tblFirewallRule",
                KeyColumns = ["AssetId", "KeyName"],
                MyScanningAsset = myScanningAsset,
                SqlCon = sqlcon
            };

            var @out = SoftwareMerger.CompareDatasets(cds);
            Log.LogSection(LogSection.ScanningFirewallTiming, LogLevel.Debug, @out.ToDebugString("tblFirewallRule"));

            Log.LogSection(LogSection.ScanningFirewallTiming, LogLevel.Debug, "Saving firewall rules changes");

            // The adapter built from the SELECT saves rst, so whatever CompareDatasets left in rst
            // is what reaches the database.
            DataTableUpdater.UpdateTable(da, section, rst, sqlcon, false, null);
        }
        catch (Exception e)
        {
            // Failures in loading, reading, comparing or saving go to the scanning core, and the
            // last-scan update below still runs afterwards.
            _scanningCore.HandleConnectionError(e, myScanningAsset, section, sqlcon);
        }

        myScanningAsset.UpdateLastScan(section, dtStartScan, sqlcon, _db);
        Log.LogSection(LogSection.ScanningFirewallTiming, LogLevel.Debug, myScanningAsset,
            $"Firewall scanning has completed in {DateTime.Now.Subtract(dtStartScan).TotalSeconds} seconds");
    }

}
