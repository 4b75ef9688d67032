using System;
using System.Diagnostics;
using System.IO;
using Microsoft.Extensions.DependencyInjection;
using PrineMex.Config;
using PrineMex.DL.Infrastructure;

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

        /// <summary>
        /// The configuration of server scan01 on a new database file, licence cache built as the
        /// start builds it.
        /// </summary>
        public static ScanConfiguration Start(ServiceProvider provider)
        {
            var config = provider.GetRequiredService<ScanConfiguration>();
            config.ConnectionString = "Data Source=" + Create();
            config.ThisServer = "scan01";
            config.LicenseCache = config.BuildLicenseCache();
            DB.Instance.ConnectionString = config.ConnectionString;
            DB.Instance.IsSqlServer = config.IsSqlServer;
            return config;
        }
    }
}
