namespace LS.Models.Intune
{
    /// <summary>An application installed on an Intune device (tblIntuneApplication).</summary>
    public class IntuneApplication
    {
        public long? SizeInByte;
    }
}
