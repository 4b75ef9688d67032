/*
 * Code-behind for a page that, on each load, has a shared loader fill an LDAP configuration and a
 * list of server names, then exposes both as public fields.
 */
using LS.CF.Ldap;
using LS.Enums;
using LS.Models;
using System;
using System.Collections.Generic;
using System.Web.UI;
using System.Web.UI.HtmlControls;

public partial class Scanning_ScanningMethods_LdapConfigurationsActions : LS.NoViewStatePage {
    public LdapConfiguration Configuration = new LdapConfiguration();
    public IEnumerable<string> AsServerNames = new List<string>();

    protected void Page_Load(object sender, EventArgs e) {
        // Both fields are passed by ref, so the loader may replace them; otherwise the empty
        // defaults remain.
        LdapConfigurationsActions.Load(ref Configuration, ref AsServerNames);
    }
}
