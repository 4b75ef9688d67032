using System;
using log4net;

namespace LS
{
    /// <summary>
    /// The web console's log (log4net, configured from Log4Net.config in Application_Start).
    /// </summary>
    public static class ErrorLogging
    {
        private static readonly ILog Log = LogManager.GetLogger("Ralvorix");

        public static void Info(string message)
        {
            Log.Info(message);
        }

        public static void LogToFile(Exception ex, string message = "")
        {
            Log.Error(message, ex);
        }
    }
}
