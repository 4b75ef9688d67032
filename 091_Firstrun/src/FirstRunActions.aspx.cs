/*
 * Hands each page load to LS.CF.FirstRunActions.Load, passing null event arguments.
 */
using System;
using LS;

public partial class FirstRun_FirstRunActions : NoViewStatePage
{
    protected void Page_Load(object sender, EventArgs e)
    {
        LS.CF.FirstRunActions.Load(sender, null);
    }
}
