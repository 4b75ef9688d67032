/*
 * Page class built on NoViewStatePage whose Page_Load handler performs no work.
 */
using System;
using LS;
using LS.Controllers.Helpdesk;
using LS.Models.Helpdesk;

public partial class Cache_Client : NoViewStatePage
{
    protected void Page_Load(object sender, EventArgs e)
    {
    }
}
