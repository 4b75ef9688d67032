/*
 * Adds or updates a performance counter target scan and saves it in one call through the context.
 */
using PrineMex.Domain.PerformanceCounters;
using Ralvorix.EF.Toolkit;

namespace PrineMex.IDL.PerformanceCounters
{
    public interface IPerformanceCounterTargetScanRepository
    {
        void AddOrUpdateAndSave(PerformanceCounterTargetScan targetScan, IDbContext context);
    }
}
