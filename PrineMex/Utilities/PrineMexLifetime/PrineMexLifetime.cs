using System.Threading;

namespace PrineMex.Utilities.PrineMexLifetime
{
    /// <summary>
    /// The token that is cancelled when the service stops.
    /// </summary>
    public static class PrineMexLifetime
    {
        public static CancellationToken Token { get; private set; }

        public static bool IsServiceStopping => Token.IsCancellationRequested;

        /// <summary>
        /// Throws OperationCanceledException once the service is stopping.
        /// </summary>
        public static void ThrowIfServiceIsStopping()
        {
            Token.ThrowIfCancellationRequested();
        }

        public static void SetToken(CancellationToken token)
        {
            Token = token;
        }
    }
}
