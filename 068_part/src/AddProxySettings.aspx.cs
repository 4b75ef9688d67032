/*
 * Page code-behind that, on every load, fills the public Settings field using the request's
 * servername value.
 */
using System;
using System.Web;
using System.Web.UI;
using LS;
using Ralvorix;
using LS.Models;

public partial class Firstrun_CloudFirst_AddProxySettings : LS.NoViewStatePage
{
    public ScanServerProxySettings Settings = new ScanServerProxySettings();

    protected void Page_Load(object sender, EventArgs e)
    {
        // Settings is passed by ref, so Load may replace the instance, not just change it.
        LS.CF.AddProxySettings.Load(ref Settings, Request["servername"]);
    }
}
