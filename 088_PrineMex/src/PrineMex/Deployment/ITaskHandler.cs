/*
 * Accepts tasks that already exist; AddTask takes a Task, not a delegate.
 */
using System.Threading.Tasks;

namespace PrineMex.Deployment
{
    public interface ITaskHandler
    {
        void AddTask(Task t);
    }
}
