/*
 * Looks for a connection string named LsPro in up to two configuration files inside a given
 * folder, reporting each step through Print. The first file checked wins, and the second is read
 * only when the first is missing or has no such entry.
 */
using System;
using System.Configuration;
using System.IO;
using Ralvorix.GatherLogs.Domain;

namespace Ralvorix.GatherLogs.Util
{
    internal class ConfigFileMethods
    {
        private static Print Print = new Print();

        internal string FetchConnectionString(string path)
        {
            // Returned unchanged, with no message printed, when path is null or empty.
            string connectionString = string.Empty;

            if (!string.IsNullOrEmpty(path))
            {
                var connectionStringFramework = Path.Combine(path, "connectionstring.config");

                if (File.Exists(connectionStringFramework))
                {
                    Print.Success("connectionstring.config file found");
                    // The null-conditional yields null when the file has no LsPro entry, and the
                    // later IsNullOrEmpty checks treat that like empty.
                    connectionString = OpenConfigurationFile(connectionStringFramework).ConnectionStrings.ConnectionStrings["LsPro"]?.ConnectionString;
                }

                var connectionStringStandard = Path.Combine(path, "connectionstring.net.config");

                if (File.Exists(connectionStringStandard))
                {
                    Print.Success("connectionstring.net.config file found");

                    if (string.IsNullOrEmpty(connectionString))
                    {
                        connectionString = OpenConfigurationFile(connectionStringStandard).ConnectionStrings.ConnectionStrings["LsPro"]?.ConnectionString;
                    }
                }

                if (string.IsNullOrEmpty(connectionString))
                {
                    Print.Warning("Connectionstring can't be found");
                }
                else
                {
                    Print.Success("Connectionstring found");
                }
            }

            return connectionString;
        }


        private static Configuration OpenConfigurationFile(string path)
        {
            try
            {
                // Maps the given file as the exe configuration, so its connectionStrings section
                // can be read even though it is not the running program's config. Failures are
                // printed and logged, and null is returned.
                return ConfigurationManager.OpenMappedExeConfiguration(new ExeConfigurationFileMap { ExeConfigFilename = path }, ConfigurationUserLevel.None);
            }
            catch (Exception exception)
            {
                Print.Error(exception);
            }

            return null;
        }
    }
}
