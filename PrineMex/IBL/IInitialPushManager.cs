namespace PrineMex.IBL
{
    /// <summary>
    /// Taken by ServiceStart, which calls nothing on it.
    /// </summary>
    public interface IInitialPushManager
    {
    }
}
