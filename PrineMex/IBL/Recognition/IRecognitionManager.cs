namespace PrineMex.IBL.Recognition
{
    /// <summary>
    /// The recognition data of scanned devices (fingerprints by capture protocol).
    /// </summary>
    public interface IRecognitionManager
    {
    }
}
