namespace LS.Models.InfoBlocks
{
    /// <summary>An info block (tsysInfoBlocks) that a page shows through InfoBlock.aspx.</summary>
    public class InfoBlock
    {
        /// <summary>The page whose info blocks InfoBlock.aspx?type= shows.</summary>
        public enum Type
        {
            HelpdeskUsersPage = 1
        }
    }
}
