/*
 * Holds the cleanup settings of a scanning server's tsysASServers row, as on/off switches and day
 * counts. WithSettingsOf uses reflection to fill these by name from a DataRow, along with every
 * other writable property of the class. A new setting therefore needs only a property named like
 * its column. Properties whose column is missing or null keep the values they already had.
 */
using System;
using System.Data;
using System.Linq;

namespace PrineMex.BL.DatabaseCache
{
    public partial class TsysASServersCachedRow
    {
        /// <summary>
        /// Switches default to false and the day counts from DELCOMPDAYS on default to 0 when
        /// WithSettingsOf finds no value for them.
        /// </summary>
        public bool DELCOMP { get; set; }
        public bool DELHIST { get; set; }
        public bool DELSCCMCOMP { get; set; }
        public bool NAADCOMP { get; set; }
        public bool NACOMP { get; set; }
        public bool NADICOMP { get; set; }
        public bool REFRADCOMP { get; set; }
        public bool RMADCOMP { get; set; }
        public bool RMDICOMP { get; set; }
        public bool NonActiveAssetRadarComp { get; set; }
        public bool NonActiveAssetRadarCompUnknownOnly { get; set; }
        public bool DelAssetRadarComp { get; set; }
        public bool DelAssetRadarCompUnknownOnly { get; set; }
        public bool REFRADUSERS { get; set; }
        public bool RMADUSER { get; set; }
        public bool RMDIUSER { get; set; }
        public bool RemoveNotFoundAdGroups { get; set; }
        public bool RefreshAzureAdDeviceDetails { get; set; }
        public bool RefreshAzureAdUserDetails { get; set; }
        public bool RemoveDisabledAzureAdDevices { get; set; }
        public bool RemoveDisabledAzureAdUsers { get; set; }
        public bool RemoveNotFoundAzureAdDevices { get; set; }
        public bool RemoveNotFoundAzureAdGroups { get; set; }
        public bool RemoveNotFoundAzureAdUsers { get; set; }
        public bool SetDisabledAzureAdDevicesToNonActive { get; set; }
        public bool SetNotFoundAzureAdDevicesToNonActive { get; set; }
        public int DELCOMPDAYS { get; set; }
        public int DELDEPLOYMENTLOGDAYS { get; set; }
        public int DELEVENTDAYS { get; set; }
        public int DELHISTDAYS { get; set; }
        public int DELLOGONINFO { get; set; }
        public int DELSYSLOGDAYS { get; set; }
        public int DELUptimeDays { get; set; }
        public int DelAssetRadarCompUnknownOnlyDays { get; set; }
        public int DelAssetRadarDays { get; set; }
        public int DelAssetRadarLogDays { get; set; }
        public int DelConfigurationLogDays { get; set; }
        public int DelHyperVLogsDays { get; set; }
        public int DelLapsDays { get; set; }
        public int DelLoginLogDays { get; set; }
        public int DelPerformanceCounterDays { get; set; }
        public int DelSccmDataDays { get; set; }
        public int DelWindowsClusterLogsDays { get; set; }
        public int NACOMPDAYS { get; set; }
        public int NonActiveAssetRadarCompDays { get; set; }
        public int NonActiveAssetRadarCompUnknownOnlyDays { get; set; }
        public int ScanHistoryDays { get; set; }
        public int UniTableCleanupDays { get; set; }

        /// <summary>
        /// Sets each property of the row that the server's tsysASServers row has a value for.
        /// </summary>
        internal TsysASServersCachedRow WithSettingsOf(DataRow row)
        {
            // A property is set only when it is writable, has a column of the same name and holds
            // a non-null value there; any other property keeps the value the caller set
            // beforehand.
            foreach (var property in GetType().GetProperties().Where(p => p.CanWrite && row.Table.Columns.Contains(p.Name) && row[p.Name] != DBNull.Value))
            {
                // ChangeType converts the cell to the property's type, unwrapping Nullable first,
                // so a bool? property receives a Boolean; a cell that cannot be converted throws.
                property.SetValue(this, Convert.ChangeType(row[property.Name], Nullable.GetUnderlyingType(property.PropertyType) ?? property.PropertyType));
            }

            // The method returns the same instance, so the call can end an object initializer
            // inside a Select.
            return this;
        }
    }
}
