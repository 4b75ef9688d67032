/*
 * Code-behind whose only load step runs the site-wide website access check.
 */
using System;


public class Widgets_Tasks : LS.BaseControl
{
    protected void Page_Load(object sender, EventArgs e)
    {
        LS.General.CheckWebsiteAccess();
    }
}
