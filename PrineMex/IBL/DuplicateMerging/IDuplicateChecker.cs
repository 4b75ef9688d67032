using System.Data;
using PrineMex.Domain.Scanning;

namespace PrineMex.IBL.DuplicateMerging
{
    /// <summary>
    /// Looks for a stored asset that a scanned device duplicates.
    /// </summary>
    public interface IDuplicateChecker
    {
        DuplicateCheckResult? CheckForDuplicates(ScanningAsset asset, IDbConnection conn);
    }
}
