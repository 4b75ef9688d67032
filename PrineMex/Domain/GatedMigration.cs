namespace PrineMex.Domain
{
    /// <summary>
    /// A gated migration that has run: the feature toggle it is named after (tsysGatedMigrations).
    /// </summary>
    public class GatedMigration
    {
        public string FeatureToggle { get; set; }
    }
}
