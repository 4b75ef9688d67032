using System.ComponentModel;

namespace LS.Enums
{
    /// <summary>How a SQL Server instance lets logins in (tblSqlServers.Authentication: 1 Windows only).</summary>
    public enum SqlServerAuthentication
    {
        [Description("Windows authentication")]
        WindowsAuthentication = 1,
        [Description("Mixed mode (SQL Server and Windows authentication)")]
        MixedModeAuthentication = 2
    }
}
