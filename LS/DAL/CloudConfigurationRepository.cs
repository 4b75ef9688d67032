/*
 * Reads the installation's links with cloud sites as CloudConfiguration objects in
 * CloudConfigurationId order. It also tells whether any cloud site installation is marked IsOt.
 */
using System;
using System.Collections.Generic;
using System.Data;
using LS.Models.Cloud;

namespace LS.DAL
{
    /// <summary>The installation's links with cloud sites (tblCloudConfiguration) and the cloud site's installations
    /// (tblCloudSiteInstallation), as the scanning service writes them.</summary>
    public partial class CloudConfigurationRepository
    {
        public List<CloudConfiguration> GetConfigurations()
        {
            var configurations = new List<CloudConfiguration>();
            // Only ClientName, Status and FeedbackMessage are read, so the other properties keep
            // their defaults. Status is cast from its stored integer to the enum.
            foreach (DataRow row in DB.ExecuteDataset("SELECT ClientName, Status, FeedbackMessage FROM tblCloudConfiguration ORDER BY CloudConfigurationId").Rows)
                configurations.Add(new CloudConfiguration
                {
                    ClientName = row["ClientName"].ToString(),
                    Status = (CloudConfigurationStatus)Convert.ToInt32(row["Status"]),
                    FeedbackMessage = row["FeedbackMessage"].ToString()
                });
            return configurations;
        }

        public bool GetHasOtInstall()
        {
            // True when at least one row has IsOt set to true.
            return Convert.ToInt32(DB.ExecuteScalar("SELECT COUNT(*) FROM tblCloudSiteInstallation WHERE IsOt = @isOt", DB.NewDBParameter("@isOt", true))) > 0;
        }
    }
}
