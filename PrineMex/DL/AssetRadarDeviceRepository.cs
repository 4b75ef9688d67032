/*
 * Lists the radar devices whose MAC address has no row in tblDeviceFingerPrint yet, skipping rows
 * without a MAC. DISTINCT covers the MAC together with both IP addresses, so a MAC seen with
 * different addresses comes back once for each combination.
 */
using System.Collections.Generic;
using System.Data;
using PrineMex.DL.Infrastructure;
using PrineMex.Domain;
using PrineMex.IDL;
using PrineMex.Utilities;
using Ralvorix.EF.Toolkit;

namespace PrineMex.DL
{
    public class AssetRadarDeviceRepository : IAssetRadarDeviceRepository
    {
        public IList<AssetRadarDevice> GetAssetRadarDevicesNotYetAddedToRecognition(IDbContext context)
        {
            using (DataTable table = DB.Instance.ExecuteDataset(context.Connection, "SELECT DISTINCT MacAddress, Ipv4Address, Ipv6Address FROM tblAssetRadarDevice WHERE MacAddress IS NOT NULL AND MacAddress NOT IN (SELECT MacAddress FROM tblDeviceFingerPrint)"))
            {
                return Utils.DataTableToList<AssetRadarDevice>(table);
            }
        }
    }
}
