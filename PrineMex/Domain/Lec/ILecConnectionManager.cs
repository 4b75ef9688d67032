/*
 * Contract for taking in connection details from a given path.
 */
namespace PrineMex.Domain.Lec
{
    public interface ILecConnectionManager
    {
        void ImportLecConnectionDetails(string path);
    }
}
