namespace PrineMex.Domain
{
    public class FeatureToggle
    {
    }
}
