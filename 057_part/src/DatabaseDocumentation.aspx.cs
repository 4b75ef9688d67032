/*
 * Page class whose load handler is empty, so it adds nothing beyond its base page.
 */
using System;

public partial class Reports_DatabaseDocumentation : LS.NoViewStatePage
{
    protected void Page_Load(object sender, EventArgs e)
    {
    }
}
