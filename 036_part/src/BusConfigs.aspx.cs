/*
 * Loads the current user's settings, the asset's numeric ID and its bus configurations during page
 * initialization, then decides which module the page shows as selected. Page_Init calls
 * SetGeneralVariables before SetBusConfigVariables because the bus configurations are queried by
 * the AssetId the first call sets. Cookies are secured only on the first request, not on
 * postbacks.
 */
using Ralvorix;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Data;
using LS.Models;
using LS.Models.Ot;
using LS.Repository.Static;

public class Asset_Ot_BusConfigs : AssetDetailPage
{
    public List<OtBusConfig> BusConfigs = new List<OtBusConfig>();
    protected AdminLogger AdminLogger = new AdminLogger();
    protected bool AllowedToManageAssets = false;
    protected int AssetId = 0;
    protected LSConfig LSConfig = new LSConfig();
    protected string RequestingPage = string.Empty;
    public string CorrectedUrl = string.Empty;
    protected string ReferrerUrl = string.Empty;
    public string SelectedModuleId = string.Empty;
    public string SelectedModuleParentId = string.Empty;

    private void Page_Init(System.Object sender, System.EventArgs e)
    {
        RequestingPage = GetRalvorixPageName();

        if (!IsPostBack)
        {
            SecureCookies();
        }

        SetGeneralVariables();
        SetBusConfigVariables();
    }

    #region "onload triggers"

    private void SetGeneralVariables()
    {
        AdminLogger.User = Util.GetCurrentUsername();
        LSConfig = new LStaticCustomers().GetCustomerConfig();

        using (var dbAccess = new DbAccess())
        {
            var assetKey = (HelperAssetKey ?? string.Empty).Replace("'", "''");
            // Convert.ToInt32 turns a null scalar into 0, so an asset key with no matching row
            // leaves AssetId at 0.
            AssetId = Convert.ToInt32(dbAccess.ExecuteScalar($"SELECT ID FROM tblAssets WHERE AssetKey = '{assetKey}'"));
        }

        AllowedToManageAssets = Util.AllowedToManageAssets();
        ReferrerUrl = Util.UrlReferrerUnmapped();
        CorrectedUrl = Util.CorrectPageUrl();
    }

    private void SetBusConfigVariables()
    {
        using (var dbAccess = new DbAccess())
        {
            var dt = new DataTable();
            var dr = dt.NewRow();
            var busConfigRepository = new BusConfigRepository(dbAccess, dr);
            BusConfigs = busConfigRepository.GetOtBusConfigs(AssetId);

            // An explicit moduleId query value wins, then moduleParentId, and a lone module is
            // picked only when neither is given. For example, one bus config holding exactly one
            // module selects that module's Id, while one config holding two modules selects
            // nothing and leaves both fields empty.
            if (!string.IsNullOrWhiteSpace(Request.QueryString["moduleId"]))
            {
                SelectedModuleId = Request.QueryString["moduleId"];
            } 
            else if(!string.IsNullOrWhiteSpace(Request.QueryString["moduleParentId"]))
            {
                SelectedModuleParentId = Request.QueryString["moduleParentId"];
            } 
            else if (BusConfigs.Count == 1 && BusConfigs[0].OtModules != null && BusConfigs[0].OtModules.Count == 1) // if this asset has only 1 module, select it
            {
                SelectedModuleId = BusConfigs[0].OtModules[0].Id;
            }
        }
    }
    #endregion
}
