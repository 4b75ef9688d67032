using System.Collections.Generic;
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

        /// <summary>Mono hands a posted file to its input (HtmlInputFile.PostedFile) only when the page state lists the
        /// input among the controls that need post data; with no page state kept, the posted files' names are that list.</summary>
        protected override object LoadPageStateFromPersistenceMedium()
        {
            return Request.Files.Count == 0 ? null : new Pair(new Pair(null, new List<string>(Request.Files.AllKeys)), null);
        }
    }
}
