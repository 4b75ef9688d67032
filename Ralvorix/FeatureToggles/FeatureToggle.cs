namespace Ralvorix.FeatureToggles
{
    /// <summary>
    /// One feature toggle, by its name (FeatureTogglesProvider).
    /// </summary>
    public class FeatureToggle
    {
        public string Key { get; set; }
    }
}
