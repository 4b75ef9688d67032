namespace PrineMex.IBL
{
    public interface IThreadListManager
    {
    }
}
