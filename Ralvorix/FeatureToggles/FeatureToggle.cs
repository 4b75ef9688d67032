namespace Ralvorix.FeatureToggles
{
    /// <summary>
    /// One feature toggle, by its name (FeatureTogglesProvider).
    /// </summary>
    public class FeatureToggle
    {
        public static readonly FeatureToggle IntegrationsPage = new FeatureToggle { Key = nameof(FeatureTogglesProvider.IsIntegrationsPageEnabled) };

        public string Key { get; set; }

        public bool IsEnabled => FeatureTogglesProvider.Get(Key);
    }
}
