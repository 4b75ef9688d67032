/*
 * Renders cached sources as HTML-encoded text in the response. It loops over the cache's values to
 * list all of them when id is absent or 0, or looks up one entry by integer key.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using LS.Models.Helpdesk;
using LS.Controllers;
using LS;
using LS.UI;
using LS.Controllers.Helpdesk;

public partial class Cache_Source : NoViewStatePage
{
    protected void Page_Load(object sender, EventArgs e)
    {
        int id = int.Parse(this.Request["id"] ?? "0");
        if (id == 0)
        {
            foreach (var entity in SourceController.GetClonedCachedSources().Values)
            {
                // Each entry ends with an underscore rule and two break tags, which are the only
                // separation between listed entries.
                this.Response.Write(HttpUtility.HtmlEncode(entity).Replace("\n", "</br>"));
                this.Response.Write("__________________________________");
                this.Response.Write("</br></br>");
            }
        }
        else
        {
            Source shortcut;
            if (SourceController.GetClonedCachedSources().TryGetValue(id, out shortcut))
                this.Response.Write(HttpUtility.HtmlEncode(shortcut).Replace("\n", "</br>"));
            else
                this.Response.Write("Item not found");
        }
    }
}
