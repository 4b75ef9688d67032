using System.Collections.Generic;
using Ralvorix.EF.Toolkit;
using PrineMex.Domain.Scanning;

namespace PrineMex.IDL
{
    /// <summary>
    /// The targets whose scans are in progress or waiting (tsysScanningQueueStatus).
    /// </summary>
    public interface IScanningQueueStatusRepository
    {
        IEnumerable<ScanningQueueStatus> GetAll(IDbContext dbContext);
    }
}
