namespace LS.Models.InfoBlocks
{
    /// <summary>A notice that a page shows at the top of a block (InfoBlock.aspx): a row of tsysInfoBlocks.</summary>
    public class InfoBlockModel
    {
        public int InfoBlockId;
        public string Title = "";
        /// <summary>The text, with {0} for the site's path prefix.</summary>
        public string Description = "";
        public string Color = "";
        public string Icon = "";
        public string Url = "";
        public string Link = "";
        public string ButtonText = "";
        public string ButtonId = "";
        public string ButtonIcon = "";
        public bool WebsiteClick;
        public bool IsStatic;
        public bool IsGlobal;
    }
}
