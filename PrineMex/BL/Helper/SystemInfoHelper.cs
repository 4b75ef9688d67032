/*
 * Checks whether the Linux host reports at least 500 MB of available memory, sending a line with
 * both figures, or the read error, to the caller's log callback.
 */
using System;
using System.IO;
using System.Linq;
using PrineMex.IBL.Helper;

namespace PrineMex.BL.Helper
{
    public class SystemInfoHelper : ISystemInfoHelper
    {
        private const long RequiredMegabytes = 500;

        /// <summary>
        /// Reads MemAvailable (kB) from /proc/meminfo; false when it can't be read.
        /// </summary>
        public bool IsEnoughMemoryAvailable(Action<string> log)
        {
            try
            {
                // First throws when no MemAvailable line exists; the catch turns that into false.
                string line = File.ReadLines("/proc/meminfo").First(l => l.StartsWith("MemAvailable:", StringComparison.Ordinal));
                // "MemAvailable:   2048000 kB" splits into three parts; part 1 is 2048000, and
                // integer division by 1024 gives 2000 MB.
                long availableMegabytes = long.Parse(line.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries)[1]) / 1024;
                log($"Available memory: {availableMegabytes} MB, required: {RequiredMegabytes} MB");
                return availableMegabytes >= RequiredMegabytes;
            }
            catch (Exception ex)
            {
                log("Cannot read the available memory: " + ex.Message);
                return false;
            }
        }
    }
}
