namespace LS.Models.InfoBlocks
{
    /// <summary>What an info block shows (InfoBlock.aspx?type=).</summary>
    public enum InfoBlockType
    {
        Static = 1,
        Configuration = 2,
        HtmlStatic = 3
    }
}
