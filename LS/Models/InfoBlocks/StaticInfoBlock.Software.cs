namespace LS.Models.InfoBlocks
{
    public partial class StaticInfoBlock
    {
        /// <summary>The software authorization page's block (tsysInfoBlocks, shown while there is no cloud configuration).</summary>
        public static readonly StaticInfoBlock SoftwareNormalization = new StaticInfoBlock(13);
    }
}
