/*
 * On load, reads cloud configurations through the controller and exposes the first one's client
 * name as SiteName.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using LS;
using Ralvorix;
using LS.DAL;
using LS.Models.Cloud;
using LS.Controllers;

public partial class Firstrun_CloudFirst_CloudLogin : LS.NoViewStatePage
{
    public String SiteName;

    protected void Page_Load(object sender, EventArgs e)
    {
        List<CloudConfiguration> configurations = new CloudConfigurationController(new CloudConfigurationRepository()).GetConfigurations("");
        // With no configurations, SiteName stays null; with several, only the first ClientName is
        // used.
        this.SiteName = (configurations.Count > 0 ? configurations.First().ClientName : null);
    }
}
