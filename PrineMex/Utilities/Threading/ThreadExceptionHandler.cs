using System;
using PrineMex.Logging;

namespace PrineMex.Utilities.Threading
{
    /// <summary>
    /// Made by a job's thread before its work: an exception that no code catches is logged (once
    /// for the process) before the runtime ends the process.
    /// </summary>
    public class ThreadExceptionHandler
    {
        private static int registered;

        public ThreadExceptionHandler()
        {
            if (System.Threading.Interlocked.Exchange(ref registered, 1) == 0)
            {
                AppDomain.CurrentDomain.UnhandledException += (sender, e) => Logger.Error("Unhandled exception", e.ExceptionObject as Exception);
            }
        }
    }
}
