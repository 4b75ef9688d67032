/*
 * Offers a fixed set of info blocks as static fields, each wrapping one id; the private
 * constructor means no instances exist beyond these fields.
 */
namespace LS.Models.InfoBlocks
{
    /// <summary>An info block with fixed content, named by its id.</summary>
    public partial class StaticInfoBlock
    {
        /// <summary>
        /// Set once in the constructor; the private setter keeps it fixed afterwards.
        /// </summary>
        public int InfoBlockId { get; private set; }

        private StaticInfoBlock(int infoBlockId)
        {
            InfoBlockId = infoBlockId;
        }

        /// <summary>
        /// A new block needs an id that no other field of this class uses.
        /// </summary>
        public static readonly StaticInfoBlock RiskInsightsDashboard = new StaticInfoBlock(1);
        public static readonly StaticInfoBlock MultiFactorAuthentication = new StaticInfoBlock(2);
        public static readonly StaticInfoBlock CdrIsDisabled = new StaticInfoBlock(3);
        public static readonly StaticInfoBlock OtAssets = new StaticInfoBlock(4);
        public static readonly StaticInfoBlock LifecycleData = new StaticInfoBlock(5);
        public static readonly StaticInfoBlock DemoHeldeskData = new StaticInfoBlock(6);
    }
}
