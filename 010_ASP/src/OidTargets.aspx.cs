/*
 * Page that fills its public view model from OidTargets.Load on every request, without consulting
 * IsPostBack. Unlike the other pages here, it does not implement IRequiresSessionState.
 */
using System;
using System.Data.SqlClient;
using System.Web.Routing;
using System.Web.UI;
using LS;
using LS.CF;
using LS.Controllers;
using LS.Enums;
using LS.Models.Oid;
using LS.Models.ViewModels;
using LS.Models.ViewModels.Oid;
using Newtonsoft.Json;

public partial class configuration_CustomOidScanning_Targets : NoViewStatePage
{
    public OidTargetsViewModel ViewModel;

    protected void Page_Load(object sender, EventArgs e)
    {
        // Replaced on every load, so no view model state carries over between requests.
        ViewModel = OidTargets.Load();
    }
}
