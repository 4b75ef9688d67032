using PrineMex.Logging;

namespace Ralvorix.Scanning
{
    /// <summary>
    /// Called once at start, beside the other warm-up tasks. No file shows anything that it must
    /// set up, so it only marks that the scanning part is ready.
    /// </summary>
    public static class ScanningInitializer
    {
        public static void Initialize()
        {
            Logger.LogSection(LogSection.General, LogLevel.Info, "Scanning initialized");
        }
    }
}
