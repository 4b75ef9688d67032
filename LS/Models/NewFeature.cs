namespace LS.Models
{
    /// <summary>A feature that a version brought, as the installation status menu announces it; a gated one needs a license.</summary>
    public class NewFeature
    {
        public int FeatureId { get; set; }
        public string Version { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }
        public string Icon { get; set; }
        public string Link { get; set; }
        public string MenuLink { get; set; }
        public bool IsGated { get; set; }
    }
}
