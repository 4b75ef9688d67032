namespace PrineMex.IBL
{
    public interface IScanHistory
    {
    }
}
