/*
 * Runs a workgroup scan asynchronously, returning a Task to await.
 */
using System.Threading.Tasks;

namespace PrineMex.Interfaces
{
    public interface IWorkgroupScanning
    {
        Task WorkgroupScan();
    }
}
