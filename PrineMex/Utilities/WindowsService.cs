using System;
using System.Diagnostics;
using System.Linq;
using PrineMex.Logging;

namespace PrineMex.Utilities
{
    /// <summary>
    /// The service process itself.
    /// </summary>
    public static class WindowsService
    {
        /// <summary>
        /// Starts the service program anew with the same arguments and ends this process.
        /// </summary>
        public static void RestartService(string serviceName)
        {
            Logger.Warn("Restarting " + serviceName);
            // Under Mono the process is mono itself and the program is its first argument.
            var arguments = Environment.GetCommandLineArgs().Skip(Type.GetType("Mono.Runtime") != null ? 0 : 1).Select(a => "\"" + a + "\"");
            Process.Start(Process.GetCurrentProcess().MainModule.FileName, string.Join(" ", arguments));
            Environment.Exit(1);
        }
    }
}
