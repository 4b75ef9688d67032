/*
 * Declares one asynchronous ResyncAll that takes a connection string and two flags.
 */
using System.Threading.Tasks;

namespace PrineMex.Syncer.Resync
{
    public interface IResyncService
    {
        Task ResyncAll(string connectionString, bool force, bool wait);
    }
}
