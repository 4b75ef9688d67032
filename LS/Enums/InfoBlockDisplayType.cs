namespace LS.Enums
{
    /// <summary>Where an info block is shown (InfoBlock.aspx's type): the configuration pages are 0.</summary>
    public enum InfoBlockDisplayType
    {
        Config = 0
    }
}
