namespace PrineMex.IBL
{
    public interface IScanFileManager
    {
    }
}
