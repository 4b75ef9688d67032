using System;
using PrineMex.Utilities.Jobs;

namespace PrineMex.Jobs
{
    /// <summary>
    /// Stands for the given job file until the scanner it calls builds; not registered.
    /// </summary>
    public abstract class RescanAssetsJob : JobDefinition
    {
        protected RescanAssetsJob(TimeSpan interval)
            : base(interval)
        {
        }
    }
}
