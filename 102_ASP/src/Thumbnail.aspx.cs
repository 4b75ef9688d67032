public partial class Thumbnail : LS.NoViewStatePage
{
    /// <summary>
    /// Passes the load event's sender and arguments unchanged to Thumbnailaspx.Load.
    /// </summary>
    protected void Page_Load(object sender, System.EventArgs e) {LS.WS.Thumbnailaspx.Load(sender, e);}
}
