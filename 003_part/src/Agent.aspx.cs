/*
 * Page class built on NoViewStatePage whose Page_Load handler performs no work.
 */
using System;
using LS;
using LS.Models.Helpdesk;
using LS.Controllers;

public partial class Cache_Agent : NoViewStatePage
{
    protected void Page_Load(object sender, EventArgs e)
    {
    }
}
