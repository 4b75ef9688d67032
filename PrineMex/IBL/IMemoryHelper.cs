namespace PrineMex.IBL
{
    /// <summary>
    /// Frees the memory that a finished scan or clean-up step leaves behind.
    /// </summary>
    public interface IMemoryHelper
    {
        void ForceGarbageCollector();
    }
}
