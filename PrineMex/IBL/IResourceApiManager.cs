namespace PrineMex.IBL
{
    public interface IResourceApiManager
    {
    }
}
