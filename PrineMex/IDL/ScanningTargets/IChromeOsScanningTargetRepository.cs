/*
 * Lists all Chrome OS scanning targets and saves changes to one target, both through the caller's
 * IDbContext.
 */
using System.Collections.Generic;
using PrineMex.Domain.ScanningTargets;
using Ralvorix.EF.Toolkit;

namespace PrineMex.IDL.ScanningTargets
{
    public interface IChromeOsScanningTargetRepository
    {
        List<ChromeOsScanningTarget> GetAll(IDbContext context);
        void UpdateAndSave(ChromeOsScanningTarget target, IDbContext context);
    }
}
