/*
 * Passes every public field by reference, with the event arguments, to ScanningExclusions.Load
 * during page load, so that call decides their values and the page does no other work.
 */
using LS;
using LS.CF;
using System;
using System.Data;

public partial class Scanning_ScanningMethods_ScanningExclusions : LS.NoViewStatePage
{
    public DataTable Exclusions;
    public string Scanserver;
    public string Exclude;
    public string Comments;
    public string Reason;
    public int Type;
    public int Page;
    public int Amount;
    public int Selected;
    public bool AnyUserMadeExclusionExists;

    protected void Page_Load(object sender, EventArgs e)
    {
        // The ref arguments are positional, so their order must match the parameter list of Load.
        ScanningExclusions.Load(sender, e, ref Scanserver, ref Exclusions, ref Type, ref Exclude, ref Comments, ref Page, ref Amount, ref Reason, ref Selected, ref AnyUserMadeExclusionExists);
    }
}
