namespace PrineMex
{
    /// <summary>
    /// The computer-scan dispatch; arc pauses it while the scan queue is cleared, ard resumes it.
    /// </summary>
    public static partial class AssetScanner
    {
        public static bool Paused { get; private set; }

        public static void arc()
        {
            Paused = true;
        }

        public static void ard()
        {
            Paused = false;
        }
    }
}
