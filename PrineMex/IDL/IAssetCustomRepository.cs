namespace PrineMex.IDL
{
    public interface IAssetCustomRepository
    {
    }
}
