/*
 * Lists the hub links that have one status as HubLink objects, and changes or deletes single links
 * by HubLinkId. Status is stored as the enum's integer value, both when filtering and when
 * writing.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using LS.Models.HubLink;

namespace LS.DAL.HubLink
{
    /// <summary>The discovery hub links in tsysHubLinks.</summary>
    public class HubLinkRepository
    {
        public List<Models.HubLink.HubLink> GetByStatus(HubLinkStatus status)
        {
            // The status filter is bound as an integer. Each row becomes a HubLink, sorted by
            // HubName, with Status cast back to the enum.
            return DB.ExecuteDataset("SELECT HubLinkId, HubName, HubAddress, Status, Requested FROM tsysHubLinks WHERE Status = @status ORDER BY HubName",
                DB.NewDBParameter("@status", (int)status)).Rows.Cast<DataRow>().Select(row => new Models.HubLink.HubLink
                {
                    HubLinkId = Convert.ToInt32(row["HubLinkId"]),
                    HubName = row["HubName"].ToString(),
                    HubAddress = row["HubAddress"].ToString(),
                    Status = (HubLinkStatus)Convert.ToInt32(row["Status"]),
                    Requested = Convert.ToDateTime(row["Requested"])
                }).ToList();
        }

        /// <summary>False where no link has the id.</summary>
        public bool SetStatus(int hubLinkId, HubLinkStatus status)
        {
            return DB.ExecuteNonQuery("UPDATE tsysHubLinks SET Status = @status WHERE HubLinkId = @id",
                DB.NewDBParameter("@status", (int)status), DB.NewDBParameter("@id", hubLinkId)) > 0;
        }

        public bool Delete(int hubLinkId)
        {
            // True when at least one row was deleted; false when no link had the id.
            return DB.ExecuteNonQuery("DELETE FROM tsysHubLinks WHERE HubLinkId = @id", DB.NewDBParameter("@id", hubLinkId)) > 0;
        }
    }
}
