using System.Web.UI;

namespace LS
{
    /// <summary>
    /// The base of the web console's pages: a page that keeps no view state; posted values and control state still work.
    /// </summary>
    public class NoViewStatePage : Page
    {
        protected override void SavePageStateToPersistenceMedium(object state)
        {
        }

        protected override object LoadPageStateFromPersistenceMedium()
        {
            return null;
        }
    }
}
