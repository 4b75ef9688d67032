using System.Data;
using System.Linq;
using PrineMex.DL.Infrastructure;
using PrineMex.Domain;
using PrineMex.Utilities.BaseClasses;
using PrineMex.Utilities;

namespace PrineMex.BL.DatabaseCache
{
    /// <summary>
    /// What an SNMP object ID tells about a device (tsysOIDLookup): its type, maker and model.
    /// </summary>
    public class TsysOidLookupCache
    {
        /// <summary>
        /// The row of the object ID, or null when it is not listed.
        /// </summary>
        public TsysOidLookupCachedRow GetData(string oid)
        {
            using (IDbConnection connection = DB.Instance.NewDbConnection())
            using (DataTable table = DB.Instance.ExecuteDataset(connection, "SELECT OID, AssetType, Manufacturer, Model FROM tsysOIDLookup WHERE OID = @oid",
                       DB.Instance.NewDBParameter("@oid", oid ?? string.Empty)))
            {
                return table.Rows.Cast<DataRow>().Select(row => new TsysOidLookupCachedRow
                {
                    Oid = Utils.FixDbNull<string>(row["OID"]),
                    ItemType = (AssetTypes)Utils.FixDbNullInt(row["AssetType"]),
                    Manufacturer = Utils.FixDbNull<string>(row["Manufacturer"]),
                    Model = Utils.FixDbNull<string>(row["Model"])
                }).FirstOrDefault();
            }
        }
    }
}
