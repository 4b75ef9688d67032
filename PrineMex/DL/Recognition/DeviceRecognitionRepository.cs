/*
 * Reads what recognition stored for a set of MAC addresses, and deletes old entries whose MAC is
 * linked to nothing. Both go through the injected IDB on the context's connection.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using PrineMex.Domain.Recognition;
using PrineMex.IDL.Recognition;
using PrineMex.Utilities;
using PrineMex.Utilities.BaseClasses;
using PrineMex.Utilities.Data;
using Ralvorix.EF.Toolkit;

namespace PrineMex.DL.Recognition
{
    public class DeviceRecognitionRepository : IDeviceRecognitionRepository
    {
        private readonly IDB db;

        public DeviceRecognitionRepository(IDB db)
        {
            this.db = db;
        }

        public IList<DeviceRecognition> FindByMacAddresses(List<string> macAddresses, IDbContext context)
        {
            // An empty list returns at once, since no query with an empty IN list is built.
            if (macAddresses.Count == 0)
            {
                return new List<DeviceRecognition>();
            }

            // One parameter per MAC, named by position, with a null MAC sent as an empty string.
            // Example: AA and BB give @m0 and @m1, so the condition reads IN (@m0,@m1).
            IDbDataParameter[] parameters = macAddresses.Select((mac, i) => db.NewDBParameter("@m" + i, mac ?? string.Empty)).ToArray();
            using (DataTable table = db.ExecuteDataset(context.Connection, $"SELECT MacAddress, Type, Brand, Model, Serial, OsName, OsVersion, OsBuild FROM tblDeviceRecognition WHERE MacAddress IN ({string.Join(",", parameters.Select(p => p.ParameterName))})", parameters))
            {
                // Type is read as an int and cast to AssetTypes. The other columns are strings
                // that FixDbNull converts from database nulls.
                return table.Rows.Cast<DataRow>().Select(row => new DeviceRecognition
                {
                    MacAddress = Utils.FixDbNull<string>(row["MacAddress"]),
                    Type = (AssetTypes)Utils.FixDbNullInt(row["Type"]),
                    Brand = Utils.FixDbNull<string>(row["Brand"]),
                    Model = Utils.FixDbNull<string>(row["Model"]),
                    Serial = Utils.FixDbNull<string>(row["Serial"]),
                    OsName = Utils.FixDbNull<string>(row["OsName"]),
                    OsVersion = Utils.FixDbNull<string>(row["OsVersion"]),
                    OsBuild = Utils.FixDbNull<string>(row["OsBuild"])
                }).ToList();
            }
        }

        /// <summary>
        /// What recognition learnt before the time of a MAC that no asset and no asset radar device has.
        /// </summary>
        public int RemoveOldAndUnlinked(DateTime olderThan, IDbContext context)
        {
            // A NULL LastChanged counts as old. The return value is the number of rows deleted.
            return db.ExecuteNonQuery(context.Connection, "DELETE FROM tblDeviceRecognition WHERE (LastChanged IS NULL OR LastChanged < @date)" + RecognitionTables.Unlinked("tblDeviceRecognition"),
                db.NewDBParameter("@date", olderThan));
        }
    }
}
