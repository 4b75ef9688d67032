/*
 * Page class built on NoViewStatePage whose Page_Load handler performs no work, so this class adds
 * nothing to page loading itself.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using LS;
using LS.Models.Helpdesk;
using LS.Controllers.Helpdesk;

public partial class Cache_EventType : NoViewStatePage
{
    protected void Page_Load(object sender, EventArgs e)
    {
    }
}
