public partial class InfoBlock : LS.NoViewStatePage
{
    public LS.Models.InfoBlocks.InfoBlockModel InfoBlockObject;
    public string ElementId;
    public bool Display;
    public string CallbackFunction;

    /// <summary>
    /// Passes all four public fields by reference to InfoBlockPage.Load, so that method can assign
    /// them.
    /// </summary>
    protected void Page_Load(object sender, System.EventArgs e) {LS.WS.InfoBlockPage.Load(ref InfoBlockObject, ref ElementId, ref Display, ref CallbackFunction);}
}
