using PrineMex.Domain.Enums;
using PrineMex.Domain.Scanning;
using Ralvorix.EF.Toolkit;

namespace PrineMex.IDL
{
    /// <summary>
    /// When scan steps last ran on assets (TsysLastscan).
    /// </summary>
    public interface ILastScanRepository
    {
        LastScan GetLastScanByAssetIdAndCode(int assetId, WaitTimeType code, IDbContext dbContext);
        void RemoveAndSave(LastScan lastScan, IDbContext dbContext);
        void AddAndSave(LastScan lastScan, IDbContext dbContext);
    }
}
