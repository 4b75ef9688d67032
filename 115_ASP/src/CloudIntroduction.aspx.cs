/*
 * Code-behind page whose load handler passes all its work to LS.WS.CloudIntroduction.Load and adds
 * no logic of its own.
 */
using System;
using LS;

public partial class MainMaster_CloudIntroduction : NoViewStatePage
{
    protected void Page_Load(object sender, EventArgs e)
    {
        LS.WS.CloudIntroduction.Load();
    }
}
