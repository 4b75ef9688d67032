namespace PrineMex.IDL.Recognition
{
    /// <summary>
    /// The devices waiting to be recognized (tsysRecognitionQueue).
    /// </summary>
    public interface ISystemRecognitionQueueRepository : ICanRemoveOldAndUnlinked
    {
    }
}
