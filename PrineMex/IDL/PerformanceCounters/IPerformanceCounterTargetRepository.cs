using System.Collections.Generic;
using PrineMex.Domain.PerformanceCounters;
using Ralvorix.EF.Toolkit;

namespace PrineMex.IDL.PerformanceCounters
{
    public interface IPerformanceCounterTargetRepository
    {
        /// <summary>
        /// Every target with its asset group, listed assets and runs per scanning server.
        /// </summary>
        List<PerformanceCounterTarget> GetAll(IDbContext context);
    }
}
