using System.Collections.Generic;
using PrineMex.DL;
using PrineMex.Domain.ScanningTargets;
using PrineMex.IDL.ScanningTargets;
using Ralvorix.EF.Toolkit;

namespace PrineMex.BL.DatabaseCache
{
    /// <summary>
    /// The Chrome OS scanning targets, read once and again on ForceUpdate (on the context given,
    /// else on a connection of its own).
    /// </summary>
    public class ChromeOsScanningTargetCache
    {
        private readonly IChromeOsScanningTargetRepository repository;
        private IList<ChromeOsScanningTarget> cachedItems;

        public ChromeOsScanningTargetCache(IChromeOsScanningTargetRepository repository)
        {
            this.repository = repository;
        }

        public IList<ChromeOsScanningTarget> CachedItems => cachedItems ?? ForceUpdate(null);

        public IList<ChromeOsScanningTarget> ForceUpdate(IDbContext context)
        {
            if (context != null)
            {
                return cachedItems = repository.GetAll(context);
            }

            using (var ownContext = new DatabaseContext())
            {
                return cachedItems = repository.GetAll(ownContext);
            }
        }
    }
}
