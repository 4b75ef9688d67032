using System;
using PrineMex.IBL;

namespace PrineMex.BL
{
    public class MemoryHelper : IMemoryHelper
    {
        /// <summary>
        /// A full collection, then the finalizers it queued, then a collection of what they freed.
        /// </summary>
        public void ForceGarbageCollector()
        {
            GC.Collect();
            GC.WaitForPendingFinalizers();
            GC.Collect();
        }
    }
}
