namespace LS
{
    /// <summary>A page base of the web console (Assets.aspx, hduser.aspx): a page without view state.</summary>
    public class LSPage : NoViewStatePage
    {
    }
}
