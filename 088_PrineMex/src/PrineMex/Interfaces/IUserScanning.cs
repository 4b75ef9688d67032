/*
 * Runs the user schedule asynchronously, returning a Task to await.
 */
using System.Threading.Tasks;

namespace PrineMex.Interfaces
{
    public interface IUserScanning
    {
        Task UserSchedule();
    }
}
