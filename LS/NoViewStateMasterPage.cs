using System.Web.UI;

namespace LS
{
    /// <summary>The base of the masters that keep no view state of their own (as <see cref="NoViewStatePage"/> for pages).</summary>
    public class NoViewStateMasterPage : MasterPage
    {
        protected override void OnInit(System.EventArgs e)
        {
            EnableViewState = false;
            base.OnInit(e);
        }
    }
}
