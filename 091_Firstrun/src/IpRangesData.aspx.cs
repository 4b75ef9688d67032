/*
 * Replaces NetworkInterfaces on each load with the list from LS.WS.FirstRun.GetInterfaces.
 */
using System;
using System.Collections.Generic;
using LS;
using LS.Models;

public partial class Firstrun_IpRangesData : NoViewStatePage
{
    public List<InitialNetworkInterface> NetworkInterfaces = new List<InitialNetworkInterface>();
    protected void Page_Load(object sender, EventArgs e)
    {
        NetworkInterfaces = LS.WS.FirstRun.GetInterfaces();
    }
}
