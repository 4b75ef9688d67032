namespace PrineMex.Domain.Lec
{
    public interface ILecConnectionManager
    {
    }
}
