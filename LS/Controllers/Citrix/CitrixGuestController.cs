using System.Collections.Generic;
using LS.DAL;
using LS.Models.Citrix;

namespace LS.Controllers.Citrix
{
    /// <summary>The XenServer guests of the assets with their interfaces and block devices.</summary>
    public static class CitrixGuestController
    {
        private static readonly CitrixRepository Repository = new CitrixRepository();

        public static CitrixGuest GetGuestByAssetId(int assetId) => RowMapper.MapFirst<CitrixGuest>(Repository.GetGuestByAssetId(assetId));
        public static List<CitrixGuestExtraInfoType> GetExtraInfoTypes() => RowMapper.MapAll<CitrixGuestExtraInfoType>(DB.ExecuteDataset("SELECT * FROM tsysCitrixGuestExtraInfoTypes ORDER BY InfoTypeID"));

        /// <summary>The kind of extra information by its id (as a page's address gives it), or null.</summary>
        public static CitrixGuestExtraInfoType GetExtraInfoType(string infoTypeId)
        {
            int id;
            return int.TryParse(infoTypeId, out id) ? GetExtraInfoTypes().Find(x => x.InfoTypeId == id) : null;
        }

        public static CitrixAppliance GetApplicanceByApplianceId(int applianceId) => RowMapper.MapFirst<CitrixAppliance>(Repository.GetAppliance(applianceId));
        public static List<CitrixVirtualInterface> GetVirtualInterfaces(int guestId) => RowMapper.MapAll<CitrixVirtualInterface>(Repository.GetVirtualInterfacesByGuestId(guestId));

        /// <summary>The guest's block devices, each with the disk image it holds.</summary>
        public static List<CitrixVirtualBlockDevice> GetVirtualBlockDevices(int guestId)
        {
            List<CitrixVirtualBlockDevice> devices = RowMapper.MapAll<CitrixVirtualBlockDevice>(Repository.GetVirtualBlockDevicesByGuestId(guestId));
            foreach (CitrixVirtualBlockDevice device in devices)
                if (device.VdiId != null) device.CitrixVirtualDiskImages = RowMapper.MapAll<CitrixVirtualDiskImage>(Repository.GetVirtualDiskImage(device.VdiId.Value));
            return devices;
        }
    }
}
