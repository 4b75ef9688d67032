using PrineMex.BL;

namespace PrineMex.Utilities.Data
{
    /// <summary>
    /// The IP-range scan dispatch; cif pauses it while the scan queue is cleared, cig resumes it.
    /// </summary>
    public static class IpMasterRunner
    {
        public static bool Paused { get; private set; }

        public static void cif(IScanConfig scanConfig, IDB db)
        {
            Paused = true;
        }

        public static void cig()
        {
            Paused = false;
        }
    }
}
