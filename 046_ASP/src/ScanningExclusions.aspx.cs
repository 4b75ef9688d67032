/*
 * Each page load hands all work to LS.CF.ScanningExclusions.Load, passing the event arguments and
 * every public field by reference. The fields then hold whatever that call leaves in them.
 */
using System;
using System.Data;
using LS;

public partial class Scanning_ScanningMethods_ScanningExclusions : NoViewStatePage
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
        // The ref arguments are positional, so their order must follow Load's parameter list. That
        // order differs from the order in which the fields are declared.
        LS.CF.ScanningExclusions.Load(sender, e, ref Scanserver, ref Exclusions, ref Type, ref Exclude, ref Comments, ref Page, ref Amount, ref Reason, ref Selected, ref AnyUserMadeExclusionExists);
    }
}
