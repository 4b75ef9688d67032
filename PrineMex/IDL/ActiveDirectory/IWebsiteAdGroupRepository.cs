namespace PrineMex.IDL.ActiveDirectory
{
    public interface IWebsiteAdGroupRepository
    {
    }
}
