using System;
using System.Collections.Generic;
using PrineMex.DL;
using Ralvorix.EF.Toolkit;

namespace PrineMex.BL.DatabaseCache
{
    /// <summary>
    /// The targets of a scanning job, read once and again on ForceUpdate (on the context given,
    /// else on a connection of its own).
    /// </summary>
    public class TargetCache<T>
    {
        private readonly Func<IDbContext, List<T>> read;
        private IList<T> cachedItems;

        public TargetCache(Func<IDbContext, List<T>> read)
        {
            this.read = read;
        }

        public IList<T> CachedItems => cachedItems ?? ForceUpdate();

        public IList<T> ForceUpdate(IDbContext context = null)
        {
            if (context != null)
            {
                return cachedItems = read(context);
            }

            using (var ownContext = new DatabaseContext())
            {
                return cachedItems = read(ownContext);
            }
        }
    }
}
