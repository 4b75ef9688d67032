/*
 * Code-behind page whose load handler is empty, so it adds no behavior beyond its base class.
 */
using System;
using LS;

public partial class LocalInstallationNotificationsInfo : NoViewStatePage
{
    protected void Page_Load(object sender, EventArgs e)
    {
    }
}
