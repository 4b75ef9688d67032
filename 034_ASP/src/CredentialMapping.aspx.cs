/*
 * Writes cached credential mappings into the response as HTML-encoded text, keyed by a string id
 * rather than a number. Without an id parameter all entries are listed; otherwise one entry is
 * looked up.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using LS.Models;
using LS.Controllers;
using LS;
using LS.UI;

public partial class Cache_CredentialMapping : NoViewStatePage
{
    protected void Page_Load(object sender, EventArgs e)
    {
        string key = this.Request["id"];
        // Only an absent parameter lists everything, and an empty id string still goes to the
        // lookup branch.
        if (key == null)
        {
            foreach (var entity in CredentialMappingsController.GetClonedCachedCredentialMappings().Values)
            {
                this.Response.Write(HttpUtility.HtmlEncode(entity).Replace("\n", "</br>"));
                this.Response.Write("__________________________________");
                this.Response.Write("</br></br>");
            }
        }
        else
        {
            CredentialMapping shortcut;
            if (CredentialMappingsController.GetClonedCachedCredentialMappings().TryGetValue(key, out shortcut))
                this.Response.Write(HttpUtility.HtmlEncode(shortcut).Replace("\n", "</br>"));
            else
                this.Response.Write("Item not found");
        }
    }
}
