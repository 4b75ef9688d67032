/*
 * Protects web.config's connectionStrings section with the RSA provider once any connection string
 * in it holds a password.
 */
using System;
using System.Configuration;
using System.Data.Common;
using System.Web.Configuration;

namespace LS
{
    /// <summary>Keeps the database password in web.config encrypted.</summary>
    public static class PasswordChanger
    {
        /// <summary>Encrypts the connectionStrings section of web.config where a connection string holds a password.</summary>
        public static void EncryptConnectionString()
        {
            try
            {
                Configuration config = WebConfigurationManager.OpenWebConfiguration("~");
                ConfigurationSection section = config.GetSection("connectionStrings");
                // An already protected section is left as it is, so repeated calls change nothing.
                if (section.SectionInformation.IsProtected) return;
                foreach (ConnectionStringSettings setting in ((ConnectionStringsSection)section).ConnectionStrings)
                {
                    var builder = new DbConnectionStringBuilder { ConnectionString = setting.ConnectionString };
                    // DbConnectionStringBuilder matches keys case-insensitively, so "password="
                    // and "PWD=" both count.
                    if (builder.ContainsKey("Password") || builder.ContainsKey("Pwd"))
                    {
                        // The whole section is protected and saved once, and the return stops the
                        // loop there.
                        section.SectionInformation.ProtectSection("RsaProtectedConfigurationProvider");
                        config.Save();
                        return;
                    }
                }
            }
            catch (Exception ex)
            {
                // Failures, such as an unparsable connection string, are logged and not rethrown.
                ErrorLogging.LogToFile(ex, "Encrypting the connection string failed.");
            }
        }
    }
}
