namespace PrineMex.Domain.Recognition
{
    /// <summary>
    /// The operating system and LAN manager an SMB session setup reply names, as stored for recognition.
    /// </summary>
    public class SmbData
    {
        public string NativeOs { get; set; }
        public string NativeLM { get; set; }
    }
}
