namespace PrineMex.Domain
{
    public class Asset
    {
    }
}
