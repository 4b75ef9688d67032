namespace PrineMex.Domain.Scanning
{
    /// <summary>
    /// The directory-scan schedules; the scan queue pauses them while it is cleared.
    /// </summary>
    public interface IAdsiScheduleScanning
    {
        void Interrupt();
        void Continue();
        void ADSISchedule();
    }
}
