/*
 * Saves or loads the bookmarks widget's list. On save, it reads as many title/link pairs as the
 * posted nrBookmarks count gives and keeps each pair that is not blank, trimmed; otherwise it
 * loads the stored state.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Xml.Linq;

namespace LS.Widgets
{
    /// <summary>The bookmarks widget: its links (title and link pairs, posted as title1/link1 ...) are its state.</summary>
    public static class Bookmarks
    {
        public static void Load(object sender, EventArgs e, ref HtmlForm WidgetForm, ref XElement bookmarks, ref HiddenField nrBookmarks)
        {
            var page = (BaseControl)sender;
            HttpRequest request = HttpContext.Current.Request;
            WidgetForm.Action = page.FormAction;
            if (page.IsSaveState())
            {
                page.State = new XElement("state");
                int count;
                // A missing or non-numeric count leaves count at 0, so no pair is read and the
                // saved list is empty.
                int.TryParse(request[nrBookmarks.UniqueID], out count);
                // A pair is kept if either its title or its link has text. Kept pairs close up, so
                // with pairs 1 and 3 filled out of 3, two bookmarks are saved.
                for (int i = 1; i <= count; i++)
                    if (!string.IsNullOrWhiteSpace(request["title" + i]) || !string.IsNullOrWhiteSpace(request["link" + i]))
                        page.State.Add(new XElement("bookmark", new XElement("title", (request["title" + i] ?? "").Trim()), new XElement("link", (request["link" + i] ?? "").Trim())));
                page.SaveState();
            }
            else
                page.LoadState();
            bookmarks = page.State ?? new XElement("state");
            // The hidden field is reset to the number of saved bookmarks, so the next post reads
            // exactly that many pairs.
            nrBookmarks.Value = bookmarks.Elements().Count().ToString();
        }
    }
}
