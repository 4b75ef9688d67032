namespace PrineMex.Domain.Scanning
{
    /// <summary>
    /// A scanner that the scan queue pauses while it is cleared.
    /// </summary>
    public interface IActiveScanning
    {
        void Interrupt();
        void Continue();
    }
}
