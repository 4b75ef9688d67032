using System.Collections.Generic;
using PrineMex.DL;
using PrineMex.Domain.PerformanceCounters;
using PrineMex.IDL.PerformanceCounters;
using Ralvorix.EF.Toolkit;

namespace PrineMex.BL.DatabaseCache
{
    /// <summary>
    /// The performance counter targets, read once and again on ForceUpdate (on the context given,
    /// else on a connection of its own).
    /// </summary>
    public class PerformanceCounterTargetsCache
    {
        private readonly IPerformanceCounterTargetRepository repository;
        private IList<PerformanceCounterTarget> cachedItems;

        public PerformanceCounterTargetsCache(IPerformanceCounterTargetRepository repository)
        {
            this.repository = repository;
        }

        public IList<PerformanceCounterTarget> CachedItems => cachedItems ?? ForceUpdate(null);

        public IList<PerformanceCounterTarget> ForceUpdate(IDbContext context)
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
