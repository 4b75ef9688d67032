namespace PrineMex.Domain
{
    public class AssetGroup
    {
    }
}
