namespace PrineMex.IBL.DatabaseCleaning
{
    /// <summary>
    /// Removes duplicate software rows; returns how many it removed.
    /// </summary>
    public interface IDuplicatesCleanup
    {
        int CleanUp();
    }
}
