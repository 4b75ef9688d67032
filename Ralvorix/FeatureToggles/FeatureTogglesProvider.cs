namespace Ralvorix.FeatureToggles
{
    public static class FeatureTogglesProvider
    {
    }
}
