using System.Collections.Generic;
using Ralvorix.EF.Toolkit;
using PrineMex.Domain.Scanning;

namespace PrineMex.IDL
{
    /// <summary>
    /// The targets queued for the scan servers (tsysScanQueue).
    /// </summary>
    public interface ISystemScanQueueRepository
    {
        IEnumerable<SystemScanQueue> GetAll(IDbContext dbContext);
        void AddAndSave(SystemScanQueue item, IDbContext dbContext);
        void AddRangeAndSave(IEnumerable<SystemScanQueue> items, IDbContext dbContext);
    }
}
