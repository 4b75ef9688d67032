using PrineMex.Domain.Scanning;

namespace PrineMex
{
    /// <summary>
    /// The active scanning that the scan queue pauses while it is cleared (ScanProgress).
    /// </summary>
    public class ActiveScanning : IActiveScanning
    {
        public bool Paused { get; private set; }

        public void Interrupt()
        {
            Paused = true;
        }

        public void Continue()
        {
            Paused = false;
        }
    }
}
