namespace LS.WS
{
    public static partial class AssetPageActions
    {
        /// <summary>The image (without .png) of a printer supply's bar by its color number (tblcustdevPrinter.TonerColorNr;
        /// the scan stores 1 for a supply without a color).</summary>
        public static string GetTonerImg(object tonerColorNr)
        {
            switch ((tonerColorNr ?? "").ToString().Trim())
            {
                case "1": return "tonerblack";
                case "2": return "tonercyan";
                case "3": return "tonermagenta";
                case "4": return "toneryellow";
                default: return "toner";
            }
        }
    }
}
