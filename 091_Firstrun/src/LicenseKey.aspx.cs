/*
 * Page whose load handler runs no server-side code.
 */
using System;
using LS;

public partial class Firstrun_LicenseKey : NoViewStatePage
{
    protected void Page_Load(object sender, EventArgs e)
    {

    }
}
