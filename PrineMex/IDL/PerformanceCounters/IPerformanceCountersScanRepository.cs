using System;
using System.Collections.Generic;
using System.Data;
using PrineMex.Utilities.Data;

namespace PrineMex.IDL.PerformanceCounters
{
    public interface IPerformanceCountersScanRepository
    {
        /// <summary>
        /// The time of the last performance counter scan of each of the assets that had one.
        /// </summary>
        Dictionary<int, DateTime> GetLastScanDateTimes(IList<int> assetIds, IDB db, IDbConnection connection);
    }
}
