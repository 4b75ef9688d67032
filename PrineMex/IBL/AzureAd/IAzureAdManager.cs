using System.Collections.Generic;

namespace PrineMex.IBL.AzureAd
{
    /// <summary>
    /// The devices, users and groups that the Microsoft Entra ID (Azure AD) scans stored
    /// (tblAzureAdDevice, tblAzureAdUser, tblAzureAdGroup).
    /// </summary>
    public interface IAzureAdManager
    {
        void DeleteAzureAdDevices(List<int> assetIds);
        void RefreshAzureAdDeviceDetails();
        void RefreshAzureAdUserDetails();
        void RemoveDisabledAzureAdUsers();
        /// <summary>Removes the users that the last scan of their target didn't find.</summary>
        void RemoveNotFoundAzureAdUsers();
        /// <summary>Removes the groups that the last scan of their target didn't find.</summary>
        void RemoveNotFoundAzureAdGroups();
    }
}
