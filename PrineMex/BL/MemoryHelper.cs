using System;
using PrineMex.Config;
using PrineMex.IBL;

namespace PrineMex.BL
{
    public class MemoryHelper : IMemoryHelper
    {
        private readonly ScanConfiguration scanConfig;

        public MemoryHelper(ScanConfiguration scanConfig)
        {
            this.scanConfig = scanConfig;
        }

        /// <summary>
        /// A full collection, then the finalizers it queued and a collection of what they freed, as the appSettings
        /// NoGCCollect (no collection) and WaitForPendingFinalizers (the default) choose.
        /// </summary>
        public void ForceGarbageCollector()
        {
            if (scanConfig.NoGCCollect)
            {
                return;
            }

            GC.Collect();
            if (scanConfig.WaitForPendingFinalizers)
            {
                GC.WaitForPendingFinalizers();
                GC.Collect();
            }
        }
    }
}
