/*
 * Names five more fixed info blocks by id for the private constructor; pages pass a field's
 * InfoBlockId on to fetch that block's content.
 */
namespace LS.Models.InfoBlocks
{
    public partial class StaticInfoBlock
    {
        public static readonly StaticInfoBlock TeamleaderPermissions = new StaticInfoBlock(10);
        public static readonly StaticInfoBlock UserImport = new StaticInfoBlock(11);
        public static readonly StaticInfoBlock SingleSignOn = new StaticInfoBlock(7);
        public static readonly StaticInfoBlock EmailAccounts = new StaticInfoBlock(8);
        public static readonly StaticInfoBlock BasicMailAuthentication = new StaticInfoBlock(9);
    }
}
