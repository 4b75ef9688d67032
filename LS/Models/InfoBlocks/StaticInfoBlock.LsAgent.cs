/*
 * Declares the four LsAgent group settings blocks with ids 20 to 23; a page passes a field's
 * InfoBlockId to request that block's content.
 */
namespace LS.Models.InfoBlocks
{
    public partial class StaticInfoBlock
    {
        public static readonly StaticInfoBlock LsAgentSchedule = new StaticInfoBlock(20);
        public static readonly StaticInfoBlock LsAgentExclusive = new StaticInfoBlock(21);
        public static readonly StaticInfoBlock LsAgentAutoUpdate = new StaticInfoBlock(22);
        public static readonly StaticInfoBlock LsAgentDefaultGroup = new StaticInfoBlock(23);
    }
}
