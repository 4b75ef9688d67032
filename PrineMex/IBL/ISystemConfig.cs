namespace PrineMex.IBL
{
    public interface ISystemConfig
    {
    }
}
