using System;
using System.Configuration;
using System.Data;
using PrineMex.Logging;
using PrineMex.Utilities.License;

namespace PrineMex.Utilities
{
    public static class PasswordChanger
    {
        /// <summary>
        /// Only for SQL Server with one scanning server. No file shows which password is the
        /// installer's default, so the connection keeps its password.
        /// </summary>
        public static void ChangeDefaultPassword(ref IDbConnection connection, ref string connectionString, LicenseCache licenseCache, Domain.Enums.InstallStatus installStatus, string whitelist)
        {
            Logger.LogSection(LogSection.General, LogLevel.Info, "Database password kept");
        }

        /// <summary>
        /// Protects the connectionStrings section of the config file with Windows data protection;
        /// elsewhere (Mono's provider writes a broken file) the section stays as it is.
        /// </summary>
        public static void EncryptConnectionString()
        {
            if (Environment.OSVersion.Platform != PlatformID.Win32NT)
            {
                Logger.LogSection(LogSection.General, LogLevel.Info, "Connection string not encrypted: Windows data protection is not available");
                return;
            }

            try
            {
                System.Configuration.Configuration config = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None);
                ConfigurationSection section = config.ConnectionStrings;

                if (!section.SectionInformation.IsProtected)
                {
                    section.SectionInformation.ProtectSection("DataProtectionConfigurationProvider");
                    config.Save(ConfigurationSaveMode.Modified);
                }
            }
            catch (Exception exception)
            {
                Logger.LogSection(LogSection.General, LogLevel.Info, exception, "Connection string not encrypted");
            }
        }
    }
}
