using System.Collections.Generic;
using PrineMex.Domain;
using Ralvorix.EF.Toolkit;

namespace PrineMex.IDL
{
    public interface IAssetRadarDeviceRepository
    {
        /// <summary>The devices whose MAC is no recognition fingerprint yet (tblDeviceFingerPrint).</summary>
        IList<AssetRadarDevice> GetAssetRadarDevicesNotYetAddedToRecognition(IDbContext context);
    }
}
