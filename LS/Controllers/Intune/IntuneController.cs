/*
 * Reads Intune data from the repository and maps each result with RowMapper. It returns one device
 * by device id, or the devices, applications and device action results for an asset id.
 */
using System.Collections.Generic;
using LS.DAL;
using LS.Models.Intune;

namespace LS.Controllers.Intune
{
    /// <summary>The Intune devices of the assets.</summary>
    public class IntuneController
    {
        /// <summary>
        /// The one repository that all four lookups query; it is set once in the constructor.
        /// </summary>
        private readonly IntuneRepository _repository;

        public IntuneController(IntuneRepository repository)
        {
            _repository = repository;
        }

        /// <summary>
        /// Looks up by Intune device id rather than by asset id, unlike the other three methods.
        /// </summary>
        public IntuneDevice GetIntuneDeviceForDeviceId(int id)
        {
            return RowMapper.MapFirst<IntuneDevice>(_repository.GetIntuneDevice(id));
        }

        public List<IntuneDevice> GetIntuneDevicesForAssetId(int assetId)
        {
            return RowMapper.MapAll<IntuneDevice>(_repository.GetIntuneDevicesForAssetId(assetId));
        }

        public List<IntuneApplication> GetApplicationsForDeviceByAssetId(int assetId)
        {
            return RowMapper.MapAll<IntuneApplication>(_repository.GetApplicationsForDeviceByAssetId(assetId));
        }

        public List<IntuneDeviceActionResult> GetDeviceActionResultsForDeviceByAssetId(int assetId)
        {
            return RowMapper.MapAll<IntuneDeviceActionResult>(_repository.GetDeviceActionResultsForDeviceByAssetId(assetId));
        }
    }
}
