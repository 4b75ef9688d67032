namespace PrineMex.Domain
{
    public class NewFeature
    {
    }
}
