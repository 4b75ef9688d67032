/*
 * Checks website access, then FirstRunScan.Load fills the three public status fields through ref
 * parameters.
 */
using System;
using LS;
using LS.WS;

public partial class firstrun_scanstatus : NoViewStatePage, System.Web.SessionState.IRequiresSessionState
{
    public bool Inprogress;
    public int Placeinqueue;
    public bool Serverdown;

    protected void Page_Load(object sender, EventArgs e)
    {
        General.CheckWebsiteAccess();
        FirstRunScan.Load(sender, e, ref Inprogress, ref Placeinqueue, ref Serverdown);
    }
}
