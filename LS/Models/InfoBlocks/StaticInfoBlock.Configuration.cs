namespace LS.Models.InfoBlocks
{
    public partial class StaticInfoBlock
    {
        /// <summary>The integrations page's banner while the installation is linked to no cloud site.</summary>
        public static readonly StaticInfoBlock IntegrationSummary = new StaticInfoBlock(12);
    }
}
