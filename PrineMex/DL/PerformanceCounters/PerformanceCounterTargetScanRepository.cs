/*
 * Saves the scan state of one performance counter target on one scan server, keyed by target id
 * and server name. It updates the row if there is one and inserts it otherwise.
 */
using System;
using PrineMex.DL.Infrastructure;
using PrineMex.Domain.PerformanceCounters;
using PrineMex.IDL.PerformanceCounters;
using Ralvorix.EF.Toolkit;

namespace PrineMex.DL.PerformanceCounters
{
    public class PerformanceCounterTargetScanRepository : IPerformanceCounterTargetScanRepository
    {
        public void AddOrUpdateAndSave(PerformanceCounterTargetScan targetScan, IDbContext context)
        {
            // One parameter set serves both the update and the insert. A null ErrorText or
            // Lastscanned is sent as DBNull.Value.
            var parameters = new[]
            {
                DB.Instance.NewDBParameter("@target", targetScan.PerformanceCounterTargetId), DB.Instance.NewDBParameter("@server", targetScan.ScanServer),
                DB.Instance.NewDBParameter("@error", (object)targetScan.ErrorText ?? DBNull.Value), DB.Instance.NewDBParameter("@lastscanned", (object)targetScan.Lastscanned ?? DBNull.Value)
            };
            // The affected-row count decides: 0 means no row exists yet for this target and
            // server, so one is inserted. 1 or more means the update did the work.
            if (DB.Instance.ExecuteNonQuery(context.Connection, "UPDATE tblPerformanceCounterTargetScans SET ErrorText = @error, Lastscanned = @lastscanned WHERE PerformanceCounterTargetId = @target AND ScanServer = @server", parameters) == 0)
            {
                DB.Instance.ExecuteNonQuery(context.Connection, "INSERT INTO tblPerformanceCounterTargetScans (PerformanceCounterTargetId, ScanServer, ErrorText, Lastscanned) VALUES (@target, @server, @error, @lastscanned)", parameters);
            }
        }
    }
}
