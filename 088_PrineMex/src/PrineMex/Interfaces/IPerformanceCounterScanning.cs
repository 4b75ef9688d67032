/*
 * Scan takes a connection. Interrupt and Continue take no arguments, so they act on state the
 * implementation holds.
 */
using System.Data;

namespace PrineMex.Interfaces
{
    public interface IPerformanceCounterScanning
    {
        void Interrupt();
        void Continue();
        void Scan(IDbConnection dbConnection);
    }
}
