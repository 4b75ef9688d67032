namespace LS.Models.InfoBlocks
{
    public partial class StaticInfoBlock
    {
        /// <summary>The kind of an info block that a page asks InfoBlock.aspx for (its type); a static block is asked for by its id.</summary>
        public enum Type
        {
            StaticText = 0
        }
    }
}
