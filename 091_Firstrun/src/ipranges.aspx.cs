/*
 * Its load handler performs no server-side work at all.
 */
using System;
using LS;

public partial class Firstrun_IpRanges : NoViewStatePage
{
    protected void Page_Load(object sender, EventArgs e)
    {
    }
}
