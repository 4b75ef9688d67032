namespace PrineMex.IBL
{
    /// <summary>
    /// The database cleanup that CleanUpJob runs.
    /// </summary>
    public interface ICleanup
    {
        void CleanUp();
    }
}
