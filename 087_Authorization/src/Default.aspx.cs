/*
 * Each load asks a controller built over a new repository whether a cloud configuration exists,
 * and stores the answer in the public HasCloudConfiguration field.
 */
using System;
using LS;
using LS.Controllers;
using LS.DAL;
using Newtonsoft.Json;

public partial class Software_Authorization_Default : LS.NoViewStatePage
{
    public bool HasCloudConfiguration;

    protected void Page_Load(object sender, EventArgs e)
    {
        HasCloudConfiguration = (new CloudConfigurationController(new CloudConfigurationRepository()).GetHasCloudConfiguration());
    }
}
