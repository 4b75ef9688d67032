/*
 * Start is asynchronous and returns a Task; Stop is synchronous.
 */
using System.Threading.Tasks;

namespace PrineMex.Interfaces
{
    public interface IPrineMex
    {
        Task Start();
        void Stop();
    }
}
