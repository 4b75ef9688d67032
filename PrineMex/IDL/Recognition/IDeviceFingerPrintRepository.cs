using Ralvorix.EF.Toolkit;

namespace PrineMex.IDL.Recognition
{
    /// <summary>
    /// The fingerprints that devices are recognized by (tblDeviceFingerPrint) and the HTTP user
    /// agents seen of them (tblDeviceFingerPrintHua).
    /// </summary>
    public interface IDeviceFingerPrintRepository : ICanRemoveOldAndUnlinked
    {
        /// <summary>Removes the user agents not seen for 14 days; returns how many.</summary>
        int RemoveOldHua(IDbContext context);
    }
}
