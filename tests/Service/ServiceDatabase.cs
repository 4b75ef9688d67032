using System;
using System.Diagnostics;
using System.IO;

namespace Tests.Service
{
    /// <summary>
    /// A new database file made from db/*.sql by build/newdb.sh, as the start script makes it.
    /// </summary>
    internal static class ServiceDatabase
    {
        public static string Create()
        {
            string root = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "..", ".."));
            string file = Path.Combine(Path.GetTempPath(), "service-" + Guid.NewGuid().ToString("N") + ".sdf");
            var start = new ProcessStartInfo("bash", $"\"{Path.Combine(root, "build", "newdb.sh")}\" \"{file}\"") { UseShellExecute = false, RedirectStandardError = true, RedirectStandardOutput = true };

            using (Process process = Process.Start(start))
            {
                string errors = process.StandardError.ReadToEnd();
                process.WaitForExit();

                if (process.ExitCode != 0)
                {
                    throw new InvalidOperationException(errors);
                }
            }

            return file;
        }
    }
}
