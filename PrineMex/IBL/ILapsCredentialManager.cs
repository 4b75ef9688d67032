using Ralvorix.EF.Toolkit;

namespace PrineMex.IBL
{
    /// <summary>
    /// The local administrator passwords that LAPS gave the assets (tblLapsCredentials).
    /// </summary>
    public interface ILapsCredentialManager
    {
        /// <summary>Removes the passwords that expired more than the days ago.</summary>
        void CleanupExpired(int days, IDbContext context);
    }
}
