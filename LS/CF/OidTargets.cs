using System.Collections.Generic;
using System.Data;
using LS.Models.Oid;
using LS.Models.ViewModels.Oid;

namespace LS.CF
{
    /// <summary>Loads the OID scanning targets (tsysOIDTargets) with their OIDs (tsysOIDTargetKeys) for the targets list.</summary>
    public static class OidTargets
    {
        public static OidTargetsViewModel Load()
        {
            var model = new OidTargetsViewModel();
            var byId = new Dictionary<int, OIDTarget>();
            foreach (DataRow row in DB.ExecuteDataset(@"SELECT t.TargetID, t.TargetTypeID, tt.TargetType, t.Target, t.Manufacturer, t.Model, t.Enabled, t.DeleteOnRescan, t.Description
                FROM tsysOIDTargets t INNER JOIN tsysOIDTargetTypes tt ON tt.TargetTypeID = t.TargetTypeID ORDER BY t.TargetID").Rows)
            {
                var target = new OIDTarget
                {
                    TargetID = (int)row["TargetID"],
                    TargetTypeID = (int)row["TargetTypeID"],
                    TargetType = row["TargetType"].ToString(),
                    Target = row["Target"].ToString(),
                    Manufacturer = row["Manufacturer"].ToString(),
                    Model = row["Model"].ToString(),
                    Enabled = (bool)row["Enabled"],
                    DeleteOnRescan = (bool)row["DeleteOnRescan"],
                    Description = row["Description"].ToString()
                };
                byId[target.TargetID] = target;
                model.Targets.Add(target);
            }
            foreach (DataRow row in DB.ExecuteDataset("SELECT TargetID, OidKey, Label FROM tsysOIDTargetKeys ORDER BY KeyID").Rows)
            {
                OIDTarget target;
                if (byId.TryGetValue((int)row["TargetID"], out target))
                    target.OidKeys.Add(new OIDKey { Key = row["OidKey"].ToString(), Label = row["Label"].ToString() });
            }
            return model;
        }
    }
}
