using Ralvorix.EF.Toolkit;

namespace PrineMex.IBL.ActiveDirectory
{
    /// <summary>
    /// The assets that directory scans find.
    /// </summary>
    public interface IAdComputerManager
    {
        /// <summary>
        /// The id of the asset with this MAC address (or, without one, this IP address), added
        /// when there is none.
        /// </summary>
        int AddNonWindowsComputer(string ipAddress, string macAddress, string netbiosName, string domain, IDbContext context);
    }
}
