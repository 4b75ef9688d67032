namespace PrineMex.IDL
{
    public interface IAutoUpdateConfigRepository
    {
    }
}
