namespace PrineMex.IBL.Privacy
{
    public interface IPrivacyManager
    {
    }
}
