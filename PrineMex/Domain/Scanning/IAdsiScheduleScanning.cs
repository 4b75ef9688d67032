namespace PrineMex.Domain.Scanning
{
    /// <summary>
    /// A scanner that the scan queue pauses while it is cleared.
    /// </summary>
    public interface IAdsiScheduleScanning
    {
        void Interrupt();
        void Continue();
    }
}
