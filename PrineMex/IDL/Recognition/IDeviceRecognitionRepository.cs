using System.Collections.Generic;
using PrineMex.Domain.Recognition;
using Ralvorix.EF.Toolkit;

namespace PrineMex.IDL.Recognition
{
    /// <summary>
    /// What recognition knows of devices by their MAC (tblDeviceRecognition).
    /// </summary>
    public interface IDeviceRecognitionRepository : ICanRemoveOldAndUnlinked
    {
        IList<DeviceRecognition> FindByMacAddresses(List<string> macAddresses, IDbContext context);
    }
}
