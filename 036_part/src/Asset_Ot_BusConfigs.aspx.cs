/*
 * Builds a tree of OT bus configurations for the page to render, starting from the module named in
 * the request. Page_Load walks up from that module to a main module id through tblOTModule and
 * tblOTBusConfig, then hands it to GetBusConfigsForModule. That method loads the main module's
 * root bus configs and, for each module on each config, recurses into the module's own configs and
 * attaches its key/value extended information. Results land in the public fields.
 */
using System;
using System.Collections.Generic;
using System.Data;
using LS;
using LS.Models.Ot;

public partial class Asset_Ot_BusConfigs : System.Web.UI.Page
{
    /// <summary>
    /// Filled only when a moduleId is supplied; otherwise it stays empty.
    /// </summary>
    public List<OtBusConfig> BusConfigs = new List<OtBusConfig>();
    public string SelectedModuleId = string.Empty;
    public string SelectedModuleParentId = string.Empty;
    protected void Page_Load(object sender, EventArgs e)
    {
        var moduleId = Request["moduleId"];
        // Stored as given, so it may be null or blank when the request has no moduleId.
        this.SelectedModuleId = moduleId;
        if (!String.IsNullOrWhiteSpace(moduleId))
        {
            var busConfigId = DB.ExecuteScalar("SELECT BusConfigId FROM tblOTModule WHERE Id = @Id", DB.NewDBParameter("@Id", moduleId)).ToString();
            Guid mainModuleId = Guid.Empty;
            // If the looked-up value is not a Guid, TryParse leaves mainModuleId as Guid.Empty.
            Guid.TryParse(DB.ExecuteScalar("SELECT MainModuleId FROM tblOTBusConfig WHERE Id = @BusConfigId", DB.NewDBParameter("@BusConfigId", busConfigId)).ToString(), out mainModuleId);

            // Compares the Guid's lowercase hyphenated text with the raw request value, so a match
            // depends on the request using that same format.
            bool isMainModule = mainModuleId.ToString() == moduleId;
            if (!isMainModule)
            {
                // For a module that is not the main one, the owning bus config's ModuleId is taken
                // as its parent module.
                var moduleParentId = DB.ExecuteScalar("SELECT ModuleId FROM tblOTBusConfig WHERE Id = @BusConfigId", DB.NewDBParameter("@BusConfigId", busConfigId)).ToString();
                if (!String.IsNullOrWhiteSpace(moduleParentId))
                {
                    this.SelectedModuleParentId = moduleParentId;
                    // Get MainModuleId from moduleParentId
                    var ParentBusConfigId = Guid.Empty;
                    Guid.TryParse(DB.ExecuteScalar("SELECT BusConfigId FROM tblOTModule WHERE Id = @Id", DB.NewDBParameter("@Id", moduleParentId)).ToString(), out ParentBusConfigId);
                    // Repeats the chain for the parent (parent module, then its bus config, then
                    // that config's MainModuleId), replacing the earlier value; a failed parse
                    // resets it to Guid.Empty.
                    Guid.TryParse(DB.ExecuteScalar("SELECT MainModuleId FROM tblOTBusConfig WHERE Id = @BusConfigId", DB.NewDBParameter("@BusConfigId", ParentBusConfigId)).ToString(), out mainModuleId);
                }
            }
            // use mainModuleId because bus configs are created in this module
            this.BusConfigs = GetBusConfigsForModule(mainModuleId.ToString(), true);
        }
    }

    /// <summary>
    /// With isMainModule true, moduleId is read as a main module id and only its root configs are
    /// taken; otherwise it is the owning module. Each call queries once for configs, once per
    /// config for modules, and once per module for extended info, plus the recursive calls.
    /// </summary>
    public List<OtBusConfig> GetBusConfigsForModule(string moduleId, bool isMainModule = false)
    {
        var configs = new List<OtBusConfig>();

        // loop all bus configs under module
        if (isMainModule)
        {
            // Root configs have no owning ModuleId; rows with Index -1 are left out.
            configs = Utils.DataTableToList<OtBusConfig>(DB.ExecuteDataset("SELECT Id, ModuleId, [Index], Name, MaxSize, [Type], ModuleStartIndex FROM tblOTBusConfig WHERE MainModuleId=@mainModuleId AND ModuleId IS NULL AND [INDEX] <> -1 ORDER BY [Index]", true,
                   DB.NewDBParameter("@mainModuleId", moduleId)));
        }
        else
        {
            configs = Utils.DataTableToList<OtBusConfig>(DB.ExecuteDataset("SELECT Id, ModuleId, [Index], Name, MaxSize, [Type], ModuleStartIndex FROM tblOTBusConfig WHERE ModuleId=@ModuleId ORDER BY [Index]", true,
                    DB.NewDBParameter("@ModuleId", moduleId)));
        }

        foreach (var config in configs)
        {
            var modules = Utils.DataTableToList<OtModule>(DB.ExecuteDataset(@"SELECT tblOTModule.Id, tblOTModule.Name, tblOTModule.ComponentType, tblOTModule.Route, tblOTModule.PositionInBusConfig,
                                tblOTModule.SerialNumber, tblOTModule.Model, tblOTModule.PartNumber, tblOTModule.Manufacturer, tblOTModule.Mac, tblOTModule.Firmware, tblOTModule.Width, tblOTModule.AssetId
                                FROM tblOTModule WHERE BusConfigId=@busConfigId ORDER BY PositionInBusConfig", true,
                DB.NewDBParameter("@busConfigId", config.Id)));

            foreach (var m in modules)
            {
                // recursive for childs
                m.BusConfigs = GetBusConfigsForModule(m.Id.ToString());

                var dataInfo = DB.ExecuteDataset("SELECT [Key], [Value] FROM tblOTModuleExtendedInformation WHERE ModuleId=@moduleId", true, DB.NewDBParameter("@moduleId", m.Id));

                var info = new List<OtExtendedInfo>();
                foreach (DataRow d in dataInfo.Rows)
                {
                    // Both columns go through ToString, so a DBNull value becomes an empty string.
                    info.Add(new OtExtendedInfo() { Key = d["Key"].ToString(), Value = d["Value"].ToString() });
                }
                m.ExtendedInfo = info;
            }
            config.OtModules = modules;
        }

        return configs;
    }
}
