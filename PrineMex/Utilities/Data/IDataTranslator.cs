namespace PrineMex.Utilities.Data
{
    /// <summary>
    /// Turns scanned values into the form in which they are stored.
    /// </summary>
    public interface IDataTranslator
    {
        string TranslateSerial(string serial);
    }
}
