/*
 * On each page load, checks the current user's website access, then fills the public relationTypes
 * table through a by-ref load call.
 */
using System;
using System.Data;

using LS;
using CF = LS.CF;

public partial class configuration_RelationalMapping_Default : NoViewStatePage
{
    public DataTable relationTypes;
    
    protected void Page_Load(object sender, EventArgs e)
    {
        LS.User.Current().CheckUserWebsiteAccess();
        // Passed by ref, so the load call can assign a new table to the field.
        CF.RelationalMapping.Load(ref relationTypes);
    }
}
